/*
 * Moves construction pieces onto a vehicle when the object named SlabContainer enters this
 * trigger, choosing what to do from the saved level number and from how many pieces have been
 * dropped so far. Each accepted entry takes the child at index 1 of Slabs, reparents it under a
 * holder that depends on the level, snaps it to one of the slab marker transforms and tags it.
 * GameManager.onceTime gates entries: this handler sets it after each placement and pickContainers
 * clears it on the next pickup, so pickups and drops must alternate. The last piece of a level
 * calls showDest and moves the parking point to a fixed spot for that level.
 */
using UnityEngine;

public class loadSlabs : MonoBehaviour
{

    /// <summary>
    /// Marker transforms the dropped pieces copy their position from, and in levels 4 and 8 their
    /// rotation too; levels 1 to 4 use slab1 and slab2, and level 8 uses all four.
    /// </summary>
    public GameObject slab1;
    public GameObject slab2;
    public GameObject slab3;
    public GameObject slab4;

    /// <summary>
    /// Set true by showDest once the last piece of a level has been loaded.
    /// </summary>
    public bool hideArrow;
	// Use this for initialization
	void Start () {
	
	}


    /// <summary>
    /// Every accepted entry increments countSlabs even when no branch below matches. A count
    /// outside the handled values, such as 3 in level 1, uses up an entry without placing anything
    /// and leaves onceTime false.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "SlabContainer" && !GameManager.Instance.onceTime)
        {
            GameManager.Instance.countSlabs++;
            // The level comes from the PlayerPrefs key levelCondiotions under that exact spelling;
            // levels 5, 6 and 7 have no branch here and only raise the counter.
            if (PlayerPrefs.GetInt("levelCondiotions") == 1)
            {
                if (GameManager.Instance.countSlabs == 1)
                {
                    // Assigning a parent makes the piece the last child of TruckSlabs, so with two
                    // existing children the first piece lands at index 2 and the second at index
                    // 3. Because the moved child leaves Slabs, the next one slides into index 1:
                    // with Slabs children [A, B, C], the first drop takes B and the second takes
                    // C.
                    GameObject.Find("Slabs").transform.GetChild(1).transform.parent = GameObject.Find("TruckSlabs").transform;
                    // World position is copied from the marker; the piece keeps its own rotation
                    // in this level.
                    GameObject.Find("TruckSlabs").transform.GetChild(2).transform.position = slab1.transform.position;
                    // The tag depends on the level: slab here, in level 2 and on level 8's first
                    // two pieces, cement in level 3 and on level 8's last two, Brick in level 4.
                    GameObject.Find("TruckSlabs").transform.GetChild(2).transform.tag = "slab";
                    GameManager.Instance.liftslabs = false;
                    // GameObject.Find only returns active objects, so arrowPoint51 must be active
                    // at this point or GetComponent is called on null and throws.
                    GameObject.Find("arrowPoint51").GetComponent<MeshRenderer>().enabled = false;
                    print("firstslab");
                    // Blocks any further entry until pickContainers clears onceTime on the next
                    // pickup.
                    GameManager.Instance.onceTime = true;
                }
                else if (GameManager.Instance.countSlabs == 2)
                {
                    GameObject.Find("Slabs").transform.GetChild(1).transform.parent = GameObject.Find("TruckSlabs").transform;
                    GameObject.Find("TruckSlabs").transform.GetChild(3).transform.position = slab2.transform.position;
                    GameObject.Find("TruckSlabs").transform.GetChild(3).transform.tag = "slab";
                    // The second piece finishes level 1, so control passes to the flatbed before
                    // the parking point moves.
                    showDest();
                    // The local position and rotation values are fixed for each level; every
                    // finishing branch writes its own.
                    GameObject.Find("PakingPoint").transform.localPosition = new Vector3(184.8f, 27.3f, 95.1f);
                    GameObject.Find("PakingPoint").transform.eulerAngles = new Vector3(90, 0, 0);
                    GameManager.Instance.onceTime = true;
                    
                }
            }
            else if (PlayerPrefs.GetInt("levelCondiotions") == 2)
            {
                // Level 2 parents the pieces under Path3 instead, which must already hold six
                // children so the new ones land at indices 6 and 7.
                if (GameManager.Instance.countSlabs == 1)
                {
                    GameObject.Find("Slabs").transform.GetChild(1).transform.parent = GameObject.Find("Path3").transform;
                    GameObject.Find("Path3").transform.GetChild(6).transform.position = slab1.transform.position;
                    GameObject.Find("Path3").transform.GetChild(6).transform.tag = "slab";
                    GameManager.Instance.liftslabs = false;
                    GameObject.Find("arrowPoint51").GetComponent<MeshRenderer>().enabled = false;
                    print("firstslab");
                    GameManager.Instance.onceTime = true;
                }
                else if (GameManager.Instance.countSlabs == 2)
                {
                    GameObject.Find("Slabs").transform.GetChild(1).transform.parent = GameObject.Find("Path3").transform;
                    GameObject.Find("Path3").transform.GetChild(7).transform.position = slab2.transform.position;
                    GameObject.Find("Path3").transform.GetChild(7).transform.tag = "slab";
                    showDest();
                    GameObject.Find("PakingPoint").transform.localPosition = new Vector3(307.6f,27f, 645.3f);
                    GameObject.Find("PakingPoint").transform.eulerAngles = new Vector3(90, 0, 0);
                    GameManager.Instance.onceTime = true;
                }
            }
            else if (PlayerPrefs.GetInt("levelCondiotions") == 3)
            {
                if (GameManager.Instance.countSlabs == 1)
                {
                    GameObject.Find("Slabs").transform.GetChild(1).transform.parent = GameObject.Find("TruckSlabs").transform;
                    GameObject.Find("TruckSlabs").transform.GetChild(2).transform.position = slab1.transform.position;
                    GameObject.Find("TruckSlabs").transform.GetChild(2).transform.tag = "cement";
                    GameManager.Instance.liftslabs = false;
                    GameObject.Find("arrowPoint51").GetComponent<MeshRenderer>().enabled = false;
                    print("firstslab");
                    GameManager.Instance.onceTime = true;
                }
                else if (GameManager.Instance.countSlabs == 2)
                {
                    GameObject.Find("Slabs").transform.GetChild(1).transform.parent = GameObject.Find("TruckSlabs").transform;
                    GameObject.Find("TruckSlabs").transform.GetChild(3).transform.position = slab2.transform.position;
                    GameObject.Find("TruckSlabs").transform.GetChild(3).transform.tag = "cement";
                    showDest();
                    GameObject.Find("PakingPoint").transform.localPosition = new Vector3(306.09f, 27f, 648.7f);
                    GameObject.Find("PakingPoint").transform.eulerAngles = new Vector3(90, 0, 0);
                    GameManager.Instance.onceTime = true;

                }
            }
            else if (PlayerPrefs.GetInt("levelCondiotions") == 4)
            {
                if (GameManager.Instance.countSlabs == 1)
                {
                    GameObject.Find("Slabs").transform.GetChild(1).transform.parent = GameObject.Find("TruckSlabs").transform;
                    GameObject.Find("TruckSlabs").transform.GetChild(2).transform.position = slab1.transform.position;
                    // Level 4 also copies the marker's world rotation, so each brick piece takes
                    // the marker's orientation as well as its position.
                    GameObject.Find("TruckSlabs").transform.GetChild(2).transform.eulerAngles = slab1.transform.eulerAngles;
                    GameObject.Find("TruckSlabs").transform.GetChild(2).transform.tag = "Brick";
                    GameManager.Instance.liftslabs = false;
                    GameObject.Find("arrowPoint51").GetComponent<MeshRenderer>().enabled = false;
                    print("firstslab");
                    GameManager.Instance.onceTime = true;
                }
                else if (GameManager.Instance.countSlabs == 2)
                {
                    GameObject.Find("Slabs").transform.GetChild(1).transform.parent = GameObject.Find("TruckSlabs").transform;
                    GameObject.Find("TruckSlabs").transform.GetChild(3).transform.position = slab2.transform.position;
                    GameObject.Find("TruckSlabs").transform.GetChild(3).transform.eulerAngles = slab2.transform.eulerAngles;
                    GameObject.Find("TruckSlabs").transform.GetChild(3).transform.tag = "Brick";
                    showDest();
                    GameObject.Find("PakingPoint").transform.localPosition = new Vector3(306.09f, 27f, 648.7f);
                    GameObject.Find("PakingPoint").transform.eulerAngles = new Vector3(90, 0, 0);
                    GameManager.Instance.onceTime = true;

                }
            }
            else if (PlayerPrefs.GetInt("levelCondiotions") == 8)
            {
                // Level 8 loads four pieces into two holders: the first two go into TruckSlabs at
                // the slab3 and slab4 markers, the next two into TruckSlabs1 at slab1 and slab2,
                // and only the fourth calls showDest.
                if (GameManager.Instance.countSlabs == 1)
                {
                    GameObject.Find("Slabs").transform.GetChild(1).transform.parent = GameObject.Find("TruckSlabs").transform;
                    GameObject.Find("TruckSlabs").transform.GetChild(2).transform.position = slab3.transform.position;
                    GameObject.Find("TruckSlabs").transform.GetChild(2).transform.eulerAngles = slab3.transform.eulerAngles;
                    GameObject.Find("TruckSlabs").transform.GetChild(2).transform.tag = "slab";
                    GameManager.Instance.liftslabs = false;
                    GameObject.Find("arrowPoint51").GetComponent<MeshRenderer>().enabled = false;
                    print("firstslab");
                    GameManager.Instance.onceTime = true;
                }
                else if (GameManager.Instance.countSlabs == 2)
                {
                    GameObject.Find("Slabs").transform.GetChild(1).transform.parent = GameObject.Find("TruckSlabs").transform;
                    GameObject.Find("TruckSlabs").transform.GetChild(3).transform.position = slab4.transform.position;
                    GameObject.Find("TruckSlabs").transform.GetChild(3).transform.eulerAngles = slab4.transform.eulerAngles;
                    GameObject.Find("TruckSlabs").transform.GetChild(3).transform.tag = "slab";
                    GameManager.Instance.liftslabs = false;
                    GameObject.Find("arrowPoint51").GetComponent<MeshRenderer>().enabled = false;
                    print("firstslab");
                    GameManager.Instance.onceTime = true;
                }
                else if (GameManager.Instance.countSlabs == 3)
                {
                    // TruckSlabs1 also needs exactly two children beforehand, so that indices 2
                    // and 3 pick out the third and fourth pieces.
                    GameObject.Find("Slabs").transform.GetChild(1).transform.parent = GameObject.Find("TruckSlabs1").transform;
                    GameObject.Find("TruckSlabs1").transform.GetChild(2).transform.position = slab1.transform.position;
                    GameObject.Find("TruckSlabs1").transform.GetChild(2).transform.eulerAngles = slab1.transform.eulerAngles;
                    GameObject.Find("TruckSlabs1").transform.GetChild(2).transform.tag = "cement";
                    GameManager.Instance.liftslabs = false;
                    GameObject.Find("arrowPoint51").GetComponent<MeshRenderer>().enabled = false;
                    print("firstslab");
                    GameManager.Instance.onceTime = true;
                }
                else if (GameManager.Instance.countSlabs == 4)
                {
                    GameObject.Find("Slabs").transform.GetChild(1).transform.parent = GameObject.Find("TruckSlabs1").transform;
                    GameObject.Find("TruckSlabs1").transform.GetChild(3).transform.position = slab2.transform.position;
                    GameObject.Find("TruckSlabs1").transform.GetChild(3).transform.eulerAngles = slab2.transform.eulerAngles;
                    GameObject.Find("TruckSlabs1").transform.GetChild(3).transform.tag = "cement";
                    showDest();
                    GameObject.Find("PakingPoint").transform.localPosition = new Vector3(304.8f, 27f, 647.2f);
                    GameObject.Find("PakingPoint").transform.eulerAngles = new Vector3(90, 0, 0);
                    GameManager.Instance.onceTime = true;

                }
            }
        }
    }

    /// <summary>
    /// Hands physics control to Model_Trucks_Flatbed1 by making it non-kinematic, while
    /// Model_Misc_Buggy becomes kinematic and stops responding to forces.
    /// </summary>
    void showDest()
    {
        GameObject.Find("Model_Trucks_Flatbed1").GetComponent<Rigidbody>().isKinematic = false;
        GameObject.Find("Model_Misc_Buggy").GetComponent<Rigidbody>().isKinematic = true;
        // Slides button5 to local x 8 over one second with linear easing;
        // repositionVehicle.reposTruck slides the same object to local x 4.
        iTween.MoveTo(GameObject.Find("button5"), iTween.Hash("x", 8f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
        hideArrow = true;
        GameObject.Find("arrowPoint51").GetComponent<MeshRenderer>().enabled = false;
    }
    // Update is called once per frame
    void Update () {
	
	}
}
