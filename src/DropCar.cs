/*
 * When a picked car enters a trigger tagged "dropCar", flips the GameManager pick/drop flags,
 * hides the track's arrow and swaps the picked vehicle for its dropped one.
 */
using UnityEngine;
using DG.Tweening;
public class DropCar : MonoBehaviour
{
    private trackGameObjects mainScript;
    void Start()
    {
        mainScript = GameObject.Find("Track").GetComponent<trackGameObjects>();
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "dropCar" && GameManager.Instance.dropCar == false && GameManager.Instance.pickCar == true)
        {
            mainScript.arrow.SetActive(false);
            GameManager.Instance.dropCar = true;
            GameManager.Instance.pickCar = false;
            // countCars is used as a count, so with countCars 1 the vehicles at index 0 of both
            // arrays are swapped.
            mainScript.pickedVehicles[GameManager.Instance.countCars - 1].SetActive(false);
            mainScript.dropedVehicles[GameManager.Instance.countCars - 1].SetActive(true);
            // The dummy vehicle at index countCars is shown only while countCars is below 2.
            if (GameManager.Instance.countCars <2)
            {
                
                mainScript.dummyVehicles[GameManager.Instance.countCars].SetActive(true);
                
            }
        }
    }
    void Update()
    {
        
    }
}
