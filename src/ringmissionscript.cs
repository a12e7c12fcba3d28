using UnityEngine;

public class ringmissionscript : MonoBehaviour {
  
	public GameObject panel1; 
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}   

	void OnTriggerExit(Collider other)
	{
		if(other.gameObject.tag =="Player")
		{
			panel1.SetActive(false);
		}
	}
}
