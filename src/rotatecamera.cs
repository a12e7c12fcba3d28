using UnityEngine;

public class rotatecamera : MonoBehaviour {

	public GameObject Camera1;
	public GameObject CameraMain;
	private Quaternion MainRotation;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		MainRotation = CameraMain.transform.rotation;
		Camera1.transform.rotation=MainRotation;
	}
}
