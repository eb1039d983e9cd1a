/*
 * Turns a drag on the touch pad into the Horizontal and Vertical cross-platform input axes: OnDrag
 * moves the knob within DragRadius of where it sat at Start and writes its normalized offset, and
 * OnEndDrag snaps it back and zeroes both axes.
 */
using HS;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityStandardAssets.CrossPlatformInput;

public class TouchPad : MonoBehaviour, IEventSystemHandler, IDragHandler, IEndDragHandler
{
    //最大距离
    public float DragRadius;
    //把原始位置保存起来
    private Vector2 startPosition;
    // Start is called before the first frame update
    void Start()
    {
        startPosition = new Vector2(transform.position.x,transform.position.y);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// 拖动的接口
    /// </summary>
    /// <param name="data"></param>
    public void OnDrag(PointerEventData data)
    {
        Vector2 current = data.position;
        var offect = data.position - startPosition;
        if (offect.magnitude < DragRadius)
        {
            this.transform.position = data.position;
        }
        else//如果超出这个最大的范围的时候，再把位移添加进去，但不超过一定范围
        {
            // Outside the radius the offset is rebuilt at length DragRadius along the pointer's
            // direction, e.g. with DragRadius 100 and the pointer 200 to the right, angle is 0 and
            // offset becomes (100, 0).
            float angle = Mathf.Atan2(current.y - startPosition.y, current.x - startPosition.x);
            offect.x = (DragRadius) * Mathf.Cos(angle);
            offect.y = (DragRadius) * Mathf.Sin(angle);

            this.transform.position = startPosition + offect;
        }
        
        float Horizontal = offect.x / DragRadius;
        float Vertical = offect.y / DragRadius;
        // While steering noticeably, a near-zero vertical is lifted to 0.2, so offset (50, -10)
        // with radius 100 gives Horizontal 0.5 and Vertical 0.2; small negative values also become
        // positive.
        if (Mathf.Abs(Horizontal)>0.1f && Mathf.Abs(Vertical) < 0.2f)
        {
            Vertical = 0.2f;
        }
        
        CrossPlatformInputManager.SetAxis("Horizontal", Horizontal);
        CrossPlatformInputManager.SetAxis("Vertical", Vertical);

        Debug.Log(offect.x+"-"+ offect.y);

    }

    /// <summary>
    /// 拖动结束的接口
    /// </summary>
    /// <param name="eventData"></param>
    public void OnEndDrag(PointerEventData eventData)
    {
        this.transform.position = startPosition;
        CrossPlatformInputManager.SetAxis("Vertical", 0f);
        CrossPlatformInputManager.SetAxis("Horizontal", 0f);
    }
}
