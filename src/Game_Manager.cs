/*
 * Runs a level: picks the player's robot and car, switches between the two forms, pays level
 * rewards and reacts to rewarded video results. Start reads the PlayerPrefs "Robot" value as a
 * 1-based index into the parallel robos, roboCars and animatedRobo arrays, applies the "Music" and
 * "Sound" settings, and sets up by level: level 1 drives Drwaocar, level 2 starts as the car and
 * later levels start as the robot. A transformation shows the animated robot and swaps which form
 * is parented under the other's child 6; after 1.8 s an Invoke by name activates the new form, its
 * controls and its camera target, and a 1 s fade follows. The ad listener set in Start uses
 * player_died and doubleCash, set by ShowReward and makeDoubleCash, to revive the player or to pay
 * the level reward again.
 */
using UnityEngine;
using UnityEngine.UI;
using BRIDAVEX;
using Heyzap;
using CnControls;
using UnityStandardAssets.Utility;
using UnityEngine.EventSystems;

public class Game_Manager : MonoBehaviour {

	public GameObject robot;
	public GameObject car;
	public GameObject joystick;
	/// <summary>
	/// True makes the next transformrobot_tocar call run the robot-to-car branch, and each call
	/// flips it. Start sets it true. Level 2 begins as the car but reaches the robot through
	/// transformcartorobo, which leaves the flag untouched, so the flag is true when the toggle
	/// button appears.
	/// </summary>
	public static bool istransformtocar = false;
	public GameObject Animatedrobot;
	public Animator anim;
	public GameObject robocontrols;
	public GameObject carcontrols;
	public GameObject Mainparent;
	public SmoothFollow sm;
	public GameObject fadeobj;
	PointerEventData eventData;
	public GameObject Drwaocar;
	public GameObject CarandrobotMainObj;
	public GameObject transformcartorobot;
	public GameObject trnasformationofcarandrobot;
	public GameObject LevelComplete;
	public GameObject LastLevelComplete;
	public GameObject LevelFailed;
	public Image car_robotbtn;
	public Sprite cartorobotbtn;
	public Sprite robottocarbtn;
	public AudioSource ad;
	public AudioClip transformsound;
	public AudioClip taskcompletesound;
	public AudioClip taskfailedsound;
	public AudioSource ad1;
	public Image crossair;
	public bl_MiniMap bl_m;
	public GameObject raycastobj;
	public Image powerbarimage;
	public GameObject shotbtn;
	public GameObject Transformbtn;

	/// <summary>
	/// Only the first Game_Manager to run Awake sets this; a later one does not replace it.
	/// </summary>
	public static Game_Manager instance;

	/// <summary>
	/// makeDoubleCash sets this just before showing a video; the ad listener pays the reward again
	/// on a completed result and then clears it.
	/// </summary>
	public bool doubleCash = false;

	void Awake(){
		if (instance == null) {
			instance = this;
		}

		// Requests a rewarded video up front; TaskFailed and makeDoubleCash later branch on
		// HZIncentivizedAd.isAvailable.
		HZIncentivizedAd.fetch();

		videoNotAvail.SetActive (false);
		rewardedVideoDailouge.SetActive (false);
	}
	public GameObject Rateus_Dialog;
	public GameObject videoNotAvail;
	/// <summary>
	/// ShowReward sets this; a completed video then restores full health on both forms and clears
	/// it.
	/// </summary>
	public bool player_died = false;
	public float tempHealth;
	public GameObject rewardedVideoDailouge;
	public GameObject musicAudioSource;
	public GameObject soundAudioSource;
	/// <summary>
	/// Indexed by the zero-based UHInfiniteLevelSelector.currentlevelvalue, so level 20 reads index
	/// 19.
	/// </summary>
	public int[] levelRewardCash;
	public GameObject sitStandBtn;

