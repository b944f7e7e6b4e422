/*
 * Shows and hides the in-level dialogue panels, picked by child index under "Dialogues", and
 * switches which touch controls are visible. ActivePanel shows a panel, hides "Controls" and may
 * pause time or show an interstitial. DeactivePanel always resumes time and brings the controls
 * back. input_choice is static, so the chosen scheme carries over to the next scene's
 * ControlSwitching. Reward-video readiness is tracked in is_loaded through Load and Failure.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

	private GameObject gameplay_controls;
	private GameObject gameplay_dialogues;

	private AudioSource audio_source;

	public static int input_choice;

	public bool is_loaded;
	void Awake(){
		MoPubAds.requestRewardVideo(MoPubAds._HeyZappVideoRewardId);
		MoPubAds.loadAd (MoPubAds._interstitialOnGpEndId);

	}
	void Start () {
		gameplay_controls = GameObject.Find("Controls");
		gameplay_dialogues = GameObject.Find("Dialogues");
		audio_source =  Camera.main.GetComponent<AudioSource> ();

		// A Sound value of 1 means muted.
		if (PlayerPrefs.GetInt ("Sound") == 1) {
			audio_source.mute = true;
		}

		ControlSwitching();
	}

	void Update(){

		// This runs every frame, and once RemoveAds is 1 it hides the first child of panels 2 and
		// 3.
		if (PlayerPrefs.GetInt ("RemoveAds") == 1) {
			gameplay_dialogues.gameObject.transform.GetChild (2).gameObject.transform.GetChild (0).gameObject.SetActive (false);
			gameplay_dialogues.gameObject.transform.GetChild (3).gameObject.transform.GetChild (0).gameObject.SetActive (false);
		}

	}


	public void PauseHandling(string name){

		// Names other than these three leave input_choice unchanged. "Pause" opens panel 0,
		// "Resume" only closes it, and any other name closes it and reapplies the control scheme.
		if (name == "Buttons") {
			input_choice = 0;
		} else if (name == "Tilt") {
			input_choice = 1;
		} else if (name == "Steering") {
			input_choice = 2;
		}

		if (name == "Pause") {
			ActivePanel (0);
		} else {
			DeactivePanel (0);
			if (name != "Resume") {
				ControlSwitching();
			}
		}
	}

	private void ControlSwitching(){

		// Children 3 to 5 of Controls' second child: choice 0 shows 3 and 4 and hides 5, choice 2
		// shows only 5, and choice 1 hides all three.
		for (int i = 3; i < 6; i++) {
			if (input_choice == 0 && i < 5) {
				gameplay_controls.gameObject.transform.GetChild(1).gameObject.transform.GetChild(i).gameObject.SetActive(true);
			} else if (input_choice == 2 && i == 5) {
				gameplay_controls.gameObject.transform.GetChild(1).gameObject.transform.GetChild(i).gameObject.SetActive(true);				
			} else {
				gameplay_controls.gameObject.transform.GetChild(1).gameObject.transform.GetChild(i).gameObject.SetActive(false);
			}
		}
	}

	public void VideoComplete(){
		DeactivePanel (1);
	}

	public void FailureToShow(){
		DeactivePanel (1);
		ActivePanel (2);
	}

	// Try Again, Main Menu, Next, Watch Videos ----------
	public void ControlsHandling(string name){
		if (name == "Restart") {
			Time.timeScale = 1;
			// Both scene targets depend on build order: Restart loads loadedLevel - 1 and Next
			// loads loadedLevel - 2.
			Application.LoadLevel(Application.loadedLevel - 1);
		} else if (name == "MainMenu") {
			Time.timeScale = 1;
			Application.LoadLevel(0);
		} else if (name == "Next") {
			Time.timeScale = 1;
			UHInfiniteLevelSelector.currentlevelvalue++;
			Application.LoadLevel(Application.loadedLevel - 2);
		} else if (name == "WatchVideo") {
			if (is_loaded) {
				MoPubAds.showRewardVideo(MoPubAds._HeyZappVideoRewardId);
			}
			else { name = "CancelVideo"; }
		}

		if (name == "CancelVideo") {
			FailureToShow();
		}
	}

	public void ActivePanel(int index){
		if (index == 1) {
			// If no video is ready, the request for panel 1 becomes panel 2.
			if (!is_loaded) {
				index = 2;
			}
		} else if (index == 3 && UHInfiniteLevelSelector.currentlevelvalue == PlayerPrefs.GetInt ("LevelNumber")) {
			PlayerPrefs.SetInt ("LevelNumber", PlayerPrefs.GetInt ("LevelNumber") + 1);
		}

		if (index == 0 || index == 2 || index == 3) {
			if (PlayerPrefs.GetInt ("LevelNumber") > 0) {
				MoPubAds.showAd (MoPubAds._interstitialOnGpEndId);
			}
		}

		// Only panels 0 and 1 freeze time, and 2 and 3 leave the game running.
		if (index == 0 || index == 1) {
			Time.timeScale = 0;
		}

	
		gameplay_dialogues.gameObject.transform.GetChild (index).gameObject.SetActive (true);
		gameplay_controls.SetActive (false);
	}

	public void DeactivePanel(int index){
		Time.timeScale = 1;
		gameplay_dialogues.gameObject.transform.GetChild (index).gameObject.SetActive (false);
		gameplay_controls.SetActive (true);
	}

	public void Load()
	{
		is_loaded = true;
	}

	public void Failure()
	{
		is_loaded = false;
	}
}
