/*
 * Marker component with no members; GameScene puts one on each car.
 */
using UnityEngine;

public class GE_InvisCollider : MonoBehaviour
{
}
