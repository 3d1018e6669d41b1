using UnityEngine;

public class changeCam : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	void OnTriggerEnter(Collider other)
	{
	}
	// Update is called once per frame
	void Update () {
	
	}
}
