/*
 * Prepares the briefing screen shown before a level, applying the saved music and sound switches
 * and then choosing between the level's objective text and an upgrade prompt. The choice depends
 * on the saved "Robot" number and currentlevelvalue. OK loads scene 4 and the upgrade button loads
 * scene 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class ObjectiveMang : MonoBehaviour {
	public Text Objectivetext;
	public string[] objtext;
	public GameObject objectivetextimg;
	public GameObject Instructiontextimg;
	public string[] InstructionText;
	public GameObject okbtn;
	public GameObject UpgradeRoboBtn;
	public AudioSource ad;
	public AudioClip btnclickedsound;
	public GameObject musicAudioSource;
	public GameObject soundAudioSource;
	public Image Loading;
	void Awake(){
		MoPubAds.showAd (MoPubAds._interstitialOnStartId);
	}
	// Use this for initialization
	void Start () {

		// A value of 0 enables the source and 1 disables it. Any other value leaves the component
		// as it is.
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

		// Robot 1 is prompted at levels 5, 10, 15 and 20, robot 2 at 10, 15 and 20, robot 3 at 15
		// and 20, and robot 4 never. The prompt text index is the robot number minus one.
		if (PlayerPrefs.GetInt ("Robot") == 1) {
			if (UHInfiniteLevelSelector.currentlevelvalue == 5 || UHInfiniteLevelSelector.currentlevelvalue == 10 || UHInfiniteLevelSelector.currentlevelvalue == 15 || UHInfiniteLevelSelector.currentlevelvalue == 20) {
				Instructiontextimg.SetActive (true);
				objectivetextimg.SetActive (false);
				UpgradeRoboBtn.SetActive (true);
				okbtn.SetActive (false);
				Objectivetext.text = InstructionText [0];
			} else {
				Instructiontextimg.SetActive (false);
				objectivetextimg.SetActive (true);
				UpgradeRoboBtn.SetActive (false);
				okbtn.SetActive (true);
				// objtext is indexed directly by currentlevelvalue, so it needs an entry for every
				// level that can be reached.
				Objectivetext.text = objtext [UHInfiniteLevelSelector.currentlevelvalue];
			}
		}
		else if (PlayerPrefs.GetInt ("Robot") == 2) 
		{
			if (UHInfiniteLevelSelector.currentlevelvalue == 10 || UHInfiniteLevelSelector.currentlevelvalue == 15 || UHInfiniteLevelSelector.currentlevelvalue == 20)
			{
				Instructiontextimg.SetActive (true);
				objectivetextimg.SetActive (false);
				UpgradeRoboBtn.SetActive (true);
				okbtn.SetActive (false);
				Objectivetext.text = InstructionText [1];
			} 
			else {
				Instructiontextimg.SetActive (false);
				objectivetextimg.SetActive (true);
				UpgradeRoboBtn.SetActive (false);
				okbtn.SetActive (true);
				Objectivetext.text = objtext [UHInfiniteLevelSelector.currentlevelvalue];
			}
		} 
		else if (PlayerPrefs.GetInt ("Robot") == 3) {
			if (UHInfiniteLevelSelector.currentlevelvalue == 15 || UHInfiniteLevelSelector.currentlevelvalue == 20) {
				Instructiontextimg.SetActive (true);
				objectivetextimg.SetActive (false);
				UpgradeRoboBtn.SetActive (true);
				okbtn.SetActive (false);
				Objectivetext.text = InstructionText [2];
			} else {
				Instructiontextimg.SetActive (false);
				objectivetextimg.SetActive (true);
				UpgradeRoboBtn.SetActive (false);
				okbtn.SetActive (true);
				Objectivetext.text = objtext [UHInfiniteLevelSelector.currentlevelvalue];
			}
		} 
		else if(PlayerPrefs.GetInt("Robot") == 4)
		{
			Instructiontextimg.SetActive (false);
			objectivetextimg.SetActive (true);
			UpgradeRoboBtn.SetActive (false);
			okbtn.SetActive (true);
			Objectivetext.text = objtext [UHInfiniteLevelSelector.currentlevelvalue];
		}
	}

	// Update is called once per frame
	void Update () {

	}
	public void Okbtn()
	{
		ad.PlayOneShot (btnclickedsound);
		// The loading image is enabled before LoadLevel so it shows while scene 4 loads.
		Loading.enabled = true;
		Application.LoadLevel(4);
	}
	public void Upgratebtn()
	{
		ad.PlayOneShot (btnclickedsound);
		Application.LoadLevel(1);
	}
		



}
