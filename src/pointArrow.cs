using UnityEngine;

public class pointArrow : MonoBehaviour
{
    public string name;
	// Use this for initialization
	void Start () 
    {
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Bobs the named object to local y -15 and back every 0.8 s.
        iTween.MoveTo(GameObject.Find(name), iTween.Hash("y", -15f, "time", 0.8f, "islocal", true, "loopType", iTween.LoopType.pingPong, "easetype", iTween.EaseType.linear));
	}
}
