/*
 * At start, spins the object named Stop 3D about Y toward 1080 degrees at speed 100, looping
 * forever with linear easing.
 */
using UnityEngine;

public class rotateStop : MonoBehaviour
{

	void Start ()
    {
        iTween.RotateTo(GameObject.Find("Stop 3D"), iTween.Hash("y", 1080f, "loopType", iTween.LoopType.loop, "speed", 100f, "easeType", iTween.EaseType.linear));
	}
	void Update ()
    {
	
	}
}
