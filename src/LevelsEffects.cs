/*
 * Drives the level-select scene: it unlocks the level buttons and pops all eight in with staggered
 * tweens. On a valid pick it saves the chosen level, shows the loading panel and an interstitial,
 * and loads the gameplay scene one second later. The once and btnPress flags stop a second pick,
 * or a pick after Escape, from starting another load.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelsEffects : MonoBehaviour {
	AsyncOperation load;
	public GameObject loadingMenu;
	bool once;
	int l;
	static int Level = 1;
	static int levelCondiotions = 1; 
	// Use this for initialization
	void Start () {
		once= false;
		AudioListener.pause = false;
		AudioListener.volume = 1;
		ok = false;
		btnPress = false;
		
		Level = 1;
		// GetInt returns 0 when the key is missing, so a first run starts with level 1 unlocked.
		if(PlayerPrefs.GetInt("Level")==0){
			PlayerPrefs.SetInt("Level",1);
		}
		
		
		print(PlayerPrefs.GetInt("Level"));
		
		
		
		
		// Hides lock1 up to the saved level; with Level 3, lock1 to lock3 go inactive.
		for (int i = 1; i <= PlayerPrefs.GetInt("Level"); i++) {
						GameObject.Find ("lock" + i).SetActive (false);
				}
		
		
		
		for (int i = 1; i <= 8; i++) {
			iTween.ScaleTo (GameObject.Find ("level" + i), iTween.Hash ("x", 1f, "y", 1f, "z", 1f, "time", 0.4f, "delay", delay, "easetype", iTween.EaseType.easeOutElastic, "oncomplete", "addCollider", "oncompletetarget", this.gameObject));
		l=i;
			if(i<8){
		GameObject.Find("level"+i).GetComponent<BoxCollider>().center = new Vector3(0.426095f, 0.02001023f, 0);
		GameObject.Find("level"+i).GetComponent<BoxCollider>().size = new Vector3(2.060697f, 2.021483f, 1);
			}
			// Staggers the pops: level1 starts at 0.2s, level8 at 2.3s.
			delay = delay+0.3f;
		}
	}
	
	void addCollider (){
		// l is 8 once Start's loop ends, so every tween completion sets level8's collider.
		if(l==8){
			GameObject.Find("level8").GetComponent<BoxCollider>().center = new Vector3(0.426095f, 0.02001023f, 0);
			GameObject.Find("level8").GetComponent<BoxCollider>().size = new Vector3(2.060697f, 2.021483f, 1);
		}
	}
	
	
	float[] x ={-2.36f,-0.68f,0.99f,2.62f,-2.52f,-0.85f,0.79f,2.42f}; 
	float[] y = {0f,-0.88f}; 
	float delay = 0.2f;
	// Update is called once per frame
	void Update () {
		
		if(Input.GetKey(KeyCode.Escape)){
			Application.LoadLevel(0);
			btnPress = true;
		}
	
	}
	
	bool ok;
	void level (int num)
	{
		// Only unlocked levels start, and only once.
		if (!btnPress && num <= PlayerPrefs.GetInt ("Level") && !once) {
			
			PlayerPrefs.SetInt ("levelCondiotions", num);

			loadingMenu.SetActive(true);

			TsAdsManager.ShowAdmobInterstitial();

			for (int i = 1; i < 9; i++) {
				GameObject.Find ("level" + i).transform.localScale = Vector3.zero;
				GameObject.Find ("level" + i).GetComponent<tk2dButton> ().enabled = false;
			}
			
			once= true;
			StartCoroutine(showloading());
		}
	}
	bool btnPress;
	IEnumerator showloading (){
		yield return new WaitForSeconds(1);
		

		load =Application.LoadLevelAsync("3gamePlay");
	}
}
