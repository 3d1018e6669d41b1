using UnityEngine;

public class pathcollider3 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "Colliders")
        {
            print("hu ja");
            // When the player's Colliders enter, car6 slides to local x -647.1 over 1.2 s after a
            // 0.5 s delay.
            iTween.MoveTo(GameObject.Find("car6"), iTween.Hash("x", -647.1f, "time", 1.2f, "delay", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
        }
    }
	// Update is called once per frame
	void Update () {
	
	}
}
