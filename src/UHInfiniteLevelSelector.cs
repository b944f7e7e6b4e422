/*
 * Runs a level-selection carousel whose unlocked progress is kept in PlayerPrefs under
 * "reached_level". Start restores audio switches and fills the image slots around the reached
 * level. A move call sets a direction in mul. Update then slides every slot until one crosses the
 * edge, recycles it to the far side with the next level's sprite, rotates the slot list and snaps
 * all positions back. Nextbutton stores the chosen index in currentlevelvalue for the game scene
 * and loads it only when that level is unlocked.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class PersistentData

{

	/// <summary>
	/// PlayerPrefs.GetInt returns 0 for a missing key, so with no save the reached index is 0 and
	/// "1" is displayed.
	/// </summary>
	public static int reachedLevel{



		set{ 



			PlayerPrefs.SetInt ("reached_level", value);



		}get{



			return PlayerPrefs.GetInt ("reached_level");



		}



	}



}


public class UHInfiniteLevelSelector : MonoBehaviour {

	public Sprite[] imageSprites;
	public Sprite[] lockedImageSprites;
	public List<GameObject> imageObjects;

	/// <summary>
	/// Zero-based index of the centred level; the label shows it plus one.
	/// </summary>
	private int currentIndex;
	/// <summary>
	/// Scroll direction while a slide is running: 0 idle, +1 or -1. While it is non-zero, move
	/// ignores presses.
	/// </summary>
	private int mul=0;
	public Text levelnumber;
	public AudioSource ad;
	public AudioClip btnclicked;
	public float speed = 3;
	public float imageWidth = 100;
	public float spacing = 10;
	public static int level=1;
	public static int currentlevelvalue;
	public GameObject musicAudioSource;
	public GameObject soundAudioSource;
	public List<GameObject> tempList;

	// Use this for initialization
	void Start () {
		level = PersistentData.reachedLevel;
		currentIndex = PersistentData.reachedLevel;
		levelnumber.text = (currentIndex+1).ToString ();

		// 0 enables and 1 disables the source; any other stored value leaves it as set in the
		// scene.
		if (PlayerPrefs.GetInt ("Music") == 0) {
			musicAudioSource.GetComponent<AudioSource> ().enabled = true;
		} else if (PlayerPrefs.GetInt ("Music") == 1) {
			musicAudioSource.GetComponent<AudioSource> ().enabled = false;
		}

		if (PlayerPrefs.GetInt ("Sound") == 0) {
			soundAudioSource.GetComponent<AudioSource> ().enabled = true;
		} else if (PlayerPrefs.GetInt ("Sound") == 1) {
			soundAudioSource.GetComponent<AudioSource> ().enabled = false;
		}


		// Slot i is paired with the level index at position i and is locked when that index is
		// beyond reachedLevel; the refill below may overwrite these sprites.
		int[] specialImageIndexes = new int[]{18,19,0,1,2};

		for(int i=0 ; i < specialImageIndexes.Length ; i++){
			if(PersistentData.reachedLevel < specialImageIndexes[i]){
				//locked
				imageObjects[i].GetComponent<Image>().sprite = lockedImageSprites[specialImageIndexes[i]];
			}
		}

		// The slots are refilled from two levels before the reached one. For example, level 5
		// fills levels 3 to 7, and 6 and 7 get locked sprites. Past the last sprite, filling wraps
		// to 0, and before the first one to the last.
		int imageObjectIndex = actualIndexForValue(level-2);



		if(imageObjectIndex >=0 && imageObjectIndex < lockedImageSprites.Length){

			for(int i=0; i <imageObjects.Count;i++){

				if(imageObjectIndex <= level){

					imageObjects[i].GetComponent<Image>().sprite = imageSprites[imageObjectIndex];

				}else{
					imageObjects[i].GetComponent<Image>().sprite = lockedImageSprites[imageObjectIndex];

				}

				imageObjectIndex = imageObjectIndex +1;
				if(imageObjectIndex >= lockedImageSprites.Length ){
					imageObjectIndex = 0;
				}

			}



		}





	}

	// Update is called once per frame
	void Update () {
		if(mul != 0){

			for(int i=0; i< imageObjects.Count;i++){

				// x is cut to an int before moving speed units against mul, and the y rotation is
				// x/4 degrees, so x = -110 tilts the slot -27.5°.
				imageObjects[i].transform.localPosition = new Vector3((int)imageObjects[i].transform.localPosition.x + speed * (-1 * mul),imageObjects[i].transform.localPosition.y,0);
				imageObjects[i].transform.localRotation = Quaternion.Euler(0f,imageObjects[i].transform.localPosition.x/4,0f);

				// With the defaults the edge is -330. The slot jumps to 600 and shows
				// currentIndex+2, which move has already advanced.
				if(imageObjects[i].transform.localPosition.x <= -1*((imageWidth + spacing)*3)){
					imageObjects[i].transform.localPosition = new Vector3(600,imageObjects[i].transform.localPosition.y,0);

					if(PersistentData.reachedLevel >= actualIndexForValue(currentIndex + 2)){


						imageObjects[i].GetComponent<Image>().sprite = imageSprites[actualIndexForValue(currentIndex + 2)];
					}else{
						imageObjects[i].GetComponent<Image>().sprite = lockedImageSprites[actualIndexForValue(currentIndex + 2)];
					}

					// Reordering the list and snapping positions ends the slide after one
					// crossing; the break is needed because the list order has just changed.
					resetImageObjects(mul);
					resetImageObjectPositions(mul);
					mul = 0;
					break;
				}else if(imageObjects[i].transform.localPosition.x >= (imageWidth + spacing)*3){
					imageObjects[i].transform.localPosition = new Vector3(-600,imageObjects[i].transform.localPosition.y,0);
					print("CI: "+ actualIndexForValue(currentIndex - 2) );
					if(PersistentData.reachedLevel >= actualIndexForValue(currentIndex - 2)){

						imageObjects[i].GetComponent<Image>().sprite = imageSprites[actualIndexForValue(currentIndex - 2)];
					}else{
						imageObjects[i].GetComponent<Image>().sprite = lockedImageSprites[actualIndexForValue(currentIndex - 2)];
					}

					resetImageObjects(mul);
					resetImageObjectPositions(mul);
					mul = 0;
					break;
				}

			}
		}
	}

	public void move(int multiplier){
		ad.PlayOneShot (btnclicked);

		if(mul != 0){
			return;
		}
		currentIndex = currentIndex + multiplier;
		currentIndex = actualIndexForValue(currentIndex);
		levelnumber.text = (currentIndex+1).ToString ();
		mul = multiplier;
		// level wraps through 1 to 20 on its own track, apart from currentIndex: forward from 20
		// gives 1, back from 1 gives 20.
		if (mul == 1) {
			if (level < 20) {
				level++;
			} else {
				level = 1;
			}
		} else if (mul == -1) {
			if(level == 1) {
				level = 21;
			}
			level--;

		}
	}

	/// <summary>
	/// Wraps only once, so input must lie within one length of the range; with 20 sprites, -2 gives
	/// 18 and 21 gives 1.
	/// </summary>
	private int actualIndexForValue(int index){
		if(index < 0 ){
			return imageSprites.Length + index;
		}else if(index >= imageSprites.Length ){
			return index - imageSprites.Length;
		}
		return index;
	}

	/// <summary>
	/// A positive direction moves the first slot to the end; a negative one copies the list into
	/// tempList and moves the last slot to the front.
	/// </summary>
	void resetImageObjects(int direction){
		if(direction > 0){
			GameObject tempGO = imageObjects[0];
			imageObjects.RemoveAt(0);
			imageObjects.Add(tempGO);
		}else if(direction < 0){
			tempList.Clear();
			for(int i=0; i < imageObjects.Count;i++){
				tempList.Add(imageObjects[i]);
			}
			GameObject tempGO = imageObjects[imageObjects.Count - 1];
			imageObjects.Clear();
			imageObjects.Add(tempGO);

			for(int i=0;i < tempList.Count - 1;i++){
				imageObjects.Add(tempList[i]);
			}
		}else{
			print("Wrong direction");
		}
	}

	public void resetImageObjectPositions(int direction){
		int startingPosition = -2 * ((int)imageWidth + (int)spacing);
		for(int i=0; i < imageObjects.Count;i++){

			// Each slot sits at x = (imageWidth+spacing)·(i-2), truncated to int, so the middle slot
			// is at 0. The defaults give -220, -110, 0 and so on.
			int newPositionX = startingPosition + ((int)imageWidth + (int)spacing) * i;
			imageObjects[i].transform.localPosition = new Vector3(newPositionX,imageObjects[i].transform.localPosition.y,imageObjects[i].transform.localPosition.z);
		}

	}
	// back to main menu button

	public void backbtnclicked ()
	{
		ad.PlayOneShot (btnclicked);
		// Loads the scene at build index 1.
		Application.LoadLevel (1);
	}
	// play game button of level selection

	public void Nextbutton()
	{

		ad.PlayOneShot (btnclicked);

		// Locked levels only log. Otherwise the index is handed over through the static field,
		// which RobotCarManager reads, before build scene 3 loads.
		if (PersistentData.reachedLevel >= currentIndex) {

			UHInfiniteLevelSelector.currentlevelvalue = currentIndex;

			Application.LoadLevel (3);

		} else {

			Debug.Log ("Level is Locked");

		}
	}
}
