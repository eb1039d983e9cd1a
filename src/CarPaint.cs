/*
 * Picks one material on the attached MeshRenderer at start and recolours that material on request.
 */
using UnityEngine;

public class CarPaint : MonoBehaviour
{
    Material ColoredMaterial;

	void Start ()
    {
        // The first material is the fallback, so a single-material mesh, or one with no matching
        // names, is painted there.
        ColoredMaterial = GetComponent<MeshRenderer>().materials[0];
        if (GetComponent<MeshRenderer>().materials.Length > 1)
        {
            bool found_mtrl = false;
            foreach (Material m in GetComponent<MeshRenderer>().materials)
            {
                if (m.name.ToLower().Contains("body"))
                {
                    ColoredMaterial = m;
                    found_mtrl = true;
                }
            }
            // Names containing "paint" are searched only when none contains "body"; within either
            // pass the last match wins.
            if(!found_mtrl)
            {
                foreach (Material m in GetComponent<MeshRenderer>().materials)
                {
                    if (m.name.ToLower().Contains("paint"))
                    {
                        ColoredMaterial = m;
                    }
                }
            }
        }
    }

    //-------------------------------
	public void SetPaintColor(Color color)
    {
        ColoredMaterial.color = color;
    }
}
