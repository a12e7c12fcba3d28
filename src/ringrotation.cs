using UnityEngine;

public class ringrotation : MonoBehaviour {
	

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () 
	{
		transform.Rotate(Vector3.forward*100*Time.deltaTime);
	}


}
