/*
 * Turns touch swipes into camera turns, played as named clips on the Animation of camera_obj.
 * Update records where a touch began and last moved, and on release a change of more than 80
 * pixels calls call_left, call_up or call_right. Each call_ method first plays any turn already
 * shown in reverse, then plays its own, and uses delayed Invoke calls to reopen the direction
 * flags once the clips are done.
 */
using UnityEngine;

public class rotate_cam : MonoBehaviour 
{

	public float speed = 2f;
	/// <summary>
	/// Each flag allows a swipe in its direction. While a clip runs all four are false, which
	/// blocks every swipe. At rest, the one false flag marks the turn the camera currently shows,
	/// and a swipe that way is ignored.
	/// </summary>
	bool left = true;
	bool right = true;
	bool up = true;
	bool down = true;
	public GameObject camera_obj;
	Vector3 camera_rot;
	private Animation anim;
	public GameObject target;


	/// <summary>
	/// Start and latest position of a touch, shared by all touches, so with several fingers the
	/// last touch to begin or move sets them.
	/// </summary>
	Vector2 posF;
	Vector2 posL;
	
	void Start () 
	{
		anim = camera_obj.GetComponent<Animation>();
	}
	
	void Update () 
	{
		foreach (Touch t in Input.touches)
		{  
			if(t.phase == TouchPhase.Began)
			{
				posF = t.position;
				posL = t.position;
				
			}
			
			if(t.phase == TouchPhase.Moved)
			{
				posL = t.position;
				
			}
			
			if(t.phase == TouchPhase.Ended)
			{
				// Example: a touch from x=300 to x=180 gives 120 > 80, so the camera turns left.
				// The tests run in order, so a diagonal swipe that passes both the left and the up
				// test goes left.
				if(posF.x-posL.x>80)
				{
					call_left();
				}
				else if(posF.y-posL.y<-80)
				{
					call_up();
				}
				else if(posF.x-posL.x<-80)
				{
					call_right();
				}
				else if(posF.y-posL.y>80)
				{
				}
			}
		}
	}

	void set_false()
	{
		left = false;
		right = false;
		up = false;	
		down = false;
	}

	void set_true_other_l()
	{
		left = false;
		right = true;
		up = true;
		down = true;
	}

	void set_true_other_u()
	{
		left = true;
		right = true;
		up = false;
		down = true;
	}

	void set_true_other_d()
	{
		left = true;
		right = true;
		up = true;
		down = false;
	}

	void set_true_other_r()
	{
		left = true;
		right = false;
		up = true;
		down = true;
	}

	void left_anim()
	{
		set_false();	
		anim.Play("camera_rot_left");
	}
	
	void up_anim()
	{
		set_false();	
		anim.Play("camera_rot_up");
	}

	void right_anim()
	{
		set_false();	
		anim.Play("camera_rot_right");
	}

	void down_anim()
	{
		set_false();	
		anim.Play("camera_rot_down");
	}

	/// <summary>
	/// Sets the forward speed back to 1 for the flagged clips only. A clip just started in reverse
	/// is left out, so it keeps playing backwards.
	/// </summary>
	void resetAll_anim(bool l, bool r, bool u, bool d)
	{
		if(l == true)
		anim["camera_rot_left"].speed =1f;
		if(r == true)
		anim["camera_rot_right"].speed = 1f;
		if(u == true)
		anim["camera_rot_up"].speed = 1f;
		if(d == true)
		anim["camera_rot_down"].speed = 1f;		
	}
	
	/// <summary>
	/// Plays the clip backwards from its last frame, undoing that turn.
	/// </summary>
	void reverse_left()
	{
		anim["camera_rot_left"].speed=-1f; 
		anim["camera_rot_left"].time=anim["camera_rot_left"].length; 
		anim.Play ("camera_rot_left");
	}

	void reverse_right()
	{
		anim["camera_rot_right"].speed =-1f;
		anim["camera_rot_right"].time=anim["camera_rot_right"].length; 
		anim.Play ("camera_rot_right");
	}

	void reverse_down()
	{
		anim["camera_rot_down"].speed = -1f;
		anim["camera_rot_down"].time=anim["camera_rot_down"].length; 
		anim.Play ("camera_rot_down");
	}
	
