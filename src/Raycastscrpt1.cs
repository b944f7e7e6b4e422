/*
 * Runs the same forward 13-unit hit-scan as Raycastscrpt, but every 1 s after 0.2 s and without
 * the animation or child toggling. Its static fields are separate from those of Raycastscrpt.
 */
using UnityEngine;

public class Raycastscrpt1 : MonoBehaviour {

	public static bool israycasthit=false;
	bool isFire = false;
	public static GameObject ActivePlayer;
	public GameObject Spark;

	void Start () {
		Spark.SetActive (false);
		InvokeRepeating ("raycast", 0.2f, 1f);
	}
	
	void Update () {
		
		if (isFire == true) {

			isFire = false;
			Vector3 fwd = transform.TransformDirection(Vector3.forward);
			RaycastHit hit;
			// Spark turns on in raycast() and off here in the next Update, so it flashes for about
			// one frame per shot.
			Spark.SetActive (false);
			if (Physics.Raycast(transform.position, fwd,out hit, 13) )
			{
				Debug.Log ("There is something in front of the object!"+hit.transform.gameObject.name);
				if (hit.transform.gameObject.tag == "Robot" || hit.transform.gameObject.tag=="Car") {
					israycasthit = true;
					ActivePlayer = hit.transform.gameObject;
					hit.transform.gameObject.GetComponent<PlayerHealthManager> ().ApplyDamage (ActivePlayer);
				}
				Debug.DrawRay (transform.position, fwd * 13, Color.red);
			}
		}
	}

	public void raycast()
	{
		isFire = true;
		Spark.SetActive (true);
	}

}
