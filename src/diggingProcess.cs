/*
 * Turns reaching a digging spot into a timed sequence. It freezes the arriving car and hides the
 * controls and pause/Timer UI, then starts tObj.fadeOut. After 2 seconds it brings the UI and
 * controls back, resets the Hand and Hand2 rotations, places the car and enables the drill button.
 * Two seconds later the trigger object is destroyed.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Handles reaching a digging point. It sets GameManager.Instance.drillPoint from this point's
/// name, moves the car to the drill spot and counts progress.
/// </summary>
public class diggingProcess : MonoBehaviour {

    private trackGameObjects tObj;

    void Start()
    {
        tObj = GameObject.Find("Track").GetComponent<trackGameObjects>();
    }

    IEnumerator OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "Colliders")
        {
            // These tweens have no islocal, so y 10 is reached in world space over 1 s; the later
            // tweens return the objects with local values.
            iTween.MoveTo(GameObject.Find("pause"), iTween.Hash("y", 10, "time", 1.0f, "easetype", iTween.EaseType.linear));
            iTween.MoveTo(GameObject.Find("Timer"), iTween.Hash("y", 10, "time", 1.0f, "easetype", iTween.EaseType.linear));
            tObj.hideControls();
            other.transform.root.gameObject.GetComponent<Rigidbody>().isKinematic = true;          
            // Sets this GameManager flag along with hiding the controls through tObj.
            GameManager.Instance.hideCarControlls = true;
            
            tObj.tranparancy = 0;
            tObj.tranparancy1 = 1;
            StartCoroutine(tObj.fadeOut());
    
            // Everything below runs after the fade has been running for 2 seconds.
            yield return new WaitForSeconds(2f);

            iTween.MoveTo(GameObject.Find("pause"), iTween.Hash("y", 0.2f, "time", 0.10f, "islocal", true, "easetype", iTween.EaseType.linear));
            iTween.MoveTo(GameObject.Find("Timer"), iTween.Hash("y", 2.3f, "time", 0.10f, "islocal", true, "easetype", iTween.EaseType.linear));

          

            tObj.ShowControls();
            tObj.starttime = true;
            // Resets both hand rotations to fixed angles before each drilling stage.
            GameObject.Find("Hand2").transform.localEulerAngles = new Vector3(0, 7, 0);
            GameObject.Find("Hand").transform.localEulerAngles = new Vector3(0, 21, 0);
            // Here name is this trigger's own GameObject name, not the entering collider's. A name
            // other than point1 to point4 leaves drillPoint and the car unchanged but is still
            // counted.
            if (name == "point1")
            {
                GameManager.Instance.drillPoint = 1;
                moveCar(other.transform.root.gameObject.name, new Vector3(486.66f, 32.88f, 803.81f), new Vector3(0,37.5f,0));
            }
            else if (name == "point2")
            {
                GameManager.Instance.drillPoint = 2;
                moveCar(other.transform.root.gameObject.name, new Vector3(512.01f, 32.88f, 803.07f), new Vector3(0, -31.32f, 0));
            }
            else if (name == "point3")
            {
                GameManager.Instance.drillPoint = 3;
                moveCar(other.transform.root.gameObject.name, new Vector3(485.84f, 32.88f, 844.51f), new Vector3(0, 135.61f, 0));
            }
            else if (name == "point4")
            {
                GameManager.Instance.drillPoint = 4;
                moveCar(other.transform.root.gameObject.name, new Vector3(514.18f, 32.88f, 843.35f), new Vector3(0, 221.3f, 0));
            }
            // Caps the count at 4; for example, a fifth entry leaves it at 4.
            if(GameManager.Instance.drillCounter < 4)
                GameManager.Instance.drillCounter++;
            


            GameManager.Instance.drillBtnbool = true;
            // Destroys this trigger object 2 seconds later, so later entries no longer reach it.
            Invoke("desObj", 2);
        }
    }

    void desObj()
    {
        Destroy(gameObject);
    }

    /// <summary>
    /// Works like deliveryPoint.moveParkingPoint: it looks the car up by its root object's name and
    /// sets its local position and rotation.
    /// </summary>
    void moveCar(string name, Vector3 pos, Vector3 rot)
    {
        GameObject.Find(name).transform.localPosition = pos;
        GameObject.Find(name).transform.localEulerAngles = rot;
    }

    void Update()
    {
    }
}
