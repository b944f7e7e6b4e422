/*
 * Casts a 15-unit ray forward from this object's transform on every physics step to aim, fire and
 * lock onto targets. Start picks the player's robot and muzzle from the 1-based "Robot"
 * PlayerPrefs value. FixedUpdate reads static button flags from GPButtonsMang. While firing, it
 * spawns bullets, counts hits on ClipBoard targets and damages enemies. Otherwise, a target in the
 * ray shows the lock button, and when locked it turns the robot toward that target with
 * horizontal-only joystick steering. Invoke-scheduled callbacks later undo each effect, and static
 * fields carry hit counts and lock state to other classes.
 */
using UnityEngine;
using UnityEngine.UI;
using CnControls;

public class raycastscript : MonoBehaviour 
{
	/// <summary>
	/// islock follows the lock button toggle; isenemylock also drops to false whenever a bullet
	/// hits an enemy, which ends the lock-on steering.
	/// </summary>
	public bool islock, isenemylock;

	public GameObject robot;

	public GameObject lockbutton;

	/// <summary>
	/// Static copy of the lock state, cleared together with isenemylock.
	/// </summary>
	public static bool islocked;
	public GameObject fadeobj;

	public float distance;

	public Image crossair;

	public SimpleJoystick simpleJS;
	public Animator anim,anim1;

	public GameObject ObjectiveDialog;
	public Text Objectivetext;
	public string[] Objective_text;
	public EnemyTranformation emt;

	/// <summary>
	/// Counts ClipBoard hits up to 4; Start does not reset it, unlike the completion flags.
	/// </summary>
	public static int Bulletshot;
	public Game_Manager G_M;
	public static int MissileHitcount;
    public static bool isbulletcountcomplete;
    public static bool Ismissilecountcomplete;
	/// <summary>
	/// Gates bullet hit processing; each processed hit clears it, and Firecontinue sets it again
	/// 0.3 s later.
	/// </summary>
	public static bool fired; 

	public GameObject hitplayer;

	/// <summary>
	/// Blast effects for levels 5, 10, 15 and 20, in that order.
	/// </summary>
	public GameObject BlastObj,BlastObj1,BlastObj2,BlastObj3;
	public GameObject DestroyBuild;

    public GameObject bullet;
	public Transform bulletPosition;
	/// <summary>
	/// The initializer applies only to isMissilefired; isbulletfired starts false.
	/// </summary>
	public static bool isbulletfired,isMissilefired=true;

	public GameObject bullet_Particle, flareparticle;

	public GameObject Missile;
	public Image LockBtn;
	public Sprite lockSprite,UnlockSprite;
    public GameObject[] bulletpositions;
	public GameObject[] allrobos;
	public AudioSource ad;
	public AudioClip bulletfiresound,bullethitsound,MissileSOund;
	
	void Start () 
	{
		// The stored value is 1-based: 1 selects allrobos[0], while 0 (also the default for a
		// missing key) gives index -1 and throws.
		robot = allrobos[PlayerPrefs.GetInt("Robot")-1];
        isbulletcountcomplete = false;
        Ismissilecountcomplete = false;
        // currentlevelvalue + 1 is the level number; on level 1 the inspector-assigned muzzle and
        // particle are kept.
        if(UHInfiniteLevelSelector.currentlevelvalue+1 != 1)
        {
            bulletPosition = bulletpositions[PlayerPrefs.GetInt("Robot")-1].transform;
            // The muzzle's first child is its flash effect, hidden until a shot.
            bullet_Particle = bulletPosition.GetChild(0).gameObject;
            bullet_Particle.SetActive(false);
        }
       
	}

