using UnityEngine;

public class arrowPointLeft : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		// Bounces between the local start and x = -2.99, each leg taking 0.8 s.
		iTween.MoveTo(gameObject,iTween.Hash("x",-2.99f,"time",0.8f,"islocal",true,"loopType",iTween.LoopType.pingPong,"easetype",iTween.EaseType.linear));
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
