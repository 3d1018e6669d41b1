/*
 * Handles the moment the player's vehicle reaches the goal trigger: unless the track's
 * trackGameObjects reports game over, an entering object named "Colliders" counts as a win. On a
 * win, audio pauses, the controls and the Timer and pause widgets are hidden, and the vehicle's
 * root rigidbody is frozen. Then either the showAnim cutscene plays (level conditions 4, 7 and 8)
 * or LevelCompBox runs directly, and the saved "Level" unlock advances. LevelCompBox slides in a
 * result panel, and iTween's oncomplete then calls hideLevelCompBox, which freezes game time.
 * State is shared through PlayerPrefs keys and the trackGameObjects component.
 */
using UnityEngine;
using System.Collections;

public class collisionDetector : MonoBehaviour {

	bool once;
    bool oneTime;

	int nextlevel;
	public bool gameWin =false;
	public GameObject track;
	public GameObject rcccam;
	public GameObject PumpAnim;

    private Vector3 pPos;
    private Vector3 pRot;
    private trackGameObjects MainScript;

	// Use this for initialization
	void Start () {
        // Needs an object named "Track" in the scene at Start; showAnim reads its parts through
        // this reference, while the other methods go through the inspector-assigned track field.
        MainScript = GameObject.Find("Track").GetComponent<trackGameObjects>();
        pRot = pPos = Vector3.zero;
		once = true;
		gameWin = false;
		oneTime = false;
	}
	
	// Update is called once per frame
	void Update () {
	}


	public void OnTriggerEnter (Collider other) {
		if(!track.GetComponent<trackGameObjects>().gameOver){
			print ("hghgfg");
			// Only an object with this exact name counts as the goal; any other collider just
			// prints and changes nothing.
			if (other.gameObject.name == "Colliders")
			{
				gameWin = true;
                AudioListener.pause = true;
                GameManager.Instance .parkCounter = 0;
                track.GetComponent<trackGameObjects>().starttime = false;
                track.GetComponent<trackGameObjects>().hideControls();
                iTween.MoveTo(GameObject.Find("Timer"), iTween.Hash("y", 15f, "time", 1f, "easetype", iTween.EaseType.linear));
                iTween.MoveTo(GameObject.Find("pause"), iTween.Hash("y", 15f, "time", 1f, "easetype", iTween.EaseType.linear));

				// Start sets once to true, and the freeze, result sequence and unlock all sit
				// behind it.
				if (once) {
					// transform.root reaches the rigidbody at the top of the vehicle hierarchy,
					// not on the child collider. Velocity is cleared before isKinematic is set so
					// the vehicle stops where it is.
					other.gameObject.transform.root.gameObject.GetComponent<Rigidbody>().velocity = Vector3.zero;
					other.gameObject.transform.root.gameObject.GetComponent<Rigidbody>().isKinematic = true;

                    if (PlayerPrefs.GetInt("levelCondiotions") == 4 || PlayerPrefs.GetInt("levelCondiotions") == 7 || PlayerPrefs.GetInt("levelCondiotions") == 8)
                    {
                        // Both values are assigned before the fadeOut coroutine starts.
                        track.GetComponent<trackGameObjects>().tranparancy = 0.0f;
                        track.GetComponent<trackGameObjects>().tranparancy1 = 1.0f;
                        StartCoroutine(track.GetComponent<trackGameObjects>().fadeOut());

                        StartCoroutine(showAnim());
                    }
                    else
                    {
                        LevelCompBox();
                    }
					// Unlocks the next level only when the level just played is the highest one
					// unlocked. For example, saved Level 3 with condition 3 becomes 4, and
					// condition 2 with Level 3 leaves it unchanged. Level 8 has no branch, so it
					// stays 8.
					if(PlayerPrefs.GetInt("levelCondiotions") == PlayerPrefs.GetInt("Level")){
						if(PlayerPrefs.GetInt("Level")==1){
							print("L1");
							PlayerPrefs.SetInt("Level",2);
						}
						else if(PlayerPrefs.GetInt("Level")==2){
							print("L2");
							PlayerPrefs.SetInt("Level",3);
						}
						else if(PlayerPrefs.GetInt("Level")==3){
							print("L3");
							PlayerPrefs.SetInt("Level",4);
						}
						else if(PlayerPrefs.GetInt("Level")==4){
							print("L4");
							PlayerPrefs.SetInt("Level",5);
						}
						else if(PlayerPrefs.GetInt("Level")==5){
							print("L5");
							PlayerPrefs.SetInt("Level",6);
						}
                        else if(PlayerPrefs.GetInt("Level")==6){
                            print("L6");
                            PlayerPrefs.SetInt("Level",7);
                        }
                        else if (PlayerPrefs.GetInt("Level") == 7)
                        {
                            print("L7");
                            PlayerPrefs.SetInt("Level", 8);
                        }
					}

				}
				print (PlayerPrefs.GetInt("Level"));
			} else {
				print ("GAmeOver");
			}
		}			
	}

