using UnityEngine;

public class pathcollider5 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "Colliders")
        {
            // When the player's Colliders enter, truck3 slides to local x -718 over 1.5 s after a
            // 0.5 s delay.
            iTween.MoveTo(GameObject.Find("truck3"), iTween.Hash("x", -718f, "time", 1.5f, "delay", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
        }
    }
	// Update is called once per frame
	void Update () {
	
	}
}
