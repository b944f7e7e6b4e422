/*
 * A MonoBehaviour whose Start and Update contain no statements.
 */
using UnityEngine;

public class PlayerLock_Mang : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
}
