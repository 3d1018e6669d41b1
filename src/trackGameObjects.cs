using UnityEngine;
using System.Collections;

/// <summary>
/// The gameplay scene's manager, on "Track". It holds the scene references the other scripts use,
/// switches the timer and the controls, ends a lost run, and fades the screen while a stage swaps
/// its objects.
/// </summary>
public class trackGameObjects : MonoBehaviour {

	public GameObject arrow, scrapPart, scrabCam, backDoor, sandParticles, map, rccCam, craneSound, craneCam;
	public GameObject[] pickedVehicles, dropedVehicles, dummyVehicles, sands, mapPlayerIcons, mapDesIcons, vehicles, levelB;
	// The player vehicle's "Colliders", handed on as the arriving vehicle.
	public Collider col;
	public tk2dTextMesh timetxt;
	public GameObject carControls, craneControls;
	public Renderer fadeScreen;
	public TimeHandler timer;

	public bool startgame, gameOver, starttime, crashed, timeOver;
	public float tranparancy, tranparancy1;

	void Start () {
		starttime = true;
		startgame = true;
		ShowControls ();
	}

	void Update () {
		// The timer counts only while starttime is set and the run is not over.
		timer.enabled = starttime && !gameOver;
		if (timer.enabled && timer.f_Munites <= 0 && timer.f_Seconds <= 0) {
			timeOver = true;
			GameOver ();
		}
	}

	/// <summary>
	/// The run is lost: collisionDetector then refuses a win, and "LevelFailed" slides in.
	/// </summary>
	public void GameOver () {
		gameOver = true;
		starttime = false;
		hideControls ();
		AudioListener.pause = true;
		iTween.MoveTo (GameObject.Find ("LevelFailed"), iTween.Hash ("y", 0f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
	}

	public void hideControls () {
		carControls.SetActive (false);
		craneControls.SetActive (false);
	}

	public void ShowControls () {
		craneControls.SetActive (GameManager.Instance.showCraneControls);
		carControls.SetActive (!GameManager.Instance.showCraneControls && !GameManager.Instance.hideCarControlls);
	}

	/// <summary>
	/// Callers set tranparancy to 0 and tranparancy1 to 1 first. The screen turns opaque over 2 s,
	/// then clear again over 1 s.
	/// </summary>
	public IEnumerator fadeOut () {
		while (tranparancy < 1) {
			tranparancy = Mathf.Min (1, tranparancy + Time.deltaTime / 2);
			fadeScreen.material.color = new Color (0, 0, 0, tranparancy);
			yield return null;
		}
		while (tranparancy1 > 0) {
			tranparancy1 = Mathf.Max (0, tranparancy1 - Time.deltaTime);
			fadeScreen.material.color = new Color (0, 0, 0, tranparancy1);
			yield return null;
		}
	}
}
