// Stand-in for the car camera of the RCC vehicle plug-in, which no package registry serves:
// the values the scripts set, with no rendering.
using UnityEngine;

public class RCCCarCamera : MonoBehaviour
{
    public Transform playerCar;
    public float distance;
    public float height;
    public float heightOffset;
}
