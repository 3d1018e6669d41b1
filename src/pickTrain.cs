/*
 * Destroys any train-tagged object that enters this trigger and activates dumTrain in its place.
 */
using UnityEngine;

public class pickTrain : MonoBehaviour
{
    public GameObject dumTrain;
	void Start()
    {
       
    }

    void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.tag == "train")
        {   
            Destroy(other.gameObject);
            dumTrain.SetActive(true);
        }
    }
    void Update()
    {

    }
}