	void reverse_up()
	{
		anim["camera_rot_up"].speed = -1f;
		anim["camera_rot_up"].time=anim["camera_rot_up"].length; 
		anim.Play ("camera_rot_up");
	}
	
	/// <summary>
	/// If another turn is showing, it is first run in reverse; this turn starts 2.5 s later, and
	/// the flags reopen at 5.1 s, after both clips. From rest, the turn plays at once and the flags
	/// reopen after 2.51 s.
	/// </summary>
	void call_left()
	{
		if(left)
		{ 
			if(up == false)
			{
				reverse_up();
				set_false();
				resetAll_anim(true,false,false,false);
				Invoke("left_anim",2.5f);
				Invoke("set_true_other_l",5.1f);
			}
			else if(right == false)
			{
				reverse_right();
				set_false();
				resetAll_anim(true,false,false,false);
				Invoke("left_anim",2.5f);
				Invoke("set_true_other_l",5.1f);
			}
			else if(down == false)
			{
				reverse_down();
				set_false();
				resetAll_anim(true,false,false,false);
				Invoke("left_anim",2.5f);
				Invoke("set_true_other_l",5.1f);
			}
			else
			{
				// Passing true for all four clears any -1 speed that an earlier reverse left on a
				// clip.
				resetAll_anim(true,true,true,true);
				set_false();
				anim.Play ("camera_rot_left");		
				Invoke("set_true_other_l",2.51f);
			}
			
			
		}
	}
	
	void call_right()
	{
		if(right)
		{	
			if(left == false)
			{
				reverse_left();
				set_false();
				resetAll_anim(false,true,false,false);
				Invoke("right_anim",2.5f);
				Invoke("set_true_other_r",5.1f);
			}
			else if(up == false)
			{
				reverse_up();
				set_false();
				resetAll_anim(false,true,false,false);
				Invoke("right_anim",2.5f);
				Invoke("set_true_other_r",5.1f);
			}
			else if(down == false)
			{
				reverse_down();
				set_false();
				resetAll_anim(false,true,false,false);
				Invoke("right_anim",2.5f);
				Invoke("set_true_other_r",5.1f);
			}
			else
			{
				resetAll_anim(true,true,true,true);
				set_false();
				Invoke("set_true_other_r",2.51f);
				anim.Play ("camera_rot_right");
			}
		}
	}

	void call_up()
	{
		if(up == true)
		{
			if(left == false)
			{
				reverse_left();
				set_false();
				resetAll_anim(false,false,true,false);
				Invoke("up_anim",2.5f);
				Invoke("set_true_other_u",5.1f);
			}
			else if(right == false)
			{
				reverse_right();
				set_false();
				resetAll_anim(false,false,true,false);
				Invoke("up_anim",2.5f);
				Invoke("set_true_other_u",5.1f);
			}
			else if(down == false)
			{
				reverse_down();
				set_false();
				resetAll_anim(false,false,true,false);
				Invoke("up_anim",2.5f);
				Invoke("set_true_other_u",5.1f);
			}
			else
			{
				resetAll_anim(true,true,true,true);
				set_false();
				Invoke("set_true_other_u",2.51f);
				anim.Play ("camera_rot_up");
			}
		}
	}

	void call_down()
	{
		if(down == true)
		{
			if(left == false)
			{
				reverse_left();
				set_false();
				resetAll_anim(false,false,false,true);
				Invoke("down_anim",2.5f);
				Invoke("set_true_other_d",5.1f);
			}
			else if(up == false)
			{
				reverse_up();
				set_false();
				resetAll_anim(false,false,false,true);
				Invoke("down_anim",2.5f);
				Invoke("set_true_other_d",5.1f);
			}
			else if(right == false)
			{
				reverse_right();
				set_false();
				resetAll_anim(false,false,false,true);
				Invoke("down_anim",2.5f);
				Invoke("set_true_other_d",5.1f);
			}
			else
			{
				resetAll_anim(true,true,true,true);
				set_false();
				Invoke("set_true_other_d",2.51f);
				anim.Play ("camera_rot_down");
			}
		}
	}	
}
