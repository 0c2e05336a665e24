/*
 * Sets up a driving level, its camera and its countdown. Start takes the time limit from the scene
 * name, marks the start time, spawns the truck prefab named in selectedBikeData.selectedtruck at
 * the Playerpos marker and picks the object named truck as the follow target. FixedUpdate reads
 * JControlledCar.camview each physics step and moves the camera to one of three places: a fixed
 * waypoint, a driver's-eye spot with a full-screen overlay, or a damped chase position at one of
 * three height and distance pairs. OnGUI draws the remaining time as mm:ss while
 * JControlledCar.started is true and calls JControlledCar.LevelFail when it reaches zero.
 */
using System;
using System.Collections;
using UnityEngine;

public class newsmoothfollow : MonoBehaviour
{
	float distance = 25.0f;
	float height = 20.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;

	public float smooth1 = 6.0F;
	public static int totalLoadCount=0;
	public static bool isnotReset=true;
	public Transform Player1;

	GUIStyle myStyle = new GUIStyle();
	public Vector3 relCameraPos;
	float relCameraPosMag;
	
	private Vector3 newPos;
	public static int camviewvalue;
	public Vector3 camview1;
	private Vector3 driverposition;
	private Quaternion driverot;
	
	private GUITexture drivertex;
	public static string selectedtruck;
	
	GameObject truck;
	GameObject playerpos;
	public string[] loads;
	
	

	
	private float xval;
	private float xdashval;
	private float ydashval;
	private float zval;
	
	private GameObject camview1obj;
	
	
	public static float startTime;
	public static float restSeconds;
	public static int roundedRestSeconds;
	private int displaySeconds;
	private int displayMinutes;
	/// <summary>
	/// Stays 0 when the scene name matches none of LEVEL1 to LEVEL10, which makes the countdown
	/// read zero, and fail the level, as soon as driving starts.
	/// </summary>
	int countDownSeconds;
	string text;


	void Awake ()
	{
		// Clears the failure flag before any OnGUI call checks it, so the timer can draw in a
		// fresh level.
		JControlledCar.is_levelfailed=false;
		print ("asdflkajsf;kla"+JControlledCar.currentlevel);
	}

	// Use this for initialization
	void Start ()
	{
	
		Hide=false;
		TimeForLevels();
		print("displyMinute"+displayMinutes);
		
		camview1obj = GameObject.Find ("camview1");
		StartCoroutine(wait(2));
		// Elapsed time counts from here, so seconds spent before JControlledCar.started turns true
		// come off the limit unless ResetTimer is called again.
		ResetTimer();
		drivertex = GameObject.Find ("driver").guiTexture;
		drivertex.pixelInset=new Rect(0, 0, Screen.width, Screen.height);
		drivertex.gameObject.SetActive (false);
		
		playerpos = GameObject.Find ("Playerpos");
		selectedtruck=selectedBikeData.selectedtruck;
		if(selectedtruck==null)
			selectedtruck="truck1";
		truck = Instantiate (Resources.Load (selectedtruck))as GameObject;
		truck.transform.position = playerpos.transform.position;
		truck.transform.rotation = playerpos.transform.rotation;
		
		
		
		
		// A spawned clone is named like truck1(Clone), so the target is not that root instance but
		// whichever active object has the exact name truck.
		Player1 = GameObject.Find ("truck").transform;
		
		myFont = Resources.Load("ALLSTAR4_2") as Font;
	

			
	}

	IEnumerator wait (float sec)
	{
		// Softer look-at smoothing for the first sec seconds, then the normal 6; afterwards the
		// help popup, if present, fades in and fades out five seconds later.
		smooth1 = 2;
		yield return new WaitForSeconds (sec);
		smooth1 = 6;
	if(JControlledCar.HelpPop){

		iTween.FadeTo (JControlledCar.HelpPop.gameObject, 
			iTween.Hash ("alpha", 1,
			"time", 1, "delay", .2f,
			"easetype","easeincubic"));
		StartCoroutine(waitToRemoveHelp());
	}

	}

