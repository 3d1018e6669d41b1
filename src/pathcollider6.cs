/*
 * When an object named Colliders enters, tweens car11 along local Z over 3 seconds and car12 over
 * 2, both after a half-second delay and with linear easing.
 */
using UnityEngine;

public class pathcollider6 : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "Colliders")
        {
            iTween.MoveTo(GameObject.Find("car11"), iTween.Hash("z", 339f, "time", 3f, "delay", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
            iTween.MoveTo(GameObject.Find("car12"), iTween.Hash("z", 266f, "time", 2f, "delay", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));

        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}
