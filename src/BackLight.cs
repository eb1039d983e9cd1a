/*
 * Shows the first child while an input axis is pushed below -0.3 and eases every LensFlare under
 * this object toward full brightness, then fades them back to zero and hides the child once input
 * is released.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using App.Text;

public class BackLight : MonoBehaviour
{
	// this attached to a gameobject with a lensflare child, as well as cloned object

	private Transform effectObject;
	private LensFlare[] lensFlares;
	private bool active;

	void Start()
	{
		effectObject = transform.GetChild(0);
		// Passing true keeps flares under inactive objects in the list, so the child can be hidden
		// right after.
		lensFlares = gameObject.GetComponentsInChildren<LensFlare>(true); //(includes unactive children)

		effectObject.gameObject.SetActive(false);
		active = false;
	}

	void Update()
	{
		// simlpe LensFlare fade-effect

		if (CrossPlatformInputManager.GetAxis(StringTable.GetStringEntry110()) < -0.3f)
		{
			if (!active)
			{
				active = true;
				effectObject.gameObject.SetActive(true);
			}

			foreach (LensFlare lensFlare in lensFlares)
			{
				lensFlare.brightness = Mathf.Lerp(lensFlare.brightness, 1f, 10f * Time.deltaTime);
			}
		}
		else if (active)
		{
			foreach (LensFlare lensFlare in lensFlares)
			{
				lensFlare.brightness = Mathf.Lerp(lensFlare.brightness, 0f, 10f * Time.deltaTime);
			}

			// Only the first flare decides when the fade ends; at factor 10 * deltaTime and 60
			// fps, each frame removes about a sixth of the remaining brightness.
			if (lensFlares[0].brightness < 0.05f)
			{
				effectObject.gameObject.SetActive(false);
				active = false;
			}
		}
	}
}
