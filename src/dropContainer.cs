using UnityEngine;

/// <summary>
/// On "showCont", where the crane puts down what hangs from its hook "huk".
/// </summary>
public class dropContainer : MonoBehaviour {

	// Set by pickContainers when a container is hooked; blocks a second pick until it is cleared.
	public bool oneByOne;

	void OnTriggerEnter (Collider other) {
		if (other.transform.parent == GameObject.Find ("huk").transform) {
			other.transform.parent = transform;
			oneByOne = false;
		}
	}
}
