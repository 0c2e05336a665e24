using UnityEngine;
using System.Collections;

public class smooth : MonoBehaviour {
	
	public float smooth1 = 6.0f;		// a public variable for camera's movement smooth
	public Transform player;			// a public variable for the player car
	public Vector3 relCameraPos;		// a public variable for setting the camera relative position to the player
	float relCameraPosMag;				// a private variable 
	Vector3 newPos;						// a private variable 
	
	public static bool isnotReset=true;
	int camviewvalue=0;
	Vector3 camview1;
	Vector3 driverposition;
	Quaternion driverot;

	public static float startTime;							/// Start time specific in game
	public static float restSeconds;
	public static int roundedRestSeconds;
	int displaySeconds, displayMinutes, countDownSeconds = 0;
	string text;
	
	void Start()
	{
		camviewvalue=1;
		// The camera follows slowly for the first five seconds, then at normal speed.
		StartCoroutine(wait(5.0f));

		ResetTimer();
	}

	IEnumerator wait(float sec)
	{
		smooth1=1.2f;
		yield return new WaitForSeconds(sec);
		smooth1=6f;
	}

	void FixedUpdate () {  // it runs some code in a fixed speed regardless how fast the game is running
		driverposition=JControlledCar.drivepos;
		driverot = JControlledCar.driverrotation;
		
		// Views 1 and 2 only differ in the height the offset eases toward; any other value puts
		// the camera at the driver's seat pose.
		if (camviewvalue==1)
		{
			camview1=new Vector3(5f,16,45);
			// At a factor of 0.5 per second the offset moves gradually toward the target view
			// rather than jumping.
			relCameraPos=Vector3.Lerp(relCameraPos, camview1, 0.5f * Time.deltaTime);
			// newPos is from the previous step, because it is only refreshed by the check loop
			// lower down.
			transform.position=Vector3.Lerp(transform.position,newPos,smooth1*Time.deltaTime);
			SmoothLookAt();
		}
		else if (camviewvalue==2)
		{
			camview1=new Vector3(5f,32,45);
			relCameraPos=Vector3.Lerp(relCameraPos, camview1, 0.5f * Time.deltaTime);
			transform.position=Vector3.Lerp(transform.position,newPos,smooth1*Time.deltaTime);
			SmoothLookAt();
		}
		else
		{
			camview1=driverposition;
			transform.position=driverposition;
			transform.rotation = driverot;
		}
		Vector3 idealPos = player.position + relCameraPos;		/// offset of camera from player
		
		Vector3 [] checkPts = new Vector3[5];
		checkPts[0] = idealPos;
		checkPts[1] = Vector3.Lerp (idealPos, player.position + Vector3.up * relCameraPosMag, 0.25f);
		checkPts[2] = Vector3.Lerp (idealPos, player.position + Vector3.up * relCameraPosMag, 0.5f);
		checkPts[3] = Vector3.Lerp (idealPos, player.position + Vector3.up * relCameraPosMag, 0.75f);
		// relCameraPosMag is never assigned here, so it stays 0 and this point equals the player
		// position.
		checkPts[4] = player.position + Vector3.up * relCameraPosMag;  /// this final one is where you will always follow the player car up high over it
		
		
		for(int i=0; i<checkPts.Length; i++)
		{
			// ViewingPosCheck always returns true, so only checkPts[0] is ever used and newPos is
			// always idealPos.
			if(ViewingPosCheck(checkPts[i])) break;
		}
	}
	
	bool ViewingPosCheck(Vector3 checkPos)		/// takes the checked point as the camera's target
	{
		newPos = checkPos;
		return true;

	}

	void SmoothLookAt()
	{
		Vector3 relPlayerPosition = player.position - transform.position;
		Quaternion lookAtRotation = Quaternion.LookRotation (relPlayerPosition, Vector3.up);
		
		transform.rotation = Quaternion.Lerp (transform.rotation, lookAtRotation, smooth1 * Time.deltaTime);
	}

	public Font myFont;
	
	void OnGUI(){
		GUIStyle myStyle = new GUIStyle();		/// Creating a new State for Displayed time ,position, font type, font color, font size
		myStyle.font=myFont;
		myStyle.normal.textColor = Color.white;
		myStyle.fontSize = 20;
		
		float t = Time.time - startTime;		/// The Clock 
		restSeconds = countDownSeconds - t;
		// Exact float equality with a time difference will seldom hold.
		if (restSeconds == 60)
		{
			print ("One Minute Left");
		}
		// Rounding up keeps 0.2 s left showing as 00:01. With countDownSeconds at 0 the value goes
		// negative, and Abs shows the elapsed time, e.g. -75 gives 01:15.
		roundedRestSeconds = Mathf.CeilToInt(restSeconds);
		displaySeconds = Mathf.Abs(roundedRestSeconds % 60);
		displayMinutes = Mathf.Abs(roundedRestSeconds / 60);
		
		
		text = string.Format("{0:00}:{1:00}", displayMinutes, displaySeconds);		/// time in 60 seconds and minutes
		GUI.Label(new Rect((Screen.width / 2) - 100, Screen.height / 20, 100, 50), text, myStyle);	///position of text & how name it
	}
	
	/// <summary>
	/// Static, so any script can restart the clock; the value is shared by every instance.
	/// </summary>
	public static void ResetTimer()
	{
		startTime = Time.time;						/// Calculate the time
	}

}
