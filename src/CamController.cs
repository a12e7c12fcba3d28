/*
 * Eases the local rotation each frame toward angles scaled from steering input (calibrated
 * accelerometer on Android, keyboard axes elsewhere), restoring the starting angles at or below
 * height 20.
 */
using UnityEngine;

public class CamController : MonoBehaviour {

	Vector3 rot;
	Vector3 startPos;

	Vector3 input;

	void Start()
	{
		startPos =rot= transform.localEulerAngles;
	}

	void Update()
	{
		input = (Application.platform == RuntimePlatform.Android)? AccelerometerCalibrator.CalliberatedInput: new Vector3(Input.GetAxis("Horizontal"),Input.GetAxis("Vertical"),0f);
		if(transform.position.y>20f)
		{
			// Full input of 1 targets 45° pitch, 70° yaw and 50° roll.
			rot.x = Mathf.LerpAngle(rot.x, input.y*45f, Time.deltaTime*1.75f);
			rot.y = Mathf.LerpAngle(rot.y, input.x*70f, Time.deltaTime*1.5f);
			rot.z = Mathf.LerpAngle(rot.z, input.x*50f, Time.deltaTime*1.5f);
			transform.localEulerAngles = rot;
		}
		else{
			transform.localEulerAngles = startPos;
		}

	}

}
