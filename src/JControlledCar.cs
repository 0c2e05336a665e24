using UnityEngine;

/// <summary>
/// The truck that the player drives, on the truck prefabs truck1 to truck5. multitouch's pedals
/// and steerworking's wheel drive it along its forward until it reaches the Finish, which opens
/// GameWin; its HUD buttons pause the level and change the camera view.
/// </summary>
public class JControlledCar : MonoBehaviour
{
	public static int currentlevel;
	public static float timeseconds;
	public static bool started;
	public static bool is_levelfailed;
	public static GameObject HelpPop;
	public static int camview;
	public static Vector3 drivepos;
	public static Quaternion driverrotation;
	public static GameObject Controls;
	public static bool gamepause;
	static GameObject PauseScreen;
	static GameObject LevelFailScreen;

	public float topSpeed = 20;
	public float reverseSpeed = 6;
	public float acceleration = 8;
	public float braking = 12;
	public float rolling = 4;
	// Degrees of heading a second for each degree of wheel, at top speed.
	public float turnSpeed = 0.3f;
	public float finishDistance = 8;
	public Vector3 seat = new Vector3 (-0.5f, 3, 1);
	float speed;
	float startTime;
	GameObject finish;
	GUITexture pauseBtn, camchangeBtn;

	void Start ()
	{
		// LEVEL4 gives 4; a scene name with no number gives 0.
		int.TryParse (Application.loadedLevelName.Replace ("LEVEL", ""), out currentlevel);
		HelpPop = GameObject.Find ("HelpPop");
		Controls = GameObject.Find ("NewPlayareabtns");
		PauseScreen = GameObject.Find ("PauseScreen");
		LevelFailScreen = GameObject.Find ("LevelFail");
		finish = GameObject.Find ("Finish");
		pauseBtn = GameObject.Find ("pause").guiTexture;
		camchangeBtn = GameObject.Find ("camchange").guiTexture;
		PauseScreen.SetActive (false);
		LevelFailScreen.SetActive (false);
		camview = 1;
		gamepause = false;
		started = true;
		startTime = Time.time;
	}

	void Update ()
	{
		if (Input.GetMouseButtonDown (0) && !gamepause) {
			if (pauseBtn.GetScreenRect ().Contains (Input.mousePosition)) {
				gamepause = true;
				Time.timeScale = 0;
				AudioListener.volume = 0;
				Controls.SetActive (false);
				PauseScreen.SetActive (true);
			}
			if (camchangeBtn.GetScreenRect ().Contains (Input.mousePosition)) {
				camview = camview % 5 + 1;
			}
		}
	}

	void FixedUpdate ()
	{
		if (started) {
			if (multitouch.accelG) {
				speed = Mathf.Min (speed + acceleration * Time.deltaTime, topSpeed);
			} else if (multitouch.deAccelG) {
				// Brakes to a stop, then backs up.
				speed = Mathf.Max (speed - braking * Time.deltaTime, -reverseSpeed);
			} else {
				speed = Mathf.MoveTowards (speed, 0, rolling * Time.deltaTime);
			}
			// A negative wheel angle is a clockwise turn of the wheel, so the truck turns right.
			float turn = -steerworking.wheelAngle * turnSpeed * speed / topSpeed * Time.deltaTime;
			transform.rotation = Quaternion.Euler (0, transform.eulerAngles.y + turn, 0);
			transform.position += transform.forward * speed * Time.deltaTime;
			if (Vector3.Distance (transform.position, finish.transform.position) < finishDistance) {
				timeseconds = Time.time - startTime;
				started = false;
				Application.LoadLevel ("GameWin");
			}
		} else {
			speed = 0;
		}
		drivepos = transform.position + transform.rotation * seat;
		driverrotation = transform.rotation;
	}

	/// <summary>
	/// Called when the level's time is over: stops the drive and shows the LevelFail overlay.
	/// </summary>
	public static void LevelFail ()
	{
		is_levelfailed = true;
		started = false;
		LevelFailScreen.SetActive (true);
	}
}
