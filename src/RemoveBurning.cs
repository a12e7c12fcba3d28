using UnityEngine;

public class RemoveBurning : MonoBehaviour {

	public GameObject RemoveBurnating;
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
			Invoke("lateburn", 5f);
		}
	}

	void lateburn()
	{

		RemoveBurnating.SetActive(false);
	}
}
