/*
 * Fires a periodic forward hit-scan. raycast() runs every 2 s after a 0.2 s delay and only raises
 * isFire, and the next Update then casts up to 13 units ahead. A hit on a Robot- or Car-tagged
 * object shows the parent's last two children, damages the object through its PlayerHealthManager
 * and sets IsMissiled1 for 0.5 s. israycasthit and ActivePlayer are static and shared by every
 * instance.
 */
using UnityEngine;

public class Raycastscrpt : MonoBehaviour {

	public Animator anim;
	public static bool israycasthit=false;
	bool isFire = false;
	public static GameObject ActivePlayer;

	void Start () {
		// The parent's last two children are hidden here, shown on a hit and hidden again in
		// waitedforanim; with 5 children these are indices 4 and 3.
		transform.parent.GetChild (transform.parent.childCount - 1).gameObject.SetActive (false);
		transform.parent.GetChild (transform.parent.childCount - 2).gameObject.SetActive (false);
		InvokeRepeating ("raycast", 0.2f, 2f);
	}
	
	void Update () {
	
		if (isFire == true) {

			isFire = false;
			Vector3 fwd = transform.TransformDirection(Vector3.forward);
			RaycastHit hit;
			if (Physics.Raycast(transform.position, fwd,out hit, 13) )
			{

				Debug.Log ("There is something in front of the object!"+hit.transform.gameObject.name);
				if (hit.transform.gameObject.tag == "Robot" || hit.transform.gameObject.tag=="Car") {
					israycasthit = true;
					transform.parent.GetChild (transform.parent.childCount - 1).gameObject.SetActive (true);
					transform.parent.GetChild (transform.parent.childCount - 2).gameObject.SetActive (true);
					ActivePlayer = hit.transform.gameObject;
					// The hit object needs a PlayerHealthManager; without one, GetComponent
					// returns null and this call throws.
					hit.transform.gameObject.GetComponent<PlayerHealthManager> ().ApplyDamage (ActivePlayer);
					anim.SetBool ("IsMissiled1", true);
					Invoke ("waitedforanim", 0.5f);
				}
				Debug.DrawRay (transform.position, fwd * 13, Color.red);
			}
		}
	}

	public void raycast()
	{
		isFire = true;
	}

	public void waitedforanim()
	{
		anim.SetBool ("IsMissiled1", false);
		transform.parent.GetChild (transform.parent.childCount - 1).gameObject.SetActive (false);
		transform.parent.GetChild (transform.parent.childCount - 2).gameObject.SetActive (false);
	}
}
