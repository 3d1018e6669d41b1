/*
 * Picks up one car at a time: a car-tagged object that enters while GameManager.dropCar is true
 * and pickCar is false counts as a pickup, and both flags stay flipped until other code sets them
 * back.
 */
using UnityEngine;

public class pickCars : MonoBehaviour {

    trackGameObjects mainScript;
    bool once;
    void Start () {
        once = false;
        mainScript = GameObject.Find("Track").GetComponent<trackGameObjects>();
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag =="car" && !GameManager.Instance.pickCar && GameManager.Instance.dropCar)
        {
            GameManager.Instance.dropCar = false;
            once = true;
            GameManager.Instance .pickCar = true;
            GameManager.Instance.countCars++;
            if(GameManager.Instance.countCars == 1){
                mainScript.arrow.SetActive(true);
            }
            // countCars is 1-based, so the first pickup swaps index 0; both arrays need at least
            // as many entries as there are pickups.
            mainScript.dummyVehicles[GameManager.Instance.countCars - 1].SetActive(false);
            mainScript.pickedVehicles[GameManager.Instance.countCars - 1].SetActive(true);
        }
        

    }
    // Update is called once per frame
    void Update () {
	
	}
}
