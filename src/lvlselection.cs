using UnityEngine;
using UnityEngine.UI;

public class lvlselection : MonoBehaviour {

	public GameObject container;
	public Sprite[] allsprite;
	public Image[] images;
	int spritenumber = 3;
	int spritenumber1 = 17;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		Debug.Log ("here is" + images [0].GetComponent<RectTransform> ().localPosition.x);
	}

	public void nextbtnpress()
	{
		for (int i = 0; i < images.Length; i++) 
		{			
			// Translate works in the image's own space, and the step depends on this object's
			// local x.
			images[i].transform.Translate (new Vector3 (this.transform.localPosition.x - 115, 0, 0)); 	
			// A slot past -628.0142 wraps to 620 and takes allsprite[spritenumber]. spritenumber
			// rises once per press, starting at 3, and wraps past the last sprite.
			if (images [i].GetComponent<RectTransform> ().localPosition.x <= -628.0142) 
			{
				images[i].GetComponent<RectTransform>().localPosition=new Vector3(620,0,0);
				images[i].sprite=allsprite[spritenumber];
				if(images[i].GetComponent<RectTransform>().localPosition.x==0){
					images [i-1].GetComponent<RectTransform> ().localRotation = Quaternion.Euler (0, 16, 0);
					images [i+1].GetComponent<RectTransform> ().localRotation = Quaternion.Euler (0, -16, 0);
				}
			}
		}
		spritenumber = (spritenumber + 1) % allsprite.Length;
	}

	public void backbtnpress()
	{
		for (int i = 0; i < images.Length; i++) 
		{			
			images[i].transform.Translate (new Vector3 (this.transform.localPosition.x +10.5f, 0, 0)); 	
			// A slot past 933.6942 wraps to -607 and takes allsprite[spritenumber1], which counts
			// down from 17 and wraps below 0.
			if (images [i].GetComponent<RectTransform> ().localPosition.x >= 933.6942) 
			{
				images[i].GetComponent<RectTransform>().localPosition=new Vector3(-607,0,0);
				images[i].sprite=allsprite[spritenumber1];

			}

		}
		spritenumber1 = (spritenumber1 + allsprite.Length - 1) % allsprite.Length;
	}
}
