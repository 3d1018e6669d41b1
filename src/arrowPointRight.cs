using UnityEngine;

public class arrowPointRight : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		// Bounces between the local start and x = 2.95, each leg taking 0.8 s.
		iTween.MoveTo(gameObject,iTween.Hash("x",2.95f,"time",0.8f,"islocal",true,"loopType",iTween.LoopType.pingPong,"easetype",iTween.EaseType.linear));
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
