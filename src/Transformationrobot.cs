using UnityEngine;

public class Transformationrobot : MonoBehaviour {
	public EnemyTranformation emt;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Both Robot- and Car-tagged colliders trigger it, once per entry, every time.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if(other.tag=="Robot" || other.tag=="Car")
		{
			emt.transformrobot_tocar();
		}
	}
}
