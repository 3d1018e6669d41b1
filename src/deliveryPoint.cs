/*
 * Runs a staged hand-off whenever a collider named Colliders reaches this point, either through
 * the physics trigger or through callTrigger. It raises the pause and Timer UI, freezes the
 * arriving vehicle, then picks a branch from the PlayerPrefs int levelCondiotions (5, 6 or 8) and
 * from GameManager.Instance.parkCounter. Each stage hides the map and controls and starts
 * tObj.fadeOut. After a wait it swaps the active vehicle, camera, map target and level objects,
 * placing them with moveParkingPoint. When the branch finishes, showUnloadAnim brings the UI and
 * controls back. Start must run before either entry point, because every stage reads through tObj.
 */
using UnityEngine;
using System.Collections;

public class deliveryPoint : MonoBehaviour {
    /// <summary>
    /// Crane stages deactivate this camera after enabling tObj.craneCam; stage 3 of level 8
    /// re-enables tObj.rccCam, not this field.
    /// </summary>
    public GameObject rcccam;
    public GameObject[] cams;
    private bool firsttime;
    public GameObject[] trains;
    public GameObject tireAnim;
    private bool once;

    /// <summary>
    /// The trackGameObjects found in Start; fade values, map, icons, vehicles and level objects are
    /// all reached through it.
    /// </summary>
    private trackGameObjects tObj;

    private void Start()
    {
        // GameObject.Find only returns an active object, so an active object named Track must
        // exist when Start runs.
        tObj = GameObject.Find("Track").GetComponent<trackGameObjects>();
    }

    void Update() {

    }

    /// <summary>
    /// Runs the same sequence without a physics contact by passing tObj.col; nothing happens unless
    /// that collider is named Colliders.
    /// </summary>
    public void callTrigger()
    {
        StartCoroutine(OnTriggerEnter(tObj.col));
    }

