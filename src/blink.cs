/*
 * Toggles the sprite renderer every 0.27 seconds while the object is active, making it blink.
 */
using UnityEngine;

public class blink : MonoBehaviour 
{
	SpriteRenderer sp;
	// Use this for initialization
	void Start () 
	{
		sp=gameObject.GetComponent<SpriteRenderer>();
		InvokeRepeating("blinking",.27f,.27f);
	}


	void blinking()
	{
		if(gameObject.activeInHierarchy)
		  sp.enabled=!sp.enabled;
	}
}
