using UnityEngine;

public class moveit : MonoBehaviour {
	private CharacterController cc;
	// Use this for initialization
	void Start () {
		cc=base.gameObject.GetComponent<CharacterController>();
	}
	
	// Update is called once per frame
	void Update () {
		// A fixed 0.5 units per frame, not scaled by deltaTime, so the fall speed follows the
		// frame rate.
		cc.Move(new Vector3(0,-.5f,0));
	}
}
