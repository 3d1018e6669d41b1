/*
 * When an object named Colliders enters, tweens car7 and car8 along local X to fixed targets after
 * a half-second delay, over 2 and 3 seconds with linear easing.
 */
using UnityEngine;

public class pathcollider4 : MonoBehaviour {
	void Start ()
    {
	
	}
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "Colliders")
        {
            print("su ja");
            iTween.MoveTo(GameObject.Find("car7"), iTween.Hash("x", -747.5f, "time", 2f, "delay", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
            iTween.MoveTo(GameObject.Find("car8"), iTween.Hash("x", -638f, "time", 3f, "delay", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
        }
    }
	void Update ()
    {
	
	}
}
