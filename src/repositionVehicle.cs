/*
 * Snaps a named vehicle to a preset pose when an object named Colliders enters, then swaps which
 * of two named vehicles is driven by physics and slides button5 to local x 4.
 * GameManager.stopRePos blocks any repeat once reposTruck has run. The car names and the pose come
 * from public fields.
 */
using UnityEngine;

public class repositionVehicle : MonoBehaviour {


    /// <summary>
    /// Pos is applied as a local position, but rot is applied as world Euler angles.
    /// </summary>
    public Vector3 Pos;
    public Vector3 rot;
    public string FirstCarname;
    public string SecondCarName;
	// Use this for initialization
	void Start () {
	
	}
	void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "Colliders" && !GameManager.Instance.stopRePos)
        {
            GameObject.Find(FirstCarname).transform.localPosition = Pos;
            GameObject.Find(FirstCarname).transform.eulerAngles = rot;
            // Only levels 1 to 4 and 8 call reposTruck, so in any other level the car is moved
            // again on every entry because stopRePos stays false. Level 2 leaves arrowPoint51 as
            // it is.
            if (PlayerPrefs.GetInt("levelCondiotions") == 1)
            {
                reposTruck("Industrial_Bag_Slab_1", "Pick Slab");
                GameObject.Find("arrowPoint51").GetComponent<MeshRenderer>().enabled = true;
            }
            else if (PlayerPrefs.GetInt("levelCondiotions") == 2)
            {
                reposTruck("Model_Trucks_Flatbed1", "Pick Slab");
            }
            else if (PlayerPrefs.GetInt("levelCondiotions") == 3)
            {
                reposTruck("Industrial_Pallet_Stack_340", "Pick Cement Pack");
                GameObject.Find("arrowPoint51").GetComponent<MeshRenderer>().enabled = true;

            }
            else if (PlayerPrefs.GetInt("levelCondiotions") == 4)
            {
                reposTruck("Brick6", "Pick Bricks");
                GameObject.Find("arrowPoint51").GetComponent<MeshRenderer>().enabled = true;

            }
            else if (PlayerPrefs.GetInt("levelCondiotions") == 8)
            {
                reposTruck("Industrial_Bag_Stack_80", "Pick Slabs");
                GameObject.Find("arrowPoint51").GetComponent<MeshRenderer>().enabled = true;
            }
        }
    }


    void reposTruck(string target,string tarText)
    {
        // The first car becomes kinematic and ignores forces, while the second becomes
        // physics-driven.
        GameObject.Find(FirstCarname).GetComponent<Rigidbody>().isKinematic = true;
        GameObject.Find(SecondCarName).GetComponent<Rigidbody>().isKinematic = false;
        iTween.MoveTo(GameObject.Find("button5"), iTween.Hash("x", 4f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
        GameManager.Instance.stopRePos = true;
    }
	// Update is called once per frame
	void Update () {
	
	}
}