    /// <summary>
    /// Unity runs an IEnumerator OnTriggerEnter as a coroutine, so the waits below do not block the
    /// frame.
    /// </summary>
    public IEnumerator OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "Colliders")
        {
            // Lifts pause and Timer to local y 15 in 0.1 s; showUnloadAnim later puts them back at
            // 2 and 4.5.
            iTween.MoveTo(GameObject.Find("pause"), iTween.Hash("y", 15f, "time", 0.10f, "islocal", true, "easetype", iTween.EaseType.linear));
            iTween.MoveTo(GameObject.Find("Timer"), iTween.Hash("y", 15f, "time", 0.10f, "islocal", true, "easetype", iTween.EaseType.linear));
            // Zeroing velocity before setting kinematic stops the arriving vehicle where it is, so
            // physics cannot move it while the scene is rearranged.
            other.transform.root.gameObject.GetComponent<Rigidbody>().velocity = Vector3.zero;
            other.transform.root.gameObject.GetComponent<Rigidbody>().isKinematic = true;
                     
            
            // GetInt returns 0 for a missing key, and values other than 5, 6 or 8 match no branch,
            // so only the UI lift and showUnloadAnim run.
            if (PlayerPrefs.GetInt("levelCondiotions") == 5)
            {
                // The counter rises on every entry, but only a value of 1 runs the stage; a second
                // entry during the 2-second wait makes it 2 and does nothing.
                GameManager.Instance.parkCounter++;
                if (GameManager.Instance.parkCounter == 1)
                {
                    tObj.map.SetActive(false);
                    moveParkingPoint("DeliveryPoint", new Vector3(498.41f, -50, 818), new Vector3(90, 90, 0));
                    moveParkingPoint("PakingPoint", new Vector3(85.6f, -1.34f, 45), new Vector3(90, 170.02f, 0));
                    tObj.mapPlayerIcons[0].SetActive(false);
                    tObj.mapDesIcons[0].SetActive(false);
                    tObj.hideControls();

                    // Both fade values are set before fadeOut starts; every stage below repeats
                    // this same pattern.
                    tObj.tranparancy = 0;
                    tObj.tranparancy1 = 1;
                    StartCoroutine(tObj.fadeOut());

                    // Everything after this wait is swapped while the fade started above is
                    // running.
                    yield return new WaitForSeconds(2f);

                    tObj.map.SetActive(true);
                    tObj.mapDesIcons[1].SetActive(true);

                    // Switches the map target and the RCC camera to vehicles[3], with follow
                    // distances chosen for that vehicle.
                    tObj.map.GetComponent<KGFMapSystem>().SetTarget(tObj.vehicles[3]);
                    tObj.rccCam.GetComponent<RCCCarCamera>().playerCar = tObj.vehicles[3].transform;
                    tObj.rccCam.GetComponent<RCCCarCamera>().distance = 8.57f;
                    tObj.rccCam.GetComponent<RCCCarCamera>().height = 4.25f;
                    tObj.rccCam.GetComponent<RCCCarCamera>().heightOffset = 0.83f;
                    tObj.mapPlayerIcons[0].GetComponent<KGFMapIcon>().SetVisibility(false);
                    tObj.mapDesIcons[0].GetComponent<KGFMapIcon>().SetVisibility(false);
                    tObj.mapPlayerIcons[3].SetActive(true);


                    // The vehicle is placed while still kinematic and only then released, so it
                    // starts from the new spot.
                    moveParkingPoint(tObj.vehicles[3].name, new Vector3(578.45f, 1.17f, -239), Vector3.zero);
                    tObj.vehicles[3].GetComponent<Rigidbody>().isKinematic = false;
                    // Resetting to 0 makes the next entry count as 1 again, so this stage can
                    // repeat.
                    GameManager.Instance.parkCounter = 0;

                }
            }
            else if (PlayerPrefs.GetInt("levelCondiotions") == 6)
            {
                
                // Same one-stage pattern as level 5, but it hands over to the crane by setting the
                // GameManager crane and sound flags.
                GameManager.Instance.parkCounter++;
                if (GameManager.Instance.parkCounter == 1)
                {
                    tObj.map.SetActive(false);
                    moveParkingPoint("DeliveryPoint", new Vector3(498.41f, -50, 818), new Vector3(90, 90, 0));
                    tObj.mapPlayerIcons[1].SetActive(false);
                    tObj.hideControls();
                    GameManager.Instance.soundPlay = true;
                    tObj.craneSound.SetActive(true);
                    GameManager.Instance.showCraneControls = true;
                    GameManager.Instance.showMap = true;
                    
                    tObj.tranparancy = 0;
                    tObj.tranparancy1 = 1;
                    StartCoroutine(tObj.fadeOut());

                    yield return new WaitForSeconds(2f);

                    // Swaps level object 5 for level object 2; stage 2 of level 8 does the same.
                    tObj.levelB[5].SetActive(false);
                    tObj.levelB[2].SetActive(true);

                    // Turns the crane camera on before this component's own RCC camera is turned
                    // off.
                    tObj.craneCam.SetActive(true);
                    rcccam.SetActive(false);
                    tObj.mapPlayerIcons[1].GetComponent<KGFMapIcon>().SetVisibility(false);
                    moveParkingPoint(tObj.vehicles[1].name, new Vector3(535.8f, 2.86f, -368.5f), new Vector3(0, -90, 0));
                    GameManager.Instance.parkCounter = 0;

                }

            }
            else if (PlayerPrefs.GetInt("levelCondiotions") == 8)
            {
                // Level 8 walks three stages on three successive entries; only stage 3 resets
                // parkCounter, so stages 1 and 2 leave it at 1 and 2.
                GameManager.Instance.parkCounter++;
                if (GameManager.Instance.parkCounter == 1)
                {   
                    GameManager.Instance.soundPlay = false;
                    tObj.map.SetActive(false);
                    // DeliveryPoint gets the same position and rotation that PakingPoint receives
                    // in level 5.
                    moveParkingPoint("DeliveryPoint", new Vector3(85.6f, -1.34f, 45), new Vector3(90, 170.02f, 0));
                    tObj.mapPlayerIcons[0].SetActive(false);
                    tObj.hideControls();

                    tObj.tranparancy = 0;
                    tObj.tranparancy1 = 1;
                    StartCoroutine(tObj.fadeOut());

                    // The 2-second wait is split: vehicles[1] is released and placed after 1.1 s,
                    // and the map and camera switch after a further 0.9 s.
                    yield return new WaitForSeconds(1.1f);

                    tObj.vehicles[1].GetComponent<Rigidbody>().isKinematic = false;
                    moveParkingPoint(tObj.vehicles[1].name, new Vector3(723.1f, 2.77f, 125.8f), new Vector3(0f, -9.32f, 0f));

                    yield return new WaitForSeconds(0.9f);

                    tObj.map.SetActive(true);
                    tObj.map.GetComponent<KGFMapSystem>().SetTarget(tObj.vehicles[1]);
                    tObj.rccCam.GetComponent<RCCCarCamera>().playerCar = tObj.vehicles[1].transform;
                    tObj.rccCam.GetComponent<RCCCarCamera>().distance = 20.01f;
                    tObj.rccCam.GetComponent<RCCCarCamera>().height = 10.40f;

                    tObj.mapPlayerIcons[0].GetComponent<KGFMapIcon>().SetVisibility(false);
                    tObj.mapPlayerIcons[1].SetActive(true);
                }
                else if (GameManager.Instance.parkCounter == 2)
                {
                    // Enters crane mode like level 6, but keeps parkCounter so the next entry runs
                    // stage 3.
                    tObj.map.SetActive(false);
                    GameManager.Instance.soundPlay = true;
                    tObj.craneSound.SetActive(true);
                    tObj.mapPlayerIcons[1].SetActive(false);
                    tObj.hideControls();
                    GameManager.Instance.showCraneControls = true;
                    GameManager.Instance.showMap = true;
                    

                    tObj.tranparancy = 0;
                    tObj.tranparancy1 = 1;
                    StartCoroutine(tObj.fadeOut());

                    yield return new WaitForSeconds(2f);

                    tObj.levelB[5].SetActive(false);
                    tObj.levelB[2].SetActive(true);

                    tObj.craneCam.SetActive(true);
                    rcccam.SetActive(false);
                    tObj.mapPlayerIcons[1].GetComponent<KGFMapIcon>().SetVisibility(false);
                    // Repositions both vehicles[1] and vehicles[0] for the crane scene.
                    moveParkingPoint(tObj.vehicles[1].name, new Vector3(808f, 2.47f, -267f), new Vector3(0f, -90f, 0f));
                    moveParkingPoint(tObj.vehicles[0].name, new Vector3(816f, 0.87f, -258), new Vector3(0f, 270f, 0f));
                }
                else if (GameManager.Instance.parkCounter == 3)
                {
                    // Undoes the crane mode from stage 2 by turning off its sound, camera and
                    // GameManager flags.
                    GameManager.Instance.soundPlay = false;
                    tObj.craneSound.SetActive(false);
                    tObj.map.SetActive(false);
                    moveParkingPoint("DeliveryPoint", new Vector3(498.41f, -50, 818), new Vector3(90, 90, 0));
                    moveParkingPoint("PakingPoint", new Vector3(791.05f, -1f, -366.5f), new Vector3(90, 180f, 0));
                    tObj.mapDesIcons[0].SetActive(false);
                    tObj.hideControls();

                    tObj.tranparancy = 0;
                    tObj.tranparancy1 = 1;
                    StartCoroutine(tObj.fadeOut());

                    yield return new WaitForSeconds(2f);

                    // Swaps level object 2 for 3 and turns off level object 4.
                    tObj.levelB[2].SetActive(false);
                    tObj.levelB[3].SetActive(true);
                    tObj.levelB[4].SetActive(false);
                    tObj.craneCam.SetActive(false);
                    tObj.rccCam.SetActive(true);

                    GameManager.Instance.showCraneControls = false;
                    GameManager.Instance.showMap = false;
                    

                    tObj.map.SetActive(true);
                    tObj.mapDesIcons[1].SetActive(true);

                    tObj.map.GetComponent<KGFMapSystem>().SetTarget(tObj.vehicles[2]);
                    tObj.rccCam.GetComponent<RCCCarCamera>().playerCar = tObj.vehicles[2].transform;
                    tObj.rccCam.GetComponent<RCCCarCamera>().distance = 8.32f;
                    tObj.rccCam.GetComponent<RCCCarCamera>().height = 5.18f;
                    tObj.mapDesIcons[0].GetComponent<KGFMapIcon>().SetVisibility(false);
                    tObj.mapPlayerIcons[2].SetActive(true);

                    // Places and releases vehicles[2], then resets the counter so level 8 starts
                    // again at stage 1.
                    moveParkingPoint(tObj.vehicles[2].name, new Vector3(72.9f, 1.6f, 28.84f), new Vector3(0f, -66.43f, 0f));
                    tObj.vehicles[2].GetComponent<Rigidbody>().isKinematic = false;
                    GameManager.Instance.parkCounter = 0;
                }

            }
            // Starts only after the chosen branch has finished its waits, because it sits after
            // them in the same coroutine.
            StartCoroutine(showUnloadAnim());      
        }       
    }

    /// <summary>
    /// After 0.5 s, returns pause and Timer to their local heights and restarts the timer and
    /// controls on the Track component.
    /// </summary>
    IEnumerator showUnloadAnim()
    {
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(GameObject.Find("pause"), iTween.Hash("y", 2f, "time", 0.10f, "islocal", true, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(GameObject.Find("Timer"), iTween.Hash("y", 4.5f, "time", 0.10f, "islocal", true, "easetype", iTween.EaseType.linear));
        GameObject.Find("Track").GetComponent<trackGameObjects>().starttime = true;
        GameObject.Find("Track").GetComponent<trackGameObjects>().ShowControls();
        print("shop cam off");
    }

    /// <summary>
    /// Finds the object by name, so an active object with that exact name must exist; it sets
    /// local, parent-relative position and Euler angles.
    /// </summary>
    void moveParkingPoint(string name, Vector3 pos, Vector3 rot)
    {
        GameObject.Find(name).transform.localPosition = pos;
        GameObject.Find(name).transform.localEulerAngles = rot;
    }


}
