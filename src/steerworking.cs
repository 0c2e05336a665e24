using UnityEngine;

/// <summary>
/// Touch steering wheel. Dragging a finger around the centre turns it, and letting go spins it back
/// to zero at wheelFreeSpeed degrees per second.
/// </summary>
public class steerworking : MonoBehaviour {
	
	//Wheel texture
	public Texture2D wheelTexture;
	
	public float wheelSize = 128;
	public static float wheelAngle;
	
	//Maximum angle the wheel turns
	float maximumAngle = 400;
	
	//Pivot position differ from the center axis of the wheel
	public Vector2 deltaPivot = Vector2.zero;
	
	//The free rotating speed
	float wheelFreeSpeed = 220;
	
	//Whether the wheel is being held
	bool wheelBeingHeld = false;
	
	//Boundary and center of the wheel
	Rect wheelPosition;
	Vector2 wheelCenter;
	float wheelTempAngle;
	
	//Touch position
	Vector2 touchPosition;
	int touchId = -1;			//Hold (initialize) the touch ID
	
	//Initialize
	void  Start () {
		
		//Initialize variables
		wheelBeingHeld = false;
		// The wheel is square, both sides being a quarter-plus of the screen width. The rect uses
		// GUI coordinates with y counted down from the top.
		wheelPosition = new Rect(Screen.width/19, Screen.height/1.7f, Screen.width/4.5f, Screen.width/4.5f);
		// The centre is flipped into touch coordinates, with y counted up from the bottom, so it
		// can be compared with touch.position.
		wheelCenter = new Vector2(wheelPosition.x + wheelPosition.width * 0.5f, Screen.height - wheelPosition.y - wheelPosition.height * 0.5f);
		wheelAngle = 0;
	}
	
	public float GetAngle()
	{
		return wheelAngle;
	}
	
	//Update
	void  Update () {
		
		//Enabling multi-touch
		Input.multiTouchEnabled = true;
		
		//Looking for touch
		if (wheelBeingHeld)	//If the wheel is being held
		{
			//Get all touches
			foreach (Touch touch in Input.touches)
			{
				//Get the touch ID, and looking for the release touch event
				if (touch.fingerId == touchId)
				{
					//Get the touch position
					touchPosition = touch.position;
					
					//If the touch is released, release our hold on the touch ID
					if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
					{
						wheelBeingHeld = false;
					}
				}
			}
			
			//Calculate piviot
			float currentAngle = Vector2.Angle(Vector2.up, touchPosition - wheelCenter);
			
			//Turn the wheel depends on the position
			if (Vector2.Distance(touchPosition, wheelCenter) > 20) //If a touch is away from the center
			{
				if (touchPosition.x > wheelCenter.x)
				{
					// Worked example: on the right side the angle grows from 30 to 45, so the
					// wheel angle drops by 15, a clockwise turn.
					wheelAngle -= (currentAngle - wheelTempAngle);
				}
				else
				{
					wheelAngle += (currentAngle - wheelTempAngle);
				}
			}
			
			//If wheel angle max
			if (wheelAngle > maximumAngle)
			{
				// The clamp allows up to 400 degrees each way, more than one full turn.
				wheelAngle = maximumAngle;
			}
			//If wheel angle min
			else if (wheelAngle < -maximumAngle)
			{
				wheelAngle = -maximumAngle;
			}
			
			//Backup the current angle for next update
			wheelTempAngle = currentAngle;
		}
		else	//If the wheel is being released by the user
		{
			//Looking for touches
			foreach (Touch touch in Input.touches)
			{
				//Finger touching
				if (touch.phase == TouchPhase.Began)
				{
					//GUI rects use an inverted screen y
					if( wheelPosition.Contains(new Vector2(touch.position.x, Screen.height - touch.position.y)))
					{
						//Touch ID
						//Hold to the touch id when we first touch, so our wheel will act as it was once (hold!)
						wheelBeingHeld = true;
						
						//Calculate our first axis to be rotate from.
						wheelTempAngle = Vector2.Angle(Vector2.up, touch.position - wheelCenter);
						touchId = touch.fingerId;
					}
				}
			}
			
			//Free rotating
			if (!Mathf.Approximately(0, wheelAngle))
			{
				//Calculate spinning angle per update
				float wheelSpeed = wheelFreeSpeed * Time.deltaTime;
				
				//Stop the wheel if this step passes zero, otherwise turn it back toward zero
				if (Mathf.Abs(wheelSpeed) > Mathf.Abs(wheelAngle))
				{
					wheelAngle = 0;
				}
				else if (wheelAngle > 0)
				{
					wheelAngle -= wheelSpeed;
				}
				else
				{
					wheelAngle += wheelSpeed;
				}
			}
		}
	}
	
	void OnGUI()
	{
		//If the controls are on
		if(multitouch.controls.activeInHierarchy){
			//Backup gui matrix
			Matrix4x4 matrixBackup = GUI.matrix;
			
			//Rotate our gui matrix
			GUIUtility.RotateAroundPivot(-wheelAngle, wheelPosition.center + deltaPivot);
			
			//Draw the texture
			GUI.DrawTexture(wheelPosition, wheelTexture);
			
			//Copy back the gui matrix
			GUI.matrix = matrixBackup;
		}
	}
}
