using UnityEngine;

public class rotRollerTyres : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        
        if(GameObject.Find("RoadRoller").GetComponent<Rigidbody>().velocity.magnitude > 1)
        {
            // 20*20 gives 400 degrees per second about x, only while the roller moves faster than
            // 1 unit per second.
            transform.Rotate(Time.deltaTime * 20*20, 0, 0);
        }
	}
}
