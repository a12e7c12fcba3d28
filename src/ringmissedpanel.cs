using UnityEngine;

public class ringmissedpanel : MonoBehaviour {

	public GameObject ringmisseddialouge;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag =="Player")
		{
			ringmisseddialouge.SetActive(true);
		}
	}
}
