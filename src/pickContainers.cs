/*
 * Attaches a pickCont-tagged container to the hook object huk when it enters, then runs arrow cues
 * that depend on the PlayerPrefs level. dropContainer.oneByOne on showCont works as a lock: it
 * must be false for a pickup and is set true here, so only one container is held until other code
 * clears it. Clearing GameManager.onceTime here lets loadSlabs accept the next drop.
 */
using UnityEngine;

public class pickContainers : MonoBehaviour {

    /// <summary>
    /// Enabled on the first pickup in levels 1 and 6 and on level 8's first pickup;
    /// GameManager.rotArrows stops it from being enabled again.
    /// </summary>
    public GameObject col;
    /// <summary>
    /// Arrow cues switched in pairs; levels 3 and 7 need two entries and level 8 needs four.
    /// </summary>
    public GameObject [] Arrws;
    public bool firstArrows;
    void Start () {
	
	}
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "pickCont" && !GameObject.Find("showCont").GetComponent<dropContainer>().oneByOne)
        {
            GameObject.Find("showCont").GetComponent<dropContainer>().oneByOne = true;
            other.gameObject.transform.parent = GameObject.Find("huk").transform;
            GameManager.Instance.onceTime = false;
            if(PlayerPrefs.GetInt("levelCondiotions") == 1){
                // Snaps the container to local x -0.16 under the hook and keeps its y and z.
                other.gameObject.transform.localPosition = new Vector3(-0.16f, other.gameObject.transform.localPosition.y, other.gameObject.transform.localPosition.z);
                if (!GameManager.Instance.rotArrows){
                    col.SetActive(true);
                    GameManager.Instance.rotArrows = true;
                }
            }
            else if(PlayerPrefs.GetInt("levelCondiotions") == 3 ||PlayerPrefs.GetInt("levelCondiotions") == 7){
                if (!GameManager.Instance.firstArrow){
                    GameManager.Instance.objName = "Model_Trucks_Flatbed";
                    Arrws[0].SetActive(false);
                    Arrws[1].SetActive(true);
                    GameManager.Instance.firstArrow = true;
                } 
            }
            else if(PlayerPrefs.GetInt("levelCondiotions") == 6){
                other.gameObject.transform.localPosition = new Vector3(-0.16f, other.gameObject.transform.localPosition.y, other.gameObject.transform.localPosition.z);
                if (!GameManager.Instance.rotArrows)
                {
                    col.SetActive(true);
                    GameManager.Instance.rotArrows = true;
                }
            }
            else if(PlayerPrefs.GetInt("levelCondiotions") == 8)
            {
                // Counts level 8 pickups; only the first and second do anything, and later ones
                // just raise the counter.
                GameManager.Instance.eighthlevelCounter++;
                if(GameManager.Instance.eighthlevelCounter ==1)
                {
                    other.gameObject.transform.localPosition = new Vector3(-0.16f, other.gameObject.transform.localPosition.y, other.gameObject.transform.localPosition.z);
                    if (!GameManager.Instance.rotArrows)
                    {
                        col.SetActive(true);
                        GameManager.Instance.rotArrows = true;
                    }
                }
                else if(GameManager.Instance.eighthlevelCounter == 2){
                    // Only the second level 8 pickup gets here: if secArrow is false the cue moves
                    // from Arrws[0] to Arrws[1] and the flag is set, otherwise the flag is cleared
                    // and the cue moves from Arrws[2] to Arrws[3].
                    if (!GameManager.Instance.secArrow)
                    {
                        GameManager.Instance.objName = "Model_Trucks_Flatbed";
                        Arrws[0].SetActive(false);
                        Arrws[1].SetActive(true);
                        GameManager.Instance.secArrow = true;
                    } 
                    else{
                        GameManager.Instance.secArrow = false;
                        Arrws[2].SetActive(false);
                        Arrws[3].SetActive(true);
                    }
                }
            }
            	
        }
    }
    // Update is called once per frame
    void Update () {
	
	}
}
