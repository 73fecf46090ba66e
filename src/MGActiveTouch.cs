/*
 * Component holding a touch position and an input-control engagement flag.
 */
using UnityEngine;

public class MGActiveTouch : MonoBehaviour
{
	
    public float x;
    public float y;
    public bool engagedWithInputControl;
}