	void Start ()
	{
		istransformtocar = true;
		// Both fields are overwritten with the entries for the "Robot" pref, whatever the
		// Inspector held.
		car=carForSelectedRobot;
		Animatedrobot = animatedRobotForSelectedRobot;
      
		// Pref 1, the first robot, gets no sit/stand button.
		if ((PlayerPrefs.GetInt ("Robot") - 1) == 0) {
			sitStandBtn.SetActive (false);
		}

		// 0 means on and 1 means off; any other value leaves the AudioSource as the scene set it.
		if (PlayerPrefs.GetInt ("Music") == 0) {
			musicAudioSource.GetComponent<AudioSource>().enabled=true;
		} else if (PlayerPrefs.GetInt ("Music") == 1) {
			musicAudioSource.GetComponent<AudioSource>().enabled=false;
		}

		// The same 0-on, 1-off rule applies to the sound source and to the VehicleAudio of both
		// the selected car and Drwaocar.
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			soundAudioSource.GetComponent<AudioSource>().enabled=true;
			car.GetComponent<VehicleAudio> ().enabled = true;
			Drwaocar.GetComponent<VehicleAudio>().enabled=true;
			robos [PlayerPrefs.GetInt ("Robot") - 1].GetComponent<AudioSource> ().enabled = true;

		} else if (PlayerPrefs.GetInt ("Sound") == 1) {
			soundAudioSource.GetComponent<AudioSource>().enabled=false;
			car.GetComponent<VehicleAudio> ().enabled = false;
			Drwaocar.GetComponent<VehicleAudio>().enabled=false;
			robos [PlayerPrefs.GetInt ("Robot") - 1].GetComponent<AudioSource> ().enabled = true;
		}

		// Time.timeScale is global and survives scene loads, so this makes a level always begin at
		// normal speed.
		Time.timeScale = 1f;

		if ((UHInfiniteLevelSelector.currentlevelvalue + 1) != 1) {
			// Activates only the selected robot among robos before the tag lookup, because
			// FindGameObjectWithTag returns active objects only.
			chnageRoboState (1);
			robot=GameObject.FindGameObjectWithTag("Robot");
			// The Animator that drives the transformation sits on the animated robot's parent, not
			// on the animated robot itself.
			anim = Animatedrobot.transform.parent.GetComponent<Animator> ();
			Mainparent = GameObject.FindGameObjectWithTag("MainParent");
			CarandrobotMainObj=GameObject.FindGameObjectWithTag("MainParent"); 
		}

		// The level number is currentlevelvalue + 1. Level 1 (value 0) drives the separate
		// Drwaocar, with the combat UI, the robot controls and both transform buttons hidden, and
		// points the minimap and camera at it.
		if ((UHInfiniteLevelSelector.currentlevelvalue + 1) == 1) {
			shotbtn.SetActive (false);
			powerbarimage.enabled = false;
			health_container.enabled = false;
			crossair.enabled = false;
			robocontrols.SetActive (false);
			carcontrols.SetActive (true);
			Debug.Log ("i am the level 5");
			Drwaocar.SetActive (true);
			transformcartorobot.SetActive (false);
			trnasformationofcarandrobot.SetActive (false);
			bl_m.m_Target = Drwaocar;
			sm.SmoothFollowtarget (Drwaocar.transform, 1.38f, 4.24f, 3f, 2);
		} else if ((UHInfiniteLevelSelector.currentlevelvalue + 1) == 2) {
			chnageRoboState (0);
			CarandrobotMainObj.SetActive (true);
			Drwaocar.SetActive (false);
			robocontrols.SetActive (false);
			carcontrols.SetActive (false);
			robot.SetActive (false);
			car = carForSelectedRobot;
			car.SetActive (true);
			Animatedrobot=animatedRobotForSelectedRobot;
			Animatedrobot.SetActive (false);
			sm.SmoothFollowtarget (car.transform, 1.38f, 4.24f, 3f, 2);
			robot.transform.SetParent (car.transform.GetChild (6));
			transformcartorobot.SetActive (true);
			trnasformationofcarandrobot.SetActive (false);
		} else {
			if (PlayerPrefs.GetInt ("Robot") == 4) {
				crossair.rectTransform.anchoredPosition=new Vector3 (0, 117.7f, 0);
			}
			health_container.enabled = true;
			CarandrobotMainObj.SetActive (true);
			Drwaocar.SetActive (false);
			robocontrols.SetActive (true);
			carcontrols.SetActive (false);
			robot.SetActive (true);
			car.SetActive (false);
			Animatedrobot.SetActive (false);
			car.transform.SetParent (robot.transform.GetChild (6));
			transformcartorobot.SetActive (false);
			trnasformationofcarandrobot.SetActive (true);
			// The camera follows the robot's child 2, the same target that waited1 and waitedd1
			// use.
			sm.SmoothFollowtarget (robot.transform.GetChild (2), 1.22f, 3.05f, 3f, 2);
		}