	IEnumerator waitToRemoveHelp ()
	{
		yield return new WaitForSeconds (5);
		
		iTween.FadeTo (JControlledCar.HelpPop.gameObject, 
			iTween.Hash ("alpha",0,
			"time", 1, "delay", .2f,
			"easetype","easeincubic"));
	}

	
	
	
	
	
	void FixedUpdate ()
	{
		
		camviewvalue = JControlledCar.camview;
		driverposition = JControlledCar.drivepos;
		driverot = JControlledCar.driverrotation;
		
		if (camviewvalue == 1) {
			
			// In FixedUpdate, Time.deltaTime is the fixed step, 0.02 s by default, so each step
			// covers 4% of the gap to the waypoint.
			transform.position=Vector3.Lerp(transform.position,camview1obj.transform.position,2*Time.deltaTime);
			drivertex.gameObject.SetActive (false);
			print ("view 1");
		
		}	
		else if (camviewvalue == 2) {
			
				print ("view 2");
				Cam();
				drivertex.gameObject.SetActive (true);
				// Driver view: Cam runs first, then the camera is snapped exactly onto the driver
				// position, overriding Cam's placement.
				camview1=driverposition;
		transform.position=driverposition;
				camera.fieldOfView = 60;

		} else if (camviewvalue == 3) {
			print ("view 3");
			Cam ();
		  	// Chase views differ only in height and distance: 3 is farthest (23, 30), 4 is in the
		  	// middle (20, 25) and 5 is closest (17, 22). Cam runs before these assignments, so a
		  	// switch takes effect on the next physics step.
		  	height=23;
			distance=30;
			// Cam ends with an instant LookAt, and SmoothLookAt then blends from that toward a
			// point 10 units further along world z from the truck.
			SmoothLookAt ();
			drivertex.gameObject.SetActive (false);
			
		}


		else if (camviewvalue == 4) {
			
			print ("view 4");
			Cam ();
			height=20;
			distance=25;
			SmoothLookAt ();
			drivertex.gameObject.SetActive (false);
		}
		else if (camviewvalue == 5) {
			
			print ("view 5");
			Cam ();
			height=17;
			distance=22;
			SmoothLookAt ();
		}
		
		
		
	
			Vector3 newPos1 = Player1.position + relCameraPos;
			Vector3 newPos2 = Player1.position + (Vector3.up * relCameraPosMag);
			
			Vector3[] checkPts = new Vector3[5];
			
			checkPts[0] = newPos1;
			checkPts[1] = Vector3.Lerp(newPos1, newPos2, 0.25f);
			checkPts[2] = Vector3.Lerp(newPos1, newPos2, 0.5f);
			checkPts[3] = Vector3.Lerp(newPos1, newPos2, 0.75f);
			checkPts[4] = newPos2;
			
			for (int i = 0; i < checkPts.Length; i++)
			{
				if (ViewingPosCheck(checkPts[i]))
					break;
			}
		
		
		
		
		
		
	}
	
	bool ViewingPosCheck (Vector3 checkPos)
	{
		newPos = checkPos;
		return true;
	}
	
	void xfun (float buttonwidth, float buttonheight)
	{
		xval = buttonwidth / buttonheight;
	
	}
	
	void xdashfun (float buttonwidth, float pageres, float minscreen)
	{
		xdashval = buttonwidth * minscreen / pageres;
	
	}
	
	void ydashfun (float minscreen, float xdashval)
	{
		ydashval = minscreen / xdashval;
	
	}
	
	void zfun ()
	{
		zval = xval * ydashval;
	
	}
	
	void buttoncalculations (float buttonwidth, float buttonheight, float pageres, float minscreen)
	{
		xfun (buttonwidth, buttonheight);
		xdashfun (buttonwidth, pageres, minscreen);
		ydashfun (minscreen, xdashval);
		zfun ();
	}//other calculations
	
