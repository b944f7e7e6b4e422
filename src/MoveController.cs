/*
 * Moves the robot each frame with a CharacterController driven by the CnInputManager axes.
 * Vertical walks or runs forward and Horizontal turns; while raycastscript.islocked is set,
 * Horizontal strafes instead and forward movement stops. Any of the GPButtonsMang firing flags
 * blocks movement, and the footstep AudioSource is muted while idle or when the "Sound" pref is 1.
 */
using UnityEngine;
using BRIDAVEX;
using CnControls;

public class MoveController : MonoBehaviour {

	public CharacterController ch;
	public Vector3 movement;
	/// <summary>
	/// Static, so every MoveController shares this value.
	/// </summary>
	public static int speed = 1;
	Animator am;
	public AudioSource ad;
	public AudioClip walksound;
	public AudioClip Gpsound;

	void Start () {
		ch = this.gameObject.GetComponent <CharacterController> ();
		am = this.gameObject.GetComponent<Animator> ();
		ad = this.GetComponent<AudioSource>();
	}

	void Update () {
		if (ch.isGrounded) {
			Camera.main.GetComponent<UnityStandardAssets.Utility.SmoothFollow> ().heightDamping = 2f;
			Camera.main.GetComponent<UnityStandardAssets.Utility.SmoothFollow> ().rotationDamping =3f;
		}
		// A fixed 0.5-unit downward move each frame, not scaled by deltaTime, keeps the controller
		// pressed to the ground.
		ch.Move (new Vector3 (0, -0.5f, 0));
		// Either axis walks or turns the robot.
		if (CnInputManager.GetAxis ("Vertical") != 0 || CnInputManager.GetAxis ("Horizontal") != 0){

			if (PlayerPrefs.GetInt ("Sound") == 1) {
				ad.mute = true;
				Debug.Log ("Helo sound");
			} else {
				if (GPButtonsMang.isdownfire == false)
					ad.mute = false;
				Debug.Log ("Helo sound1");
			}

			Debug.Log ("yes i am her vertical and horizontal");
			// Example: Vertical 0.5 walks at speed 1 with pitch 0.7, while Vertical 1.0 runs at
			// speed 3, covering 3 units per second.
			if (CnInputManager.GetAxis ("Vertical") <= 0.95) {
				speed = 1;
				am.SetBool ("iswalk", true);
				am.SetBool ("isrun", false);
				ad.pitch = 0.7f;

			} else {
				am.SetBool ("isrun", true);
				speed = 3;
				ad.pitch = 2.4f;
			}

			if (raycastscript.islocked == false) {	
				movement = new Vector3 (0, 0, CnInputManager.GetAxis ("Vertical") * Time.deltaTime * speed);
				movement = transform.TransformDirection (movement);
			}

			if (GPButtonsMang.isfired == false && GPButtonsMang.ismissiled == false && GPButtonsMang.ismissiled1 == false && GPButtonsMang.isdownfire == false && raycastscript.islocked == false) {
				ch.Move(movement);
			}

			// Full Horizontal input turns 50 degrees per second.
			transform.Rotate (0.0f, CnInputManager.GetAxis ("Horizontal") * Time.deltaTime * 50f, 0.0f);

		} else {
			ad.mute = true;
		}
		if (raycastscript.islocked == true) 
		{
			Debug.Log ("Now i am");
			// While locked, Horizontal strafes at up to 4 units per second.
			movement = new Vector3 (CnInputManager.GetAxis ("Horizontal") * Time.deltaTime * 4, 0, 0);
			movement = transform.TransformDirection (movement);
			if (GPButtonsMang.isfired == false && GPButtonsMang.ismissiled == false && GPButtonsMang.ismissiled1 == false && GPButtonsMang.isdownfire == false) {
				ch.Move (movement);
			}

		}
		// Clears both animation flags once the stick is released, except while locked.
		if (CnInputManager.GetAxis ("Vertical") == 0 && raycastscript.islocked==false) {
			am.SetBool ("isrun", false);
			am.SetBool ("iswalk", false);
		}
	
	}

}
