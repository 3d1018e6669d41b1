using UnityEngine;

public class pathcollider2 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "Colliders")
        {

            // Traffic: when the player's Colliders enter, truck2 slides to local x -680.1 over 1 s
            // after a 0.5 s delay.
            iTween.MoveTo(GameObject.Find("truck2"), iTween.Hash("x", -680.1f, "time", 1f, "delay", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