		// Video Reward event Handler
		HZIncentivizedAd.AdDisplayListener listener = delegate (string adState, string adTag)
		{
			// On a completed video, player_died and doubleCash are checked independently, so a
			// single video serves whichever flag was set.
			if ( adState.Equals("incentivized_result_complete") )
			{
				if (player_died) {
					// Both the car and the robot of the selected pair get full health and full
					// bars, whichever form died.
					selectedCar.GetComponent<PlayerHealthManager> ().Totalhealth = 100f;
					selectedRobot.GetComponent<PlayerHealthManager> ().Totalhealth = 100f;
					selectedCar.GetComponent<PlayerHealthManager> ().powerfillbar.fillAmount = 1f;
					selectedRobot.GetComponent<PlayerHealthManager> ().powerfillbar.fillAmount = 1f;
					player_died = false;
					rewardedVideoDailouge.SetActive (false);
				} 

				if (doubleCash) {
					// Pays the level's reward once more, which doubles what the level gave.
					PlayerPrefs.SetInt ("Cash", PlayerPrefs.GetInt ("Cash") + levelRewardCash [UHInfiniteLevelSelector.currentlevelvalue]);
					doubleCash = false;
				}
			}
			// An incomplete video only shows the not-available dialog; player_died stays set and
			// rewardedVideoDailouge stays open.
			if ( adState.Equals("incentivized_result_incomplete") )
			{
				videoNotAvail.SetActive (true);
			}
		};

