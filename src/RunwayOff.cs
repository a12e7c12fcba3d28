using UnityEngine;

public class RunwayOff : MonoBehaviour {

	public GameObject raunway1;
	// Use this for initialization
	void Start () {
	
		}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other)
	{ 
		print ("enabled");
		if(other.gameObject.tag == "Player")
		{ 
			raunway1.GetComponent<BoxCollider>().enabled=true;
		}
	}
}