	void SmoothLookAt ()
	{
	
		Vector3 relativePos = new Vector3 (Player1.position.x, Player1.position.y, Player1.position.z + 10) - transform.position;
		Quaternion rotation = Quaternion.LookRotation (relativePos, Vector3.up);
		transform.rotation = Quaternion.Lerp (transform.rotation, rotation, smooth1 * Time.deltaTime);
	
	}
	
	void OnGUI ()
	{
		print ("after lf --"+JControlledCar.is_levelfailed);
		if(JControlledCar.is_levelfailed || Time.timeScale==0)
			return;
		
		myGUIStyle.font = myGameFont;
		myGUIStyle.normal.textColor = Color.white;
		
		myStyle.font = myFont;
		myStyle.normal.textColor = Color.white;
		myStyle.fontSize = Screen.width / 40;
		if (JControlledCar.started) {
			float t = Time.time - startTime;
			
			restSeconds = countDownSeconds - t;
			
			// True only on the single frame where the countdown crosses 60 seconds.
			if (restSeconds <= 60f && restSeconds + Time.deltaTime > 60f) {
				print ("One Minute Left");
			}
			if (restSeconds <= 0) {
				Hide = true;
				print ("Time is Over");
				
			
				JControlledCar.LevelFail ();
				
			}
			// Ceiling rounding shows 0.2 s as 00:01 and 59.5 s as 01:00. After time runs out, Abs
			// turns -4.3 into 00:04 rather than showing a minus sign.
			roundedRestSeconds = Mathf.CeilToInt (restSeconds);
			displaySeconds = Math.Abs (roundedRestSeconds % 60);
			displayMinutes = Math.Abs (roundedRestSeconds / 60);
			text = string.Format ("{0:00}:{1:00}", displayMinutes, displaySeconds);
			GUI.Label (new Rect ((Screen.width / 1.1f), (Screen.height / 20), (Screen.width / 3), (Screen.height / 3)), text, myStyle);
			
		}
	}
	public static void ResetTimer ()
	{
		startTime = Time.time;
	}
	void Cam ()
	{
		// Early out if we don't have a target
		if (!Player1)
			return;
		
		// Calculate the current rotation angles
		float wantedRotationAngle = Player1.eulerAngles.y-175;//wanted rotation angle
		float wantedHeight = Player1.position.y + height;//wanted height
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		
		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		
		// Damp the height
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		// Convert the angle into a rotation
		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = Player1.position;
		transform.position -= currentRotation * Vector3.forward * distance;
		
		// Set the height of the camera
		transform.position = new Vector3 (transform.position.x - 0.09f, currentHeight - 0.4f, transform.position.z + 1);
		
		
		// Always look at the target
		transform.LookAt (Player1);
		return;
		
	}//camera
	
	void TimeForLevels ()
	{
		if (Application.loadedLevelName == "LEVEL1") {
			countDownSeconds = 45;
		}
		if (Application.loadedLevelName == "LEVEL2") {
			countDownSeconds = 55;
		}
		if (Application.loadedLevelName == "LEVEL3") {
			countDownSeconds = 75;
		}
		if (Application.loadedLevelName == "LEVEL4") {
			countDownSeconds = 95;
		}
		if (Application.loadedLevelName == "LEVEL5") {
			countDownSeconds = 95;
		}
		if (Application.loadedLevelName == "LEVEL6") {
			countDownSeconds = 120;
		}
		if (Application.loadedLevelName == "LEVEL7") {
			countDownSeconds = 150;
		}
		if (Application.loadedLevelName == "LEVEL8") {
			countDownSeconds = 145;
		}
		if (Application.loadedLevelName == "LEVEL9") {
			countDownSeconds = 220;
		}
		if (Application.loadedLevelName == "LEVEL10") {
			countDownSeconds = 230;
		}
	}
	public Font myGameFont;
	
	private Font myFont;
	public GUIStyle myGUIStyle;
	public static bool Hide;
}
