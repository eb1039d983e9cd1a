// Stand-in for a renderer's screen-space reflection effect: nothing is rendered here.
using UnityEngine;

public class CandelaSSRR : MonoBehaviour
{
}
