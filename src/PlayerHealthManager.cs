/*
 * Tracks one form's health. Each ApplyDamage call removes a fixed share and shrinks powerfillbar,
 * and a hit that arrives at zero or below plays the death sound and calls Game_Manager.TaskFailed.
 * Raycastscrpt and Raycastscrpt1 call ApplyDamage, and the Game_Manager ad listener restores
 * health to 100.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerHealthManager : MonoBehaviour {

	public int Totalhits;
	public float Damange;
	public Animator Anim;
	public static bool isgameover=false;
	public Game_Manager G_m;
	public Image powerfillbar;
	public float barfillamount;

	[Range(0f, 100f)]
	public float Totalhealth = 100f;
	public GameObject[] robotpowerbarbgimg;
	public AudioSource ad;
	public AudioClip Deathsound;

	void Start () {
		// Example: 100 health over 5 hits gives 20 damage and 0.2 of the bar per hit, and the
		// sixth hit, arriving at 0, triggers death.
		Damange = Totalhealth/ Totalhits;
		barfillamount = Damange / 100f;
		G_m.enableHealthBar (PlayerPrefs.GetInt ("Robot") - 1);
	}
	
	void Update () {
	
	}
	public void ApplyDamage(GameObject activeplayer)
	{
		if (Totalhealth > 0f) {
			
			Totalhealth = Totalhealth - Damange;
			powerfillbar.fillAmount -= barfillamount;
			Anim.SetBool ("IsHit", true);
			Invoke ("Waited", 0.2f);
				
			} else {
			PlayerDeath(activeplayer);
			}
	}

	public void PlayerDeath(GameObject activeplayer)
	{	
		ad.PlayOneShot (Deathsound);
		// Only the Robot tag plays the death animation; both tags fail the task.
		if (activeplayer.tag=="Robot") {
			Anim.SetBool ("IsDeath", true);
			G_m.TaskFailed ();
		}else if(activeplayer.tag=="Car")
		{
			Debug.Log ("player (Car) is death");
			G_m.TaskFailed();
		}
	}

	public void Waited()
	{
		Anim.SetBool ("IsHit", false);
	}
}
