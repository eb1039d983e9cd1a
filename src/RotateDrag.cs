/*
 * Rotates a target transform about its Y axis while the pointer is dragged, finding the target by
 * the tag from StringTable.GetStringEntry101 when none is assigned.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using App.Text;

public class RotateDrag : MonoBehaviour, IDragHandler {
	public Transform TargetTransform;

	// Use this for initialization
	void Start () {
		if (!TargetTransform)
			TargetTransform = GameObject.FindGameObjectWithTag (StringTable.GetStringEntry101())?.transform;
	}
	
	// Update is called once per frame
	void Update () {

	}

	public void OnDrag(PointerEventData eventData){
		// The tag lookup is retried here so a target created after Start is still found; a +10
		// pixel horizontal drag turns it -10 degrees.
		if (!TargetTransform)
			TargetTransform = GameObject.FindGameObjectWithTag (StringTable.GetStringEntry101())?.transform;
		if(TargetTransform)
			TargetTransform.Rotate (new Vector3 (0, -eventData.delta.x, 0));
	}
}
