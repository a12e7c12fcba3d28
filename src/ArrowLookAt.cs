using UnityEngine;

public class ArrowLookAt : MonoBehaviour {

	public GameObject[] rings;
	int target;

	// Update is called once per frame
	void Update () {
		if(target < rings.Length)
		{
			transform.LookAt(rings[target].transform);
		}
	}

	public void updateTarget()
	{
		target++;
	}
}
