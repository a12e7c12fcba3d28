using UnityEngine;

public class rotate_me : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// This turns a fixed 5 degrees per frame about Z, so the speed follows the frame rate.
		transform.Rotate(0,0,-5);
	}
}
