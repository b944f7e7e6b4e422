/*
 * Checks at level start whether the current robot should be told to upgrade, and if so opens the
 * instruction dialog and freezes time. Level numbers here are currentlevelvalue + 1, counted from
 * 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class Objective_Manager : MonoBehaviour {
	public Text  Objectivetext;
	public string[] InstructionText;
	public GameObject  InstructionDialog;
	public GameObject ObjectiveDialog;
	// Use this for initialization
	void Start () {
		if (PlayerPrefs.GetInt ("Robot") == 1) {
			// Example: currentlevelvalue 4 counts as level 5 and triggers the prompt for robot 1.
			// Robots other than 1 to 3 never trigger it.
			if (UHInfiniteLevelSelector.currentlevelvalue + 1 == 5 || UHInfiniteLevelSelector.currentlevelvalue + 1 == 10 || UHInfiniteLevelSelector.currentlevelvalue + 1 == 15) {
				InstructionDialog.SetActive(true);
				Objectivetext.text = InstructionText [0];
				// The game stays frozen until okbtnclicked or Upgratebtnclicked restores
				// timeScale.
				Time.timeScale = 0;
			}
		} 
		else if (PlayerPrefs.GetInt ("Robot") == 2) 
		{
			if (UHInfiniteLevelSelector.currentlevelvalue + 1 == 10 || UHInfiniteLevelSelector.currentlevelvalue + 1 == 15) {
				InstructionDialog.SetActive(true);
				Objectivetext.text = InstructionText [1];
				Time.timeScale = 0;
			} 
		} 
		else if (PlayerPrefs.GetInt ("Robot") == 3) {
			if (UHInfiniteLevelSelector.currentlevelvalue + 1 == 15 ) {
				InstructionDialog.SetActive(true);
				Objectivetext.text = InstructionText [2];
				Time.timeScale = 0;
			}
		} 
	}

	// Update is called once per frame
	void Update () {

	}
	public void Upgratebtnclicked()
	{
		// Time must be restored before the load, because timeScale is not reset by loading a
		// scene.
		Time.timeScale = 1;
		Application.LoadLevel(1);

	}
	public void okbtnclicked()
	{
		ObjectiveDialog.SetActive(false);
		Time.timeScale = 1;


	}
}
