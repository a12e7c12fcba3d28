using UnityEngine;

public class AccelerometerCalibrator : MonoBehaviour {
	static Vector3 FirstInput;
	 public static Vector3 CalliberatedInput;
	static Vector3 initCallibrate;

	// Use this for initialization
	void Start () {
		FirstInput = Vector3.zero;
		FirstInput = Input.acceleration;
	}
	
	// Update is called once per frame
	void Update () {
		// Reading is relative to the last calibration, so holding the device in that pose gives
		// zero.
		CalliberatedInput = Input.acceleration - FirstInput;
	}
	public static void Calliberate()
	{
		FirstInput = Input.acceleration;
	}
}
