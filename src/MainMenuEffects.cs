/*
 * Animates the main menu's Play and RateUs buttons and spinning logo into place, and answers
 * Escape by sliding MainBox in and shrinking the buttons. btnPress stays true while MainBox is
 * shown, which blocks playGame and rateUs until nofunc hides it and restores the buttons; yesfunc
 * quits.
 */
using UnityEngine;

public class MainMenuEffects : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// vSyncCount 0 lets targetFrameRate take effect, capping the frame rate at 45.
		QualitySettings.vSyncCount = 0;
		Application.targetFrameRate = 45;
		AudioListener.pause = false;
		AudioListener.volume = 1;
		btnPress = false;
		
		iTween.MoveTo(GameObject.Find("Play"),iTween.Hash("x",5.67f,"y",-3.27f,"time",2.0f,"delay",1.0f,"easetype",iTween.EaseType.easeOutBack));
		
		iTween.ScaleTo(GameObject.Find("logo"),iTween.Hash("x",1.0f,"y",1.0f,"z",1.0f,"time",0.9f,"delay",0.4f,"easetype",iTween.EaseType.easeOutBack));
		// 1080 degrees gives three full turns during the 0.9s scale-in.
		iTween.RotateTo(GameObject.Find("logo"),iTween.Hash("z",1080f,"time",0.9f,"delay",0.4f,"easetype",iTween.EaseType.easeOutBack));
		
		
		iTween.MoveTo(GameObject.Find("RateUs"),iTween.Hash("x",-5.67f,"y",-3.27f,"time",2.0f,"delay",1.0f,"easetype",iTween.EaseType.easeOutBack));
	}

bool btnPress;
void Update () {
		
	if(Input.GetKey(KeyCode.Escape)){
		// islocal puts MainBox at local y 0; nofunc later moves it to world y 15.
		iTween.MoveTo(GameObject.Find("MainBox"),iTween.Hash("y",0f,"islocal",true,"time",1.0f,"delay",0.5f,"easetype",iTween.EaseType.easeOutBack));
		btnPress =true;
		iTween.ScaleTo(GameObject.Find("Play"),iTween.Hash("x",0f,"y",0f,"time",0.1f,"delay",0.5f,"easetype",iTween.EaseType.linear));
		iTween.ScaleTo(GameObject.Find("RateUs"),iTween.Hash("x",0f,"y",0f,"time",0.1f,"delay",0.5f,"easetype",iTween.EaseType.linear));
	    }
	}
	
	
	void playGame(){
		if(!btnPress){
			Application.LoadLevel("2Levels");
		}
	}
	void yesfunc(){
		Application.Quit();
	}
	void nofunc (){
		btnPress= false;
		iTween.MoveTo(GameObject.Find("MainBox"),iTween.Hash("y",15.0f,"time",1.0f,"delay",0.5f,"easetype",iTween.EaseType.linear));

		// Once Play is back to full size, scalebtn starts its looping pulse.
		iTween.ScaleTo(GameObject.Find("Play"),iTween.Hash("x",1f,"y",1f,"time",0.1f,"delay",1f,"easetype",iTween.EaseType.linear,"oncomplete","scalebtn","oncompletetarget",this.gameObject));
		iTween.ScaleTo(GameObject.Find("RateUs"),iTween.Hash("x",1f,"y",1f,"time",0.1f,"delay",1f,"easetype",iTween.EaseType.linear));
	}
	
	void scalebtn (){
		// pingPong keeps Play swinging between its current scale and 1.1 without end.
		iTween.ScaleTo(GameObject.Find("Play"),iTween.Hash("x",1.1f,"y",1.1f,"time",0.5f,"easetype",iTween.EaseType.easeOutElastic,"loopType",iTween.LoopType.pingPong));
	}
	
	void rateUs (){
		
		if(!btnPress){
	 		TsAdsManager.RateUs();
		}
	}
}
