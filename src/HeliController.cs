/*
 * Sets islanded_Success at start, and fuel_end_force sets Game_Manager.isFailed.
 */
using UnityEngine;

public class HeliController : MonoBehaviour {

	public static bool islanded_Success;

	// Use this for initialization
	void Start () {
		islanded_Success = true;
	}

	void fuel_end_force ()
	{
		Game_Manager.isFailed = true;
	}
}
