using UnityEngine;

public class Rotate_propeller_new : MonoBehaviour {
	public float speed_Rot;
	public bool x;
	public bool y;
	public bool z;
	// Use this for initialization
	void Start ()
	{
		PlayerPrefs.SetInt("Failed",0);
	}
	
	// Update is called once per frame
	void Update ()
	{ 
		if(PlayerPrefs.GetInt("Failed")==0)//stops propeller rotation if at level end screen
			{
			if(x==true){
				transform.Rotate(speed_Rot,0,0); 
			}
			else if(y==true){
				transform.Rotate(0,speed_Rot,0); 
			}
			else if(z==true){
				transform.Rotate(0,0,speed_Rot);
			}
		}
	
	}
}
