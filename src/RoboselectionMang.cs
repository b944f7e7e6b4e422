/*
 * Runs the robot selection shop, where the saved "Robot" value (1 to 4) picks the entries shown
 * from Roboarray, RoboPrice and RoboProperties at index Robot - 1. Update applies that choice
 * every frame, while Robobtnpress and buybtn decide whether Buy or Next is offered. Ownership is
 * saved as robot2buy to robot4buy, and cash as "Cash". A Heyzap rewarded ad adds 50000 cash when
 * watched to the end. The canvas switches to ScreenSpaceOverlay while a popup is open, and
 * lvlFailToLoadOkBtn and Ok_btlClicked switch it back to ScreenSpaceCamera.
 */
using UnityEngine;
using UnityEngine.UI;
using Heyzap;


public class RoboselectionMang : MonoBehaviour {
	public GameObject[] RoboPrice;
	public Text  RoboMissile;
	public GameObject[] Roboarray;
	public Text Totalcash;
	public GameObject[] RoboProperties;
	int TotalMissile;
	int RobotPrice;
	int robotnumber;
	public GameObject Buybtn;
	public GameObject Nextbutton;
	public GameObject Lockimage;
	public AudioSource ad;
	public AudioClip btnclicked;
	public GameObject fail_to_load;
	public Canvas my_canvas;

	public GameObject musicAudioSource;
	public GameObject soundAudioSource;

	public GameObject notEnoughtCash;
	void Awake(){
		// Fetching in Awake gives the ad time to load before freeCash checks IsAvailable.
		HZIncentivizedAd.Fetch();
		fail_to_load.SetActive (false);
		my_canvas.renderMode = RenderMode.ScreenSpaceCamera;
	}
	// Use this for initialization
	void Start () {
		// Every visit to this scene resets the selection to robot 1, which needs no purchase.
		PlayerPrefs.SetInt ("Robot",1);
		robotnumber = PlayerPrefs.GetInt ("Robot");
		PlayerPrefs.SetInt ("Buy",1);
		Totalcash.text = PlayerPrefs.GetInt("Cash").ToString();
		Buybtn.SetActive (false);
		Nextbutton.SetActive (true);
		Lockimage.SetActive (false);
		if (PlayerPrefs.GetInt ("Music") == 0) {
			musicAudioSource.GetComponent <AudioSource> ().enabled = true;

		} else if (PlayerPrefs.GetInt ("Music") == 1) {
			musicAudioSource.GetComponent <AudioSource> ().enabled = false;
		}
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			soundAudioSource.GetComponent <AudioSource> ().enabled = true;

		} else if (PlayerPrefs.GetInt ("Sound") == 1) {
			soundAudioSource.GetComponent <AudioSource> ().enabled = false;
		}

