/*
 * Lets the player pick up at most five objects-tagged items, one at a time: a pickup needs
 * dropObject true and pickObject false, then hides the item and flips both flags, so the next
 * pickup waits until other code sets dropObject again.
 */
using UnityEngine;

public class pickObjects : MonoBehaviour
{
    trackGameObjects mainScript;
    void Start () {
        mainScript = GameObject.Find("Track").GetComponent<trackGameObjects>();
    }
    void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.tag == "objects" && GameManager.Instance.dropObject && 
            !GameManager.Instance.pickObject && GameManager.Instance.pickedObjects < 5)
        {

            GameManager.Instance.pickObject = true;
            GameManager.Instance.pickedObjects++;
            other.gameObject.SetActive(false);
            GameManager.Instance.dropObject = false;

        }
    }
    // Update is called once per frame
    void Update () {
	
	}
}
