/*
 * Turns collisions into a game outcome: a Runway hit sets Game_Manager.isComplete; any other tag
 * sets isFailed, with Water recorded apart from other hits in static flags.
 */
using UnityEngine;

public class collisionDetect : MonoBehaviour {

	public static bool isWaterDetected;
	public static bool environment_collision;

	// Use this for initialization
	void Start () {
		isWaterDetected = false;
		environment_collision = false;
	}

	void OnCollisionEnter(Collision other)
	{
		if(other.gameObject.tag == "Runway")
		{
			Game_Manager.isComplete = true;
			return;
		}
		if(other.gameObject.tag == "Water")
		{
			isWaterDetected = true;
		}
		else
		{
			environment_collision = true;
		}
		Game_Manager.isFailed = true;
	}
}