		// A completed view adds 50000 cash, refreshes the label and fetches the next ad. An
		// incomplete view opens the failure popup.
		HZIncentivizedAd.AdDisplayListener listener = delegate(string adState, string adTag) {
			if ( adState.Equals("incentivized_result_complete") ) {
				PlayerPrefs.SetInt("Cash",PlayerPrefs.GetInt("Cash")+50000);
				updateCash ();
				HZIncentivizedAd.Fetch ();
			}
			if ( adState.Equals("incentivized_result_incomplete") ) {
				fail_to_load.SetActive(true);
				my_canvas.renderMode = RenderMode.ScreenSpaceOverlay;
			}
		};
		HZIncentivizedAd.SetDisplayListener(listener);
	}
	void updateCash()
	{
		Totalcash.text = PlayerPrefs.GetInt("Cash").ToString();
	}
	// Update is called once per frame
	void Update () {
		// robotnumber must be 1 to 4 or this index goes out of range.
		Roboarray [robotnumber-1].transform.Rotate(0,40 * Time.deltaTime,0);
		// The label shows the TotalMissile set on the previous frame, since the branch below sets
		// it afterwards to 0, 3, 5 or 10.
		RoboMissile.text = TotalMissile.ToString ();
		if (PlayerPrefs.GetInt ("Robot") == 1) {
			Roboarray [0].SetActive (true);
			Roboarray [1].SetActive (false);
			Roboarray [2].SetActive (false);
			Roboarray [3].SetActive (false);
			TotalMissile = 0;
			RoboPrice [0].SetActive (true);
			RoboPrice [1].SetActive (false);
			RoboPrice [2].SetActive(false);
			RoboPrice [3].SetActive(false);
			RoboProperties [0].SetActive (true);
			RoboProperties [1].SetActive (false);
			RoboProperties [2].SetActive (false);
			RoboProperties [3].SetActive (false);

		} else if (PlayerPrefs.GetInt ("Robot") == 2) {
			Roboarray [0].SetActive (false);
			Roboarray [1].SetActive (true);
			Roboarray [2].SetActive (false);
			Roboarray [3].SetActive (false);
			RoboPrice [0].SetActive (false);
			RoboPrice [1].SetActive (true);
			RoboPrice [2].SetActive(false);
			RoboPrice [3].SetActive(false);
			RoboProperties [0].SetActive (false);
			RoboProperties [1].SetActive (true);
			RoboProperties [2].SetActive (false);
			RoboProperties [3].SetActive (false);
			TotalMissile = 3;

		}
		else if (PlayerPrefs.GetInt ("Robot") == 3) {
			Roboarray[0].SetActive(false);
			Roboarray[1].SetActive(false);
			Roboarray[2].SetActive(true);
			Roboarray[3].SetActive(false);
			RoboPrice [0].SetActive (false);
			RoboPrice [1].SetActive (false);
			RoboPrice [2].SetActive(true);
			RoboPrice [3].SetActive(false);
			RoboProperties [0].SetActive (false);
			RoboProperties [1].SetActive (false);
			RoboProperties [2].SetActive (true);
			RoboProperties [3].SetActive (false);
			TotalMissile = 5;
		}
		else if (PlayerPrefs.GetInt ("Robot") == 4) {
			Roboarray [0].SetActive(false);
			Roboarray [1].SetActive(false);
			Roboarray [2].SetActive(false);
			Roboarray [3].SetActive(true);
			RoboPrice [0].SetActive (false);
			RoboPrice [1].SetActive (false);
			RoboPrice [2].SetActive(false);
			RoboPrice [3].SetActive(true);
			RoboProperties [0].SetActive (false);
			RoboProperties [1].SetActive (false);
			RoboProperties [2].SetActive (false);
			RoboProperties [3].SetActive (true);
			TotalMissile = 10;

		}

	}
	/// <summary>
	/// A robot whose robotNbuy flag is 0 shows the lock and Buy in place of Next, and an owned
	/// robot's price label reads 0.
	/// </summary>
	public void Robobtnpress(int i){
		ad.PlayOneShot (btnclicked);
		PlayerPrefs.SetInt ("Robot",i);
		robotnumber = PlayerPrefs.GetInt("Robot");
		if (i == 2) {
			if (PlayerPrefs.GetInt ("robot2buy") == 0) {
				Buybtn.SetActive (true);
				Nextbutton.SetActive (false);
				Lockimage.SetActive (true);
			
			} else {
				Buybtn.SetActive (false);
				Nextbutton.SetActive (true);
				Lockimage.SetActive (false);
				RoboPrice[1].transform.GetChild(0).GetComponent<Text>().text = 0.ToString();
			}
		} 
		else if(i == 3) {
			if (PlayerPrefs.GetInt ("robot3buy") == 0) {
				Buybtn.SetActive (true);
				Nextbutton.SetActive (false);
				Lockimage.SetActive (true);

			} else {
				Buybtn.SetActive (false);
				Nextbutton.SetActive (true);
				Lockimage.SetActive (false);
				RoboPrice[2].transform.GetChild(0).GetComponent<Text>().text = 0.ToString();

			}
		}
		else if(i == 4) {
			if (PlayerPrefs.GetInt ("robot4buy") == 0) {
				Buybtn.SetActive (true);
				Nextbutton.SetActive (false);
				Lockimage.SetActive (true);
			} else {
				Buybtn.SetActive (false);
				Nextbutton.SetActive (true);
				Lockimage.SetActive (false);
				RoboPrice[3].transform.GetChild(0).GetComponent<Text>().text = 0.ToString();
			}
		} else {
			Buybtn.SetActive (false);
			Nextbutton.SetActive (true);
			Lockimage.SetActive (false);
		}
	}
	public void backbtn(){
		ad.PlayOneShot (btnclicked);
		Application.LoadLevel (0);
		Debug.Log ("Move to Back");
	}
	public void Nextbtn()
	{
		ad.PlayOneShot (btnclicked);
		Application.LoadLevel (2);
	}
	public void buybtn()
	{
		ad.PlayOneShot (btnclicked);
		if (robotnumber == 2) {
			// Affordability is read from the displayed Totalcash text, while the deduction uses
			// the Cash pref. Example: 120000 cash buying robot 2 leaves 20000.
			if (int.Parse (Totalcash.text) >= 100000) {
				PlayerPrefs.SetInt ("robot2buy", 1);
				PlayerPrefs.SetInt ("Cash", PlayerPrefs.GetInt ("Cash") - 100000);
				Buybtn.SetActive (false);
				Nextbutton.SetActive (true);
				Lockimage.SetActive (false);
				RoboPrice [1].transform.GetChild (0).GetComponent<Text> ().text = 0.ToString ();
			}else{
				my_canvas.renderMode = RenderMode.ScreenSpaceOverlay;
				notEnoughtCash.SetActive (true);
				Debug.Log ("Not Enough Cash");
			}
		} else if (robotnumber == 3) {
			if (int.Parse (Totalcash.text) >= 180000) {
				PlayerPrefs.SetInt ("robot3buy", 1);
				PlayerPrefs.SetInt ("Cash", PlayerPrefs.GetInt ("Cash") - 180000);
				Buybtn.SetActive (false);
				Nextbutton.SetActive (true);
				Lockimage.SetActive (false);
				RoboPrice [2].transform.GetChild (0).GetComponent<Text> ().text = 0.ToString ();
			}else{
				my_canvas.renderMode = RenderMode.ScreenSpaceOverlay;
				notEnoughtCash.SetActive (true);
				Debug.Log ("Not Enough Cash");
			}

		} else if (robotnumber == 4) {
			if (int.Parse (Totalcash.text) >= 250000) {
				PlayerPrefs.SetInt ("robot4buy", 1);
				PlayerPrefs.SetInt ("Cash", PlayerPrefs.GetInt ("Cash") - 250000);
				Buybtn.SetActive (false);
				Nextbutton.SetActive (true);
				Lockimage.SetActive (false);
				RoboPrice [3].transform.GetChild (0).GetComponent<Text> ().text = 0.ToString ();
			}else{
				my_canvas.renderMode = RenderMode.ScreenSpaceOverlay;
				notEnoughtCash.SetActive (true);
				Debug.Log ("Not Enough Cash");
			}
		}
		// The label is refreshed after either outcome, so the next check reads the updated
		// balance.
		Totalcash.text = PlayerPrefs.GetInt ("Cash").ToString ();
	}
	public void freeCash(){
		// When no ad is ready, the same failure popup used by the listener is shown.
		if (HZIncentivizedAd.IsAvailable()) {
			HZIncentivizedAd.Show();
		} else {
			fail_to_load.SetActive(true);
			my_canvas.renderMode = RenderMode.ScreenSpaceOverlay;
		}
	}
	public void lvlFailToLoadOkBtn(){
		fail_to_load.SetActive(false);
		my_canvas.renderMode = RenderMode.ScreenSpaceCamera;
	}
	public void Ok_btlClicked(){
		my_canvas.renderMode = RenderMode.ScreenSpaceCamera;
		notEnoughtCash.SetActive (false);
	}
}
