/*
 * Slides a UI element vertically into place. Start records its resting position once, moves it
 * below or above the canvas, and Update eases it back. Restart reruns Start, and targetCaptured
 * keeps it from recording the offscreen point.
 */
using UnityEngine;

public class TranslateAnimation : MonoBehaviour,GUIAnim {
	public bool		SlideFromBottom;
	public bool		SlideFromTop;
	private float 	high = 300.0f;
	private Vector3 position;//目标位置
	private Vector3 curposition;
	private int 	sgn = 1;
	private bool 	targetCaptured;
	// Use this for initialization
	void Start () {
		if(!targetCaptured){
			targetCaptured = true;
			position = transform.position;
		}
		InitPosition ();
	}
	void InitPosition(){
		if (SlideFromBottom) {
			transform.position = new Vector3 (transform.position.x, -GetComponent<RectTransform> ().rect.height / 2, 1);
		} else if (SlideFromTop) {
			transform.position = new Vector3 (transform.position.x, GameObject.FindObjectOfType<Canvas> ().GetComponent<RectTransform> ().rect.height, 1);
		}
		high = GetComponent<RectTransform> ().rect.height * 2;
		curposition = transform.position;
		if (SlideFromBottom) {
			sgn = -1;
		}
	}
	// Update is called once per frame
	void Update () {
		// Each frame closes about 2 * deltaTime of the remaining gap, roughly 3.3% at 60 fps.
		curposition.y = Mathf.Lerp (curposition.y, position.y, Time.deltaTime*2);
		transform.position = curposition;
	}
	public void Restart(){
		Start ();
	}
}