    /// <summary>
    /// Timeline: at 0 s the UI slides and the parking point moves; at 1.8 s the truck moves and the
    /// cameras swap; at 2.8 s the door rotates; at 3.8 s particles start; at 4.8 s the sand
    /// animates for 4 s; at about 8.8 s the normal camera returns and LevelCompBox runs.
    /// </summary>
    IEnumerator showAnim()
    {
        iTween.MoveTo(GameObject.Find("pause"), iTween.Hash("y", 15f, "time", 1f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(GameObject.Find("Timer"), iTween.Hash("y", 15f, "time", 1f, "easetype", iTween.EaseType.linear));
        moveParkingPoint("PakingPoint", new Vector3(322f, -50f, 542f), new Vector3(90f, 90f, 0f));
        
        yield return new WaitForSeconds(1.8f);

        moveParkingPoint("dumperTruck", new Vector3(794.14f, 1.71f, -368f), new Vector3(0f, -90f, 0f));
        MainScript.scrabCam.SetActive(true);
        rcccam.SetActive(false);


        yield return new WaitForSeconds(1f);
        iTween.RotateTo(MainScript.backDoor, iTween.Hash("x", 30f, "time", 1f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(1f);
        MainScript.sandParticles.SetActive(true);

        yield return new WaitForSeconds(1f);
        // sands[0] flattens and shifts locally while sands[1] grows to unit scale over the same 4
        // seconds.
        iTween.ScaleTo(MainScript.sands[0], iTween.Hash("y", 0.01485766f, "time", 4f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(MainScript.sands[0], iTween.Hash("z", 0.715f, "islocal", true, "time", 4f, "easetype",iTween.EaseType.linear));

        iTween.ScaleTo(MainScript.sands[1], iTween.Hash("x", 1f, "y", 1f, "z", 1f, "time", 4f, "easetype", iTween.EaseType.linear));                  
        yield return new WaitForSeconds(4f);

        MainScript.scrabCam.SetActive(false);
        MainScript.sandParticles.SetActive(false);
        MainScript.sands[0].SetActive(false);

        rcccam.SetActive(true);
        LevelCompBox();
    }
    
    void LevelCompBox() {
        iTween.MoveTo(GameObject.Find("pause"), iTween.Hash("y", 15f, "time", 1f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(GameObject.Find("Timer"), iTween.Hash("y", 15f, "time", 1f, "easetype", iTween.EaseType.linear));
        track.GetComponent<trackGameObjects>().timetxt.color = new Color(1,1,1,0);
        // Conditions 1 to 7 show LevelComplete. Any other value, such as 8 or 0 when the key is
        // unset, shows Congrats.
        if (PlayerPrefs.GetInt("levelCondiotions") >= 1 && PlayerPrefs.GetInt("levelCondiotions") <= 7)
        {
            // After the 1-second slide, iTween invokes hideLevelCompBox by name on this
            // gameObject.
            iTween.MoveTo(GameObject.Find("LevelComplete"), iTween.Hash("y", 0f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "hideLevelCompBox", "oncompletetarget", gameObject));
        }
        else
        {
           iTween.MoveTo(GameObject.Find("Congrats"), iTween.Hash("y", 0f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "hideLevelCompBox", "oncompletetarget", gameObject));
        }
    }

    void hideLevelCompBox() {
        track.GetComponent<trackGameObjects>().hideControls();
        AudioListener.pause = true;
        TsAdsManager.ShowChartboost();
        // Setting timeScale to 0 last stops scaled-time movement and WaitForSeconds waits until
        // something restores it.
        Time.timeScale = 0;
    }
    
    private void moveParkingPoint(string name, Vector3 pos, Vector3 rot)
    {
        // Sets local rather than world transform values and looks the object up by name on each
        // line, so the named object must exist.
        GameObject.Find(name).transform.localPosition = pos;
        GameObject.Find(name).transform.localEulerAngles = rot;
    }
}
