/*
 * At start, makes this object bounce its X and Y scale toward 0.025 and back, half a second each
 * way, with elastic easing.
 */
using UnityEngine;

public class scaleArrow : MonoBehaviour
{

	void Start ()
    {
        iTween.ScaleTo(this.gameObject, iTween.Hash("x", 0.025f,"y", 0.025f, "time", 0.5f, "easetype", iTween.EaseType.easeOutElastic, "loopType", iTween.LoopType.pingPong));
	}
	void Update ()
    {
	
	}
}
