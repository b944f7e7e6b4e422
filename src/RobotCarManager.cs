/*
 * Routes UI input to the VehicleController of the car chosen in Start, which must run before
 * Update or any handler because they all use vc. Update copies the clamped steering value every
 * frame, and the button handlers set throttle and brake. The isfwdgear flag is shared:
 * Gearbuttonclick flips it together with the gear sprite, and racebuttondown reads it to pick the
 * throttle sign.
 */
using UnityEngine;
using UnityEngine.UI;

public class RobotCarManager : MonoBehaviour {


	public static int racevalue;
	public static int brakevalue;
	public static int reversevalue;
	public bool isfwdgear;
	public bool isforward=false;

	public Sprite reverse;
	public Sprite forward;


	public Image gearimage;
	public Steering st;
	public CarRayCastscript car_scrpt;
	public GameObject[] cars;
	public BRIDAVEX.VehicleController vc;

	public AudioSource adSource;
	public AudioClip shotSound;
	// Use this for initialization
	void Start ()
	{
		// A currentlevelvalue of 0 always drives cars[4]; otherwise the saved "Robot" preference,
		// counted from 1, picks the car, so a saved 3 selects cars[2].
		if (UHInfiniteLevelSelector.currentlevelvalue + 1 != 1) {
			vc = cars [PlayerPrefs.GetInt ("Robot") - 1].GetComponent<BRIDAVEX.VehicleController> ();
		} else {
			vc = cars [4].GetComponent<BRIDAVEX.VehicleController> ();
		}
	}

	void Update ()
	{
		vc.steerInput = st.GetClampedValue ();

	}
	//aceleratonbutton down
	public void racebuttondown ()
	{
		// isfwdgear is true while the reverse sprite is shown, so that state drives at -1.
		if (!isfwdgear) {

			vc.throttleInput = 1f;
		} else {
			vc.throttleInput = -1f;
		}
	}

	
	/// <summary>
	/// The caller supplies the release throttle, written unchanged; the two brake handlers pass
	/// their value through the same way.
	/// </summary>
	public void racebuttonup (int val)
	{
		vc.throttleInput = val;
	}
	// gear button 
	public void Gearbuttonclick ()
	{
		if (!isfwdgear) {
			gearimage.sprite = reverse;
			isfwdgear = true;
		} else {
			gearimage.sprite = forward;
			isfwdgear = false;
		}
	}

	public void Brakedown (int val)
	{
		vc.brakeInput = val;
	}

	public void Brakeup (int val)
	{
		vc.brakeInput = val;
	}

	public void shootbtnclicked ()
	{
		adSource.PlayOneShot (shotSound);//firer sound
		Debug.Log ("child name" + vc.transform.GetChild (8));

		// Child 8 of the driven car must carry CarRayCastscript. It is looked up again on every
		// shot.
		car_scrpt = vc.transform.GetChild (8).GetComponent<CarRayCastscript> ();

		car_scrpt.raycast ();
	}

	public void gameLinks (string str)
	{

		Application.OpenURL (str);

	}
}