	// Update is called once per frame
	void Update () 
	{
			
		
	}
	/// <summary>
	/// Toggles the lock; the unlock sprite is shown while locked so the button offers the opposite
	/// action.
	/// </summary>
	public void Onlockbuttonclick()
	{
		if(!islock)
		{
			LockBtn.sprite = UnlockSprite;
			islocked = true;
			isenemylock = true;
			islock = true;
		}
		else
		{
			LockBtn.sprite = lockSprite;
			islocked = false;
			isenemylock = false;
			islock = false;
		}
	}
	/// <summary>
	/// Runs 0.2 s after an enemy hit: restores camera follow, shows the fade only if still locked,
	/// and frees the joystick 1 s later.
	/// </summary>
	public void waitedfun()
	{
		if(islock)
		{
			fadeobj.SetActive(true);
		}
		Camera.main.GetComponent<UnityStandardAssets.Utility.SmoothFollow>().enabled = true;
		Invoke ("waitforfade", 1f);
	}
	public void waitforfade()
	{
		// Undoes the horizontal-only restriction set while locked on.
		simpleJS.JoystickMoveAxis = ControlMovementDirection.Both;
		fadeobj.SetActive (false);
	}
	public void Firecontinue()
	{
		fired = true;
	}

	public void Wait4hit()
	{
		// Clears the hit animation on the enemy stored at the last bullet hit.
		hitplayer.transform.gameObject.GetComponent<Animator>().SetBool("IsBulletHit",false);
	}
	/// <summary>
	/// Runs 1.2 s after a building's missile count is complete.
	/// </summary>
	public void waitforanim()
	{
		if(UHInfiniteLevelSelector.currentlevelvalue+1 == 5)
		{
			BlastObj.SetActive(true);
		}
		else if(UHInfiniteLevelSelector.currentlevelvalue+1 == 10)
		{
			BlastObj1.SetActive(true);
		}
		else if(UHInfiniteLevelSelector.currentlevelvalue+1 == 15)
		{
			BlastObj2.SetActive(true);
		}
		else if(UHInfiniteLevelSelector.currentlevelvalue+1 == 20)
		{
			BlastObj3.SetActive(true);
		}
		// Each child of DestroyBuild's second child needs a Rigidbody; turning off kinematic lets
		// physics drop the pieces.
		for(int i=0 ; i<= DestroyBuild.transform.GetChild(1).childCount-1;i++)
		{
			DestroyBuild.transform.GetChild(1).GetChild(i).GetComponent<Rigidbody>().isKinematic = false;
		}
        Ismissilecountcomplete = true;
        LevelMngr.Destroying_building++;
	}
	/// <summary>
	/// Runs 0.3 s after a bullet spawns, so holding fire yields one bullet per 0.3 s.
	/// </summary>
	public void BulletFailed()
	{
		bullet_Particle.SetActive(false);
		isbulletfired = false;
	}
	public void MissileFailed()
	{
		bullet_Particle.SetActive(false);
	}
	public void waitforanim1()
	{
		
		
		// Spawns the missile only while isMissilefired is false, and sets it to true.
		if(!isMissilefired)
		{
			ad.PlayOneShot(MissileSOund);
			isMissilefired = true;
			bullet_Particle.SetActive(true);
			Instantiate(Missile, bulletPosition.position, bulletPosition.rotation);
			Invoke ("MissileFailed", 0.1f);
		}
		
	}
    private void FixedUpdate()
    {
			
		// isfired is a held state, checked on every physics step, not a one-time press.
		if(GPButtonsMang.isfired)
		{
			Vector3 direction = transform.TransformDirection(Vector3.forward);
			
			if(!isbulletfired)
				{	
					
					ad.PlayOneShot(bulletfiresound);
					isbulletfired = true;
					bullet_Particle.SetActive(true);
					Instantiate(bullet, bulletPosition.position, bulletPosition.rotation);
					
				
					Invoke ("BulletFailed", 0.3f);
				}
			RaycastHit hit;
			// Raycast runs before fired is checked, and only a hit with fired set is processed.
			if (Physics.Raycast(transform.position, direction,out hit, 15)  && fired )
			{
					
				GameObject hitparticles = (GameObject)Instantiate (flareparticle, hit.point, Quaternion.identity);
				fired = false;
				Destroy (hitparticles, 0.3f);
				
				Debug.Log ("helo i am the bullet");
				Invoke ("Firecontinue", 0.3f);
				Debug.Log("There is something in front ofwaitforanim waitforanimthe object!" + hit.transform.gameObject.name);

                // Counts up from 0 to 4 with a hit sound; once at 4, each further hit shows
                // Objective_text[0] and sets the completion flag, so the fifth hit completes it.
                if (hit.transform.gameObject.tag == "ClipBoard")
				{
					if(Bulletshot != 4)
					{
						ad.PlayOneShot(bullethitsound);
						Bulletshot ++;
						Debug.Log("BUllet COunt is" + Bulletshot);
						
					}
					else
					{
						Debug.Log("Bullet Count is Complete");
                        ObjectiveDialog.SetActive(true);
                        Objectivetext.text = Objective_text[0];
                        isbulletcountcomplete = true;
					}
						
				}
				else if(hit.transform.gameObject.tag == "Enemy"||hit.transform.gameObject.tag == "EnemyCar")
            	{
            		isenemylock = false;
            		islocked = false;
            		 if (hit.transform.gameObject.tag == "Enemy")
            		 {
            		 	// Kept so Wait4hit can reset this enemy's animator.
            		 	hitplayer = hit.transform.gameObject;

            		 ad.PlayOneShot(bullethitsound);

            		  hit.transform.gameObject.GetComponent<Animator>().SetBool("IsBulletHit", true);
            		  Debug.Log("Bullet hit with the Enemy");
						Invoke ("Wait4hit", 0.1f);
            		 }
            		
					// The hit object must carry EnemyHealthManager, or this call throws.
					hit.transform.gameObject.GetComponent<EnemyHealthManager>().ApplyEnemyDamage();
					
					robot.transform.LookAt(null);
					Invoke ("waitedfun", 0.2f);
				}
				Debug.DrawRay (transform.position, direction * 15, Color.red);
			}
		}
		else
		{
			
			// Aiming mode while not firing.
			Vector3 direction = transform.TransformDirection(Vector3.forward);
			
			RaycastHit hit2;
			if (Physics.Raycast(transform.position, direction, out hit2 , 15))
			{
				
				Debug.Log("There is something in front of the object!" + hit2.transform.gameObject.name);
				
				// ClipBoard targets also offer the lock button.
				if (hit2.transform.gameObject.tag == "Enemy"||hit2.transform.gameObject.tag == "EnemyCar"||hit2.transform.gameObject.tag == "ClipBoard")
				{
					

					lockbutton.SetActive(true);
						// Locked: hide the crosshair, face the target, limit the joystick to
						// horizontal and stop the camera follow.
						if(isenemylock)
						{
							

							crossair.enabled = false;
							 distance = Vector3.Distance(robot.transform.position,hit2.transform.position);
							
							Debug.Log("Here is the Distance"+distance);
							 robot.transform.LookAt(hit2.transform);
							 simpleJS.JoystickMoveAxis = ControlMovementDirection.Horizontal;
							 Camera.main.GetComponent<UnityStandardAssets.Utility.SmoothFollow>().enabled = false;
							 if (CnInputManager.GetAxis("Horizontal") != 0)
								{
									
									anim.SetBool("iswalk",true);
									Debug.Log("heloo ");
								}
                     else
							{
								anim.SetBool("iswalk",false);
							}
							 // Turns about local z at 50 degrees per second at full stick; with a
							 // 0.02 s fixed step, axis 1 gives 1 degree per step.
							 robot.transform.Rotate (0f, 0f, CnInputManager.GetAxis("Horizontal") * Time.deltaTime * 50);
						
						}
						else
						{
							
							crossair.enabled = true;
							Camera.main.GetComponent<UnityStandardAssets.Utility.SmoothFollow>().enabled = true;
							robot.transform.LookAt(null);
						}
					Debug.Log("Here is the enemy");
				}
				else
				{
					// A non-target hit hides the button, but a ray that hits nothing leaves it as
					// it was.
					lockbutton.SetActive(false);
				}
				Debug.DrawRay (transform.position, direction*15, Color.red);
			}
		}
		// Checked on every step whether or not the bullet branch ran.
		if(GPButtonsMang.ismissiled)
		{
			
			Vector3 direction = transform.TransformDirection(Vector3.forward);
			ad.PlayOneShot(MissileSOund);

			Invoke ("waitforanim1", 1.0f);
			// Cleared at once so each press is handled once; the missile itself spawns 1 s later.
			GPButtonsMang.ismissiled = false;
			RaycastHit Missilehit;
			if (Physics.Raycast(transform.position, direction,out Missilehit, 15))
			{
				Debug.Log("Helo enter into the building");
				// Thresholds per level are 1, 3, 5 and 5: a hit raises the count until it equals
				// the threshold, and the next hit schedules the collapse. On level 10, hits one to
				// three give 0→3 and the fourth schedules it. The count is never reset here, so
				// later hits schedule it again.
				if(Missilehit.transform.gameObject.tag == "DestroyBuild")
				{
					Debug.Log("Helo enter into the building");
					if(UHInfiniteLevelSelector.currentlevelvalue+1 == 5)
					{
						
						Debug.Log("Helo enter into the building");
						if(MissileHitcount != 1)
						{
							
							MissileHitcount ++;
							Debug.Log("Missile COunt is" + MissileHitcount);
							
						}
						else
						{

							Debug.Log("Missile Count is Complete");
						
							Invoke ("waitforanim", 1.2f);
						}
							
					}
					if(UHInfiniteLevelSelector.currentlevelvalue+1 == 10)
					{
						
						Debug.Log("Helo enter into the building");
						if(MissileHitcount != 3)
						{
							
							MissileHitcount ++;
							Debug.Log("Missile COunt is" + MissileHitcount);
							
						}
						else
						{

							Debug.Log("Missile Count is Complete");
						
							Invoke ("waitforanim", 1.2f);
						}
						
					}
					if(UHInfiniteLevelSelector.currentlevelvalue+1 == 15)
					{
						
						Debug.Log("Helo enter into the building");
						if(MissileHitcount != 5)
						{
							
							MissileHitcount ++;
							Debug.Log("Missile COunt is" + MissileHitcount);
							
						}
						else
						{

							Debug.Log("Missile Count is Complete");
						
							Invoke ("waitforanim", 1.2f);
						}
							
					}
					if(UHInfiniteLevelSelector.currentlevelvalue+1 == 20)
					{
					
						Debug.Log("Helo enter into the building");
						if(MissileHitcount != 5)
						{
							
							MissileHitcount ++;
							Debug.Log("Missile COunt is" + MissileHitcount);
							
						}
						else
						{

							Debug.Log("Missile Count is Complete");
						
							Invoke ("waitforanim", 1.2f);
						}
							
					}
					
						
				}
				else if(Missilehit.transform.gameObject.tag == "Enemy"||Missilehit.transform.gameObject.tag == "EnemyCar")
            	{
            		// Five damage applications per missile hit, against one per bullet hit.
            		Missilehit.transform.gameObject.GetComponent<EnemyHealthManager>().ApplyEnemyDamage();
					Missilehit.transform.gameObject.GetComponent<EnemyHealthManager>().ApplyEnemyDamage();
					Missilehit.transform.gameObject.GetComponent<EnemyHealthManager>().ApplyEnemyDamage();
					Missilehit.transform.gameObject.GetComponent<EnemyHealthManager>().ApplyEnemyDamage();
					Missilehit.transform.gameObject.GetComponent<EnemyHealthManager>().ApplyEnemyDamage();
					
				}
				
			}
		}
    }
}
