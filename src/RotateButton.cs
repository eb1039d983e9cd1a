using UnityEngine;

public class RotateButton : MonoBehaviour {
	private RectTransform rectTransform;
	private float	angle;
	public float 	RotationSpeed = 0.25f;
	private float	maxAngle = 370.0f;	//限制角度
	private int 	sgn = 1;

	// Use this for initialization
	void Start () {
		rectTransform = GetComponent<RectTransform> ();
	}
	
	// Update is called once per frame
	void Update () {
		// Once the tracked swing passes maxAngle degrees, restart it just off zero and reverse the
		// turning direction.
		if(Mathf.Abs(angle) > maxAngle)
		{
			angle = sgn*2.0f;
			sgn = -sgn;
		}
        angle += RotationSpeed * sgn * Time.deltaTime;
        rectTransform.Rotate(0, 0, RotationSpeed * sgn * Time.deltaTime);
    }
}
