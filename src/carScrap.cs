/*
 * Sinks this object over five seconds while shaking it slightly, and shows the Track's scrap part
 * during the pauses. After the first second the tween pauses for three seconds, resumes, and
 * pauses again every two seconds. When it finishes, checkCars counts the piece. The second counted
 * piece fires the parking point or the delivery point, depending on the level condition.
 */
using UnityEngine;

public class carScrap : MonoBehaviour {

	private trackGameObjects mainScript;
	private bool once;
	void Start ()
	{
		once = false;
		mainScript = GameObject.Find ("Track").GetComponent<trackGameObjects> ();
		moveDown ();
	}

	void moveDown ()
	{
		iTween.MoveTo (gameObject, iTween.Hash ("y", -27.4f, "time", 5.0f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "checkCars", "oncompletetarget", gameObject));
		Invoke ("stopMoveingCar", 1.0f);
	}
	void stopMoveingCar ()
	{
		// checkCars sets once, so a pause still scheduled after the tween has finished does
		// nothing.
		if(!once){
			mainScript.scrapPart.SetActive (true);
			iTween.Pause (gameObject);
			Invoke ("againMove", 3);
		}
	}
	void againMove ()
	{
		iTween.Resume (gameObject);
		Invoke ("stopMoveingCar", 2);
	}
	void checkCars ()
	{
		GameManager.Instance.countParts++;
		once = true;
		if (PlayerPrefs.GetInt ("levelCondiotions") != 8) {
			if (GameManager.Instance.countParts == 2) { 
				GameObject.Find ("PakingPoint").GetComponent<collisionDetector> ().OnTriggerEnter (mainScript.col); 
			}
		} else {
			if (GameManager.Instance.countParts == 2) {
				GameObject.Find ("DeliveryPoint").GetComponent<deliveryPoint> ().callTrigger ();
			}
		}
		mainScript.scrapPart.SetActive (false);
		gameObject.SetActive (false);
	}
	void Update ()
	{
		transform.eulerAngles = new Vector3 (transform.eulerAngles.x, Mathf.Sin (Time.time * 50 * 40), transform.eulerAngles.z);
	}
}
