/*
 * A MonoBehaviour whose Start and Update contain no statements.
 */
using UnityEngine;

public class PetalRotation : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
}
