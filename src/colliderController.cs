using UnityEngine;

public class colliderController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	void OnTriggerEnter(Collider other)
	{
		print ("gsdfsdfsdf");
		// Only an object named "Colliders" starts the move: a 4 s tween to local x -484.8 after a
		// 0.5 s delay.
		if(other.gameObject.name == "Colliders")
		{
			print ("hu ja");
			iTween.MoveTo(GameObject.Find("STANDARD_WOLF3"),iTween.Hash("x",-484.8f,"time",4.0f,"delay",0.5f,"islocal",true,"easetype",iTween.EaseType.linear));
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
