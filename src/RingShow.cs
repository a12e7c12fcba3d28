/*
 * Counts trigger entries in a static counter shared by every instance; for the player it also
 * raises the game manager's count, shows ring1 while the count is under the current level's limit,
 * and asks an arrow-tagged object to update its target.
 */
using UnityEngine;

public class RingShow : MonoBehaviour {

	public GameObject ring1;

	public static int count = 0;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
   
	void OnTriggerEnter(Collider other)
	{
		// Incremented before the tag check, so entries by non-player colliders also advance the
		// count.
		count++;

		print ("RingsCollected" + count);

		if(other.gameObject.tag =="Player")
		{ 
			Game_Manager.sprite_obj_count++;
			if(Application.loadedLevelName == "Level1" || Application.loadedLevelName == "Level2" )
			{
				// With count starting at 0, the tenth entry makes count 10 and ring1 is no longer
				// shown.
				if(count<10)
				{
					ring1.SetActive(true);
				}
			}
			else if(Application.loadedLevelName == "Level3")
			{
				if(count<8)
				{
					ring1.SetActive(true);
				}
			}
			else if(Application.loadedLevelName == "Level4")
			{
				if(count<21)
				{
					ring1.SetActive(true);
				}
			}
			else if(Application.loadedLevelName == "Level5")
			{
				if(count<12)
				{
					ring1.SetActive(true);
				}
			}
			else if(Application.loadedLevelName == "level6")
			{   
				if(count<9)
				{
					ring1.SetActive(true);
				}
			}


		if(GameObject.FindGameObjectWithTag("arrow"))
			{
				GameObject.FindGameObjectWithTag("arrow").GetComponent<ArrowLookAt>().updateTarget();

			}

		}
		else
	    {
		
		}
	}



}
