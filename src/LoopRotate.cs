using UnityEngine;

public class LoopRotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Objects named "dest" spin around y and all others around z, looping linearly toward 1080
		// degrees.
		if(gameObject.name == "dest")
		iTween.RotateTo(gameObject, iTween.Hash("y",1080f,"loopType",iTween.LoopType.loop,"speed",600f,"easeType",iTween.EaseType.linear));
		else
		{
		 gameObject.transform.Rotate(Vector3.zero);
		iTween.RotateTo(gameObject, iTween.Hash("z", 1080f, "loopType",iTween.LoopType.loop, "speed",600f, "easeType", iTween.EaseType.linear));
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
