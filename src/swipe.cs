/*
 * Moves the gear texture according to swipe direction. OnMouseDown and OnMouseUp on this object's
 * collider store the press and release points, and Update compares them every frame against
 * 80-pixel thresholds. Because the points persist, the last swipe is reapplied each frame; isup
 * blocks horizontal moves and isright blocks vertical ones.
 */
using UnityEngine;

public class swipe : MonoBehaviour {

	Vector2 pos1,pos2; // pos1 is first position touch/click and pos2 is second position touch/click
	public GUITexture gear;
	bool isclicked;
	bool isright;
	bool isup;
	bool isdown;

	void Awake () {

		gear.pixelInset=new Rect(0f, -gear.pixelInset.height + 0.1f,Screen.width/10, Screen.width/10);

	}

	void Update(){
	  // for swipe left
	  if(pos1.x - pos2.x > 80f && !isup)
	  { 
					print("left swipe");
				gear.pixelInset=new Rect(-gear.pixelInset.height/18, -gear.pixelInset.height/1.5f,Screen.width/10, Screen.width/10);
				isright=false;
		}

		// for swipe right
		if(pos1.x - pos2.x < -80 && !isup)
		{ 
			print("right");
			gear.pixelInset=new Rect(gear.pixelInset.height/1, -gear.pixelInset.height/1.5f,Screen.width/10, Screen.width/10);
			isright=true;
		}

		// for swipe down
		if(pos1.y - pos2.y > 80 && !isright)
		{ 
			print("down swipe");
			gear.pixelInset=new Rect(0f, -gear.pixelInset.height/1.5f,Screen.width/10, Screen.width/10);
			isdown=true;
			isup=false;
		}

		// for swipe up
		if(pos1.y - pos2.y < -80 && !isright)
		{ 
			print("up");
			gear.pixelInset=new Rect(0f, gear.pixelInset.height/1f,Screen.width/10, Screen.width/10);
			isup=true;
			isdown=false;
		}
		print(" isdown "+isdown+" isup "+isup+" isright "+isright);
	 }
	
	void  OnMouseDown (){
		isclicked=true;
		pos1 = Input.mousePosition;
		// Setting both points equal keeps their difference at zero until release, so a fresh press
		// cancels the previous swipe.
		pos2 = Input.mousePosition;
	}
	void  OnMouseUp (){
		isclicked=false;
		pos2 = Input.mousePosition;
	}
}
