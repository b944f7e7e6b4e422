/*
 * Drives the selected robot's animator from the on-screen gameplay buttons, and sets each animator
 * bool on press and clears it after a short Invoke delay. The static flags isfired, ismissiled,
 * ismissiled1 and isdownfire act as locks between the buttons: fire waits for both missiles,
 * missiles wait for crouch transitions, and each flag is released by its own timed callback. The
 * class also sets static fields on raycastscript so that code can tell when a shot or missile is
 * under way. Pause freezes time and shows an interstitial, and the other scene buttons restore
 * timeScale before loading a scene by build index.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;


/// <summary>
/// Gameplay button handler for the selected robot: fire, missile, crouch, jump, pause and scene
/// navigation. The static flags are shared between instances and survive scene reloads, so Start
/// clears them for each level.
/// </summary>
public class GPButtonsMang : MonoBehaviour {

	public Animator animator;
	public static bool confirmation = false;
	public static bool isfired = false;
	public static bool ismissiled = false;
	public static bool ismissiled1 = false;
	public static bool isdownfire = false;
	public GameObject robot;
	public Animator anim;
	public bool isdown_yes;

	public bool issecondrebot;
	public bool secondrobofire;
	public GameObject Armone;
	public GameObject Armtwo;
	public GameObject MissileBtn;
	public Image sitdownbtn;
	public Sprite sitbtnsprite;
	public Sprite StandbtnSprite;
	public bool IsDefences;
	public GameObject Pausescreen;
	public GameObject Pausebtn;
	public AudioSource ad;
	public AudioClip Btnclickedsound;

	void Awake(){
		MoPubAds.loadAd (MoPubAds._interstitialOnSelectionId);

	}
	void Start () {
		// A timer cut off by the last scene load would leave these true and block firing.
		isfired = ismissiled = ismissiled1 = isdownfire = false;
		// On the first level (currentlevelvalue 0) animator and robot keep their Inspector values;
		// from the second level on, they come from Game_Manager's selected robot and the object
		// tagged "Robot".
		if(UHInfiniteLevelSelector.currentlevelvalue+1 != 1)
		{
			animator = Game_Manager.instance.selectedRobot.GetComponent<Animator> ();
			robot = GameObject.FindGameObjectWithTag ("Robot");
		}
	
	}
	
	// Update is called once per frame
	void Update () {
		// secondrobofire is true only while fire is held on the second robot, and each arm turns
		// 40 degrees per second about Y, whatever the frame rate.
		if (secondrobofire) {
			Armone.transform.Rotate(0,40 * Time.deltaTime,0);
			Armtwo.transform.Rotate(0,40*Time.deltaTime,0);
		}
	
	}
	/// <summary>
	/// Fire is ignored while either missile is in flight. Standing and crouched use different
	/// animator bools, so release must clear the same one, whenever the press set it.
	/// </summary>
	public void FirebuttonDown ()
	{
		// isbulletfired is false from press until release.
		raycastscript.isbulletfired = false;
		if (!issecondrebot) {
			if (!isdown_yes) {
				if (!ismissiled && !ismissiled1) {
					animator.SetBool ("isfire", true);
					ad.PlayOneShot (Btnclickedsound);
					isfired = true;
					raycastscript.fired = true;
				}
			} else if (!ismissiled && !ismissiled1) {
				animator.SetBool ("Isdownfire", true);
				ad.PlayOneShot (Btnclickedsound);
				isfired = true;
				raycastscript.fired = true;
			}
		} else 
		{
			secondrobofire = true;
		}

	}
	public void FirebuttonUp()
	{
		raycastscript.isbulletfired = true;
		if (!issecondrebot) {
			if (!isdown_yes) {
				if (isfired) {
					animator.SetBool ("isfire", false);
					// wait clears isfired and raycastscript.fired 0.1 s after release, so a fired
					// state lasts at least that long.
					Invoke ("wait", 0.1f);
				}
		
			
			} else if (isfired) {
				animator.SetBool ("Isdownfire", false);
				Invoke ("wait", 0.1f);
			}
		} else 
		{
			secondrobofire = false;
		}

	}
	public void wait()
	{
		isfired = false;

		raycastscript.fired = false;
	}
	/// <summary>
	/// The button is hidden while a missile flies, and is shown again by waitformissile1.
	/// </summary>
	public void Missilebuttondown()
	{
		// isdownfire also blocks the missile while a crouch or stand transition is running.
		if (!ismissiled && !ismissiled1 && !isdownfire) {
			MissileBtn.SetActive (false);
			ad.PlayOneShot (Btnclickedsound);
			animator.SetBool ("IsMissiled", true);
			Debug.Log ("Is Missiled" + animator.GetBool ("IsMissiled"));
			LevelMngr.Missileforlevels--;
			ismissiled = true;
			raycastscript.isMissilefired = false;
			// Timeline: IsMissiled is cleared at 0.1 s, then at 2.1 s the button reappears and
			// ismissiled clears, so fire stays blocked for about 2.1 s.
			Invoke ("WaitforMissile", 0.1f);
		}
	}
	public void WaitforMissile()
	{
		animator.SetBool ("IsMissiled", false);
		Invoke ("waitformissile1", 2f);

	}
	public void waitformissile1()
	{
		MissileBtn.SetActive (true);
		ismissiled = false;
	}
	public void Missile2buttondown()
	{
		// This second missile neither hides a button nor lowers Missileforlevels.
		if (!ismissiled1 &&!ismissiled && !isdownfire) {
			animator.SetBool ("isMissiled2", true);
			Debug.Log ("Is Missiled" + animator.GetBool ("isMissiled2"));
			ismissiled1 = true;
			Invoke ("WaitforMissile2", 0.1f);
		}
	}
	public void WaitforMissile2()
	{
		animator.SetBool ("isMissiled2", false);
		anim.SetBool ("missileshot", true);
		// missileshot on anim is set at 0.1 s and cleared by waitforcursor at 0.2 s, then cleared
		// again with ismissiled1 at 2.1 s.
		Invoke ("waitforcursor", 0.1f);
		Invoke ("waitformissile2", 2f);
	}
	public void waitformissile2()
	{
		animator.SetBool ("isMissiled2", false);
		 anim.SetBool ("missileshot", false);
			ismissiled1 = false;
	}
	public void waitforcursor()
	{
		anim.SetBool ("missileshot", false);
	}
	public void jump()
	{
		animator.SetBool ("isJump", true); 
		// Lerp clamps t to 1, so a t of 10 moves the robot in one frame straight to 2 units higher
		// and 1 unit further along z.
		robot.transform.position = Vector3.Lerp (robot.transform.position, new Vector3 (robot.transform.position.x, robot.transform.position.y + 2, robot.transform.position.z + 1), 10f);
		Camera.main.GetComponent<SmoothFollow> ().heightDamping = 0;
		Camera.main.GetComponent<SmoothFollow> ().rotationDamping = 0;
		Invoke ("waitforjump", 0.1f);
	}
	public void waitforjump()
	{
	}
	public void downfire()
	{
		
		// While crouched, isdownfire stays true until the stand path finishes, so missiles are
		// locked for the whole crouch. Standing pulses IsUp for 0.1 s, then waits 0.8 s more
		// before the missile button and isdownfire return.
		if (!isdown_yes) {
			if (!ismissiled1 && !ismissiled) {
				animator.SetBool ("Isdown", true);
				// The icon now shows stand, since the next press stands the robot up.
				sitdownbtn.sprite = StandbtnSprite;
				isdown_yes = true;
				isdownfire = true;
				Invoke ("waitfordownfire", 0.1f);
			}
		} else if (!ismissiled1 && !ismissiled) {
			animator.SetBool ("IsUp", true);
			sitdownbtn.sprite = sitbtnsprite;
			isdown_yes = false;
			isdownfire = true;
			Invoke ("waitfordownfire12", 0.1f);
		}
	}
	public void waitfordownfire()
	{
		MissileBtn.SetActive (false);
		animator.SetBool ("Isdown", false);
	}
	public void waitfordownfire12()
	{
		animator.SetBool ("IsUp", false);
		Invoke ("waitfordownfire1", 0.8f);
	}
	public void waitfordownfire1()
	{
		MissileBtn.SetActive (true);
		isdownfire = false;
	}
	public void Pausebtnclick()
	{
		Pausescreen.SetActive (true);
		Pausebtn.SetActive (false);
		ad.PlayOneShot (Btnclickedsound);
		// With timeScale 0, pending Invoke callbacks such as wait or waitformissile1 hold until
		// Resume restores time.
		Time.timeScale = 0f;
		MoPubAds.showAd (MoPubAds._interstitialOnSelectionId);
	}
	public void Restartbtnclick()
	{
		Time.timeScale = 1f;
		Application.LoadLevel (3);
	}
	public void ResumeBtnclick()
	{
		Time.timeScale = 1f;
		Pausebtn.SetActive (true);
		Pausescreen.SetActive (false);
		ad.PlayOneShot (Btnclickedsound);
	}
	public void MainmenuBtnclick()
	{
		Time.timeScale = 1f;
		ad.PlayOneShot (Btnclickedsound);
		Application.LoadLevel (0);
	}
	public void NextBtnclick()
	{
		ad.PlayOneShot (Btnclickedsound);
		UHInfiniteLevelSelector.currentlevelvalue++;
		confirmation = false;
		// Restart also loads build index 3, so the level change comes only from the incremented
		// currentlevelvalue.
		Application.LoadLevel (3);
	}
	public void rateUs(){
		AGameUtils.rateUsLink ();
	}
}
