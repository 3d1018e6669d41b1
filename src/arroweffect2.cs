using UnityEngine;

public class arroweffect2 : MonoBehaviour {

	/// <summary>
	/// Local y target set in the Inspector; the object bobs between its start and this value, 1.5 s
	/// each way.
	/// </summary>
	public float y;
	// Use this for initialization
	void Start () {
		iTween.MoveTo(gameObject,iTween.Hash("y",y,"time",1.5f,"islocal",true,"easetype",iTween.EaseType.linear,"loopType",iTween.LoopType.pingPong));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