		HZIncentivizedAd.SetDisplayListener(listener);
	}
		
	void Update(){
		if ((UHInfiniteLevelSelector.currentlevelvalue + 1) != 1) {
		}
	}

	public void transformrobot_tocar()
	{
		// Places the animated robot on the robot's pose. In the car-to-robot branch the robot sits
		// under the car, so this pose follows the car.
		Animatedrobot.transform.position = robot.transform.position;
		Animatedrobot.transform.rotation = robot.transform.rotation;
		// The button shows the action opposite to the one now running.
		if (istransformtocar) {
			car_robotbtn.sprite = robottocarbtn;
		} else {
			car_robotbtn.sprite = cartorobotbtn;
		}
		ad.PlayOneShot (transformsound);
		if (istransformtocar) {
			// Releases the joystick as if the finger had lifted and puts its child 1 back at a
			// fixed anchored position before the controls are hidden.
			joystick.GetComponent<SimpleJoystick>().OnPointerUp (eventData);
			joystick.transform.GetChild (1).GetComponent<RectTransform>().anchoredPosition = new Vector2 (-25.00005f, -28.49999f);
			// Stays hidden until waited or waited1 runs, so a second press cannot start another
			// transformation during the 1.8 s animation.
			Transformbtn.SetActive (false);
			chnageRoboState (2);
			robot.SetActive(false);
			robocontrols.SetActive (false);
			Debug.Log ("11111111111");
			// isrobot is set true for robot-to-car and false for car-to-robot.
			anim.SetBool ("isrobot", true);
			// The car must leave the robot's hierarchy first, because an object cannot be parented
			// under its own descendant.
			car.transform.SetParent (Mainparent.transform);
			robot.transform.SetParent (car.transform.GetChild (6));
			// Invoke calls the method by name, so the string must match the method name exactly.
			Invoke ("waited", 1.8f);
			istransformtocar = false;
			Debug.Log ("22222222");

		 } else {
			joystick.GetComponent<SimpleJoystick>().OnPointerUp (eventData);
			joystick.transform.GetChild (1).GetComponent<RectTransform>().anchoredPosition = new Vector2 (-25.00005f, -28.49999f);
			Transformbtn.SetActive (false);
			chnageRoboState (2);
			car.SetActive(false);
			carcontrols.SetActive (false);
			anim.SetBool ("isrobot", false);
			robot.transform.SetParent (Mainparent.transform);
			// Mirrors the swap above: the robot leaves the car before the car goes under the
			// robot's child 6.
			car.transform.SetParent (robot.transform.GetChild (6));
			Invoke ("waited1", 1.8f);
			istransformtocar = true;
		}
	}

	public void waited()
    {
	   
		// Ends the robot-to-car sequence: the controls and button come back, the camera moves to
		// the car, and the raycast object takes the car's local offset and angle.
		carcontrols.SetActive (true);
		Transformbtn.SetActive (true);
		Animatedrobot.SetActive (false);
		sm.SmoothFollowtarget (car.transform,2.76f, 5.32f, 3f,2);
		raycastobj.transform.localPosition = new Vector3 (0, 0.86f, 5.25f);
		raycastobj.transform.localRotation = Quaternion.Euler (336, 357, 0);
		fadeobj.SetActive (true);
		Invoke ("waiteforFade", 1f);
		// This step activates the car, since only the animated robot was active during the
		// animation; it also moves the minimap target to the car.
		chnageRoboState (0);

	}
	public void waited1()
	{

		Transformbtn.SetActive (true);
		Debug.Log ("3333333");
		robocontrols.SetActive (true);
		Animatedrobot.SetActive (false);
		sm.SmoothFollowtarget (robot.transform.GetChild (2),1.22f, 3.05f, 3f,2);
		fadeobj.SetActive (true);
		Invoke ("waiteforFade", 1f);
		// Activates the robot and points the minimap at it, finishing the car-to-robot branch.
		chnageRoboState (1);

	}

	public void waiteforFade()
	{
		fadeobj.SetActive (false);
	}


	/// <summary>
	/// One-way car-to-robot change used from level 2's starting car. It drives the isrobot1
	/// parameter instead of isrobot and does not touch istransformtocar.
	/// </summary>
	public void transformcartorobo()
	{
		ad.PlayOneShot (transformsound);
		robot.SetActive (false);
		chnageRoboState (2);
		anim.SetBool("isrobot1",true);
		car.SetActive(false);
		carcontrols.SetActive (false);
		robot.transform.SetParent (Mainparent.transform);
		car.transform.SetParent (robot.transform.GetChild (6));
		Invoke ("waitedd1", 1.8f);
	}

	public void waitedd1()
	{
	
		robocontrols.SetActive (true);
		Animatedrobot.SetActive (false);
		sm.SmoothFollowtarget (robot.transform.GetChild (2),1.22f, 3.05f, 3f,2);
		fadeobj.SetActive (true);
		anim.SetBool("isrobot1",false);
		Invoke ("waiteforFaded", 1f);
		chnageRoboState (1);
	}

	public void waiteforFaded()
	{
		fadeobj.SetActive (false);
		// Hides the one-way button and shows trnasformationofcarandrobot, which levels 3 and later
		// show from Start.
		transformcartorobot.SetActive (false);
		trnasformationofcarandrobot.SetActive (true);
	}

	public void dismiss()
	{
		Rateus_Dialog.SetActive (false);
	}

	public void rateus_btn()
	{
		// Stored so that taskcomplete no longer opens the dialog.
		PlayerPrefs.SetInt ("RateUs", 1);
		AGameUtils.rateUsLink ();
		Rateus_Dialog.SetActive (false);
	}

  public  void taskcomplete()
    {
		// Levels 3 and 7 offer the rate dialog until RateUs is 1.
		if ((UHInfiniteLevelSelector.currentlevelvalue + 1) == 3 || (UHInfiniteLevelSelector.currentlevelvalue + 1) == 7) {
			if (PlayerPrefs.GetInt ("RateUs") == 0) {
				Rateus_Dialog.SetActive (true);
			} else {
				Rateus_Dialog.SetActive (false);
			}
		}

		ad1.loop = false;
		ad1.clip = taskcompletesound;
		ad1.Play ();

		// Example: a reward of 500 with 1000 saved cash shows 500 and saves 1500.
		int currentLevelRewardedCash = levelRewardCash [UHInfiniteLevelSelector.currentlevelvalue];
		lvlCompCash.text = currentLevelRewardedCash.ToString ();
		PlayerPrefs.SetInt ("Cash", PlayerPrefs.GetInt ("Cash") + currentLevelRewardedCash);

		print ("HERE HERE");
		// Progress moves up by one only when this level is past the reached one. With reachedLevel
		// 4, finishing level 5 makes it 5, while replaying level 3 leaves it at 4.
		if ((UHInfiniteLevelSelector.currentlevelvalue + 1) > PersistentData.reachedLevel) {
			print ("before: " + PersistentData.reachedLevel);
			PersistentData.reachedLevel++;
			print ("after: " + PersistentData.reachedLevel);
		}
		// Index 19 is level 20, the last level, which gets its own panel.
		if ((UHInfiniteLevelSelector.currentlevelvalue) == 19) {
			LastLevelComplete.SetActive (true);
		} else {
			LevelComplete.SetActive (true);
		}

		// Show Interstitial Ad
		MoPubAds.showAd(MoPubAds._interstitialOnSelectionId);
		  
    }

	/// <summary>
	/// Holds one health-bar sprite per robot; enableHealthBar picks one by robot index.
	/// </summary>
	public Sprite[] robo_helth_sprites;
	public Image health_container;

	public void TaskFailed()
    {
	
			ad1.loop = false;
			ad1.clip = taskfailedsound;
			ad1.Play ();

		// When a video is ready, the player is offered a revive through rewardedVideoDailouge
		// instead of the failed panel.
		if (HZIncentivizedAd.isAvailable()) {
			rewardedVideoDailouge.SetActive (true);
		} else {
			LevelFailed.SetActive (true);
			// Show Interstitial Ad
			MoPubAds.showAd(MoPubAds._interstitialOnSelectionId); // show if no reward video is available
		}
    }



	/// <summary>
	/// Parallel arrays: entry i of each belongs to the robot stored as "Robot" pref value i + 1.
	/// </summary>
	public GameObject[] robos;
	public GameObject[] roboCars;
	public GameObject[] animatedRobo;

	public void activateRobos(int index)
	{
		// Only the entry at index stays active and becomes the minimap target. An index outside
		// the array deactivates every entry and leaves the target unchanged; the two methods below
		// work the same way.
		for (int i = 0; i < robos.Length; i++) {
			if (i == index) {
				robos [i].SetActive (true);
				bl_m.m_Target = robos [i];
			} else {
				robos [i].SetActive (false);
			}
		}
	}

	public void activateRoboCars(int  val)
	{
		for (int i = 0; i < roboCars.Length; i++) {
			if (i == val) {
				roboCars [i].SetActive (true);
				bl_m.m_Target = roboCars [i];
			} else {
				roboCars [i].SetActive (false);
			}
		}
	}

	public void activateAnimateRobo(int val)
	{
		for (int i = 0; i < animatedRobo.Length; i++) {
			if (i == val) {
				animatedRobo [i].SetActive (true);
				bl_m.m_Target = animatedRobo [i];
			} else {
				animatedRobo [i].SetActive (false);
			}
		}
	}

	public void chnageRoboState(int val)
	{
		// 0 shows the car, 1 the robot and 2 the animated robot; any other value changes nothing.
		int index = PlayerPrefs.GetInt ("Robot") - 1;
		if (val == 0) {
			activateRoboCars (index);
		} else if (val == 1) {
			activateRobos (index);
		} else if (val == 2) {
			activateAnimateRobo (index);
		}
	}

	public GameObject selectedRobot{
		get { 
			// Each getter rereads the pref, so pref 1 gives index 0, and a missing key reads 0,
			// gives -1 and throws. selectedCar returns the same object as carForSelectedRobot.
			int index = PlayerPrefs.GetInt ("Robot")-1;
			return robos [index];
		}
	}

	public GameObject carForSelectedRobot{
		get{ 
			int index = PlayerPrefs.GetInt ("Robot")-1;
			return roboCars [index];
		}
	}

	public GameObject animatedRobotForSelectedRobot{
		get {
			int index = PlayerPrefs.GetInt ("Robot")-1;
			return animatedRobo [index];
		}
	}

	public GameObject selectedCar{
		get{ 
			int index = PlayerPrefs.GetInt ("Robot")-1;
			return roboCars [index];
		}
	}

	public void makeDoubleCash(){
		// The flag is set only when a video can be shown; otherwise the not-available dialog
		// opens.
		if (HZIncentivizedAd.isAvailable ()) {
			doubleCash = true;
			HZIncentivizedAd.Show ();
		} else {
			videoNotAvail.SetActive (true);
		}
	}

	public void videoNotAvailOkBtn(){
		videoNotAvail.SetActive (false);
	}

	public void ShowReward(){
		// Shows the video without an availability check; the listener set in Start revives the
		// player when the video completes.
		player_died = true;
		HZIncentivizedAd.Show ();
	}

	public Text lvlCompCash;

	public void enableHealthBar(int val)
	{
		// Picks the sprite at val, and a val outside the array leaves the current sprite.
		// PlayerHealthManager.Start calls this with the robot index.
		for (int i = 0; i < robo_helth_sprites.Length; i++) {
			if (i == val) {
				health_container.sprite = robo_helth_sprites [i];
			}
		}
	}
}
