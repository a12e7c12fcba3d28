/*
 * Shows the slider object, then loads the scene at the given build index.
 */
using UnityEngine;

public class sliderMgr : MonoBehaviour {

	public GameObject slider;

	public void enableSlider(int level)
	{
		slider.SetActive(true);
		Application.LoadLevel(level);
	}
}
