/*
 * Runs the main menu scene: Start requests a menu ad, writes default progress keys to PlayerPrefs
 * where they are missing, bumps a session counter and plays the entrance animation. The script
 * sits on the camera object, and each frame HandleCamera eases it toward the anchor held in
 * camPos. Menu_Tween_Come and Sett_Tween_Come switch that anchor between the menu and settings
 * views. A left click is raycast through the same camera, and the name of the hit object decides
 * whether to load a scene, swap the menu and settings panels, or request the more-games page.
 */
using UnityEngine;
using System.Collections;

public class menu : MonoBehaviour
{

	/// <summary>
	/// Assigned in Start, so it stays null until a menu has started, and a later menu instance
	/// overwrites it.
	/// </summary>
	public static menu instance=null;
	public GameObject menuBg;
	public GameObject Title1;
	public GameObject Title2;
	public GameObject Title3;
	public GameObject Play_Btn;
	public GameObject Settings_Btn;
	public GameObject Moregames_Btn;
	public GameObject Tit_bg;
	public GameObject Settings_Box;
	public GameObject Bg_Sett;
	public GameObject Promise_Sett;
	public GameObject Moregames_Btn_Sett;
	public GameObject Sound_Btn_Sett;
	public GameObject Home_Btn_Sett;
	public GameObject Store_Btn_Sett;
	private bool mgamesclicked = false;
	private bool rateUsclicked = false;
	/// <summary>
	/// Static, so it survives scene loads within one run but not a restart; Start adds one each
	/// time the menu scene starts.
	/// </summary>
	public static int showedtimes = 0;
	
	public GameObject menuCamPos;
	public GameObject settCamPos;
	GameObject camPos;
	float y;
	public Color selectedOverColor;
	public GUIStyle mgames;//more games btn
	private GameObject tweenObject;
	// Use this for initialization
	void Start ()
	{
			
		PromiseAdsManager.Instance.ShowAd(GameState.MENU); 
		print("menu ad came");
		
		camPos = menuCamPos;
		instance=this;
		
		// Keys are written only when absent, so a returning player's saved progress is left as it
		// is, and a first run starts with level 1 unlocked.
		if (!PlayerPrefs.HasKey (gameEnum.LevelsUnlocked)) {
			PlayerPrefs.SetString (gameEnum.LevelsUnlocked, "1");
		}
		
		Screen.sleepTimeout=SleepTimeout.NeverSleep;
		
		// newsmoothfollow only counts down and draws its timer while this flag is true, so
		// clearing it here keeps the level timer stopped until driving begins again.
		JControlledCar.started=false;
		
		gameWinNSR.cameFromLevelCompeter=false;
		
		if (!PlayerPrefs.HasKey (gameEnum.Truck2UnLocked)) {
			PlayerPrefs.SetString (gameEnum.Truck2UnLocked, "false");
		}
		
		if (!PlayerPrefs.HasKey (gameEnum.Truck3UnLocked)) {
			PlayerPrefs.SetString (gameEnum.Truck3UnLocked, "false");
		}
		
		if (!PlayerPrefs.HasKey (gameEnum.Truck4UnLocked)) {
			PlayerPrefs.SetString (gameEnum.Truck4UnLocked, "false");
		}
		
		if (!PlayerPrefs.HasKey (gameEnum.Truck5UnLocked)) {
			PlayerPrefs.SetString (gameEnum.Truck5UnLocked, "false");
		}
		
		if (!PlayerPrefs.HasKey (gameEnum.Score)) {
			PlayerPrefs.SetInt (gameEnum.Score, 0);
		}
		
		showedtimes++;
		
		Menu_Tween_Come ();
	}
	
	
	
	
	
	
	/// <summary>
	/// Entrance animation: Title1 gets a short squash and the three titles slide into their local
	/// slots. Play, Settings and More Games then scale up at 0.5, 0.7 and 0.9 s so they pop in one
	/// after another, and the spring ease overshoots before settling.
	/// </summary>
	public void Menu_Tween_Come ()
	{
		
		camPos = menuCamPos;
		
		iTween.PunchScale (Title1.gameObject, iTween.Hash ("x", -0.3, "y", -0.3, "time", 1, "delay", 0.1f, "islocal", true));
		
		iTween.MoveTo (Title1.gameObject, iTween.Hash ("x", 0.43f, "y", 4.02f, "time", 0.5, "islocal", true, "delay", 0.3f, "easetype", iTween.EaseType.spring));
		iTween.MoveTo (Title2.gameObject, iTween.Hash ("x", 0.56f, "y", 3f, "time", 0.5, "islocal", true, "delay", 0.3f, "easetype", iTween.EaseType.spring));
		iTween.MoveTo (Title3.gameObject, iTween.Hash ("x", 0.50f, "y", 2f, "time", 0.5, "islocal", true, "delay", 0.3f, "easetype", iTween.EaseType.spring));
		
		iTween.ScaleTo (Play_Btn.gameObject, iTween.Hash ("x", 1f, "y", 1f, "time", 0.5, "islocal", true, "delay", 0.5f, "easetype", iTween.EaseType.spring));
		
		iTween.ScaleTo (Settings_Btn.gameObject, iTween.Hash ("x", 0.77f, "y", 0.77f, "time", 0.5, "islocal", true, "delay", 0.7f, "easetype", iTween.EaseType.spring));
		
		iTween.ScaleTo (Moregames_Btn.gameObject, iTween.Hash ("x", 0.8f, "y", 0.8f, "time", 0.5, "islocal", true, "delay", 0.9f, "easetype", iTween.EaseType.spring));
		
		iTween.ScaleTo (Tit_bg.gameObject, iTween.Hash ("x", 0.75f, "y", 0.75f, "time", 0.5, "islocal", true, "delay", 0.9f, "easetype", iTween.EaseType.spring));
	
	}
	
	/// <summary>
	/// Exit animation for the menu panel: the buttons shrink to zero and the titles fly off (Title1
	/// up to y 15, Title2 to x -20, Title3 to x 20). It leaves camPos alone, so callers pair it
	/// with Sett_Tween_Come or a scene load.
	/// </summary>
	public void Menu_Tween_Go ()
	{
		
		iTween.ScaleTo (Play_Btn.gameObject, iTween.Hash ("x", 0f, "y", 0f, "time", 0.5, "islocal", true, "delay", 0.1f, "easetype", iTween.EaseType.spring));
		
		iTween.ScaleTo (Settings_Btn.gameObject, iTween.Hash ("x", 0f, "y", 0f, "time", 0.5, "islocal", true, "delay", 0.2f, "easetype", iTween.EaseType.spring));
		
		iTween.ScaleTo (Moregames_Btn.gameObject, iTween.Hash ("x", 0f, "y", 0f, "time", 0.5, "islocal", true, "delay", 0.3f, "easetype", iTween.EaseType.spring));
		
		iTween.MoveTo (Title1.gameObject, iTween.Hash ("x", -0.47f, "y", 15f, "time", 0.5, "islocal", true, "delay", 0.3f, "easetype", iTween.EaseType.spring));
		iTween.MoveTo (Title2.gameObject, iTween.Hash ("x", -20f, "y", 3.15f, "time", 0.5, "islocal", true, "delay", 0.3f, "easetype", iTween.EaseType.spring));
		iTween.MoveTo (Title3.gameObject, iTween.Hash ("x", 20f, "y", 2.32f, "time", 0.5, "islocal", true, "delay", 0.3f, "easetype", iTween.EaseType.spring));
		
		iTween.ScaleTo (Tit_bg.gameObject, iTween.Hash ("x", 0f, "y", 0f, "time", 0.5, "islocal", true, "delay", 0.3f, "easetype", iTween.EaseType.spring));
		
		
		
	}

	/// <summary>
	/// Points the camera anchor at the settings view, slides the settings box to its local origin
	/// and scales its buttons in from 0.75 to 1.2 s. These times start after the menu exit tweens,
	/// which begin at 0.1 s.
	/// </summary>
	public void Sett_Tween_Come ()
	{
		camPos = settCamPos;
		
		iTween.MoveTo (Settings_Box.gameObject, iTween.Hash ("x", 0f, "y", 0f, "time", 1, "islocal", true, "delay", 0.3f, "easetype", iTween.EaseType.spring));
		
		iTween.ScaleTo (Promise_Sett.gameObject, iTween.Hash ("x", 1f, "y", 1f, "time", 0.5, "islocal", true, "delay", 0.75f, "easetype", iTween.EaseType.spring));
		
		iTween.ScaleTo (Home_Btn_Sett.gameObject, iTween.Hash ("x", 0.8f, "y", 0.8f, "time", 0.5, "islocal", true, "delay", 0.8f, "easetype", iTween.EaseType.spring));
		
		iTween.ScaleTo (Sound_Btn_Sett.gameObject, iTween.Hash ("x", 0.8f, "y", 0.8f, "time", 0.5, "islocal", true, "delay", 0.9f, "easetype", iTween.EaseType.spring));
		
		iTween.ScaleTo (Store_Btn_Sett.gameObject, iTween.Hash ("x", 0.8f, "y", 0.8f, "time", 0.5, "islocal", true, "delay", 1f, "easetype", iTween.EaseType.spring));
		
		iTween.ScaleTo (Moregames_Btn_Sett.gameObject, iTween.Hash ("x", 0.88f, "y", 0.88f, "time", 0.5, "islocal", true, "delay", 1.2f, "easetype", iTween.EaseType.spring));
	}
	/// <summary>
	/// Slides the settings box out to x -15 and shrinks its buttons, but the first element only
	/// drops to half scale. camPos is restored by Menu_Tween_Come, which callers run straight
	/// after.
	/// </summary>
	public void Sett_Tween_Go ()
	{
	
		iTween.MoveTo (Settings_Box.gameObject, iTween.Hash ("x", -15f, "y", 0f, "time", 0.75f, "islocal", true, "delay", 0.1f, "easetype", iTween.EaseType.spring));
		
		iTween.ScaleTo (Promise_Sett.gameObject, iTween.Hash ("x", 0.5f, "y", 0.5f, "time", 0.5, "islocal", true, "delay", 0.1f, "easetype", iTween.EaseType.spring));
		
		iTween.ScaleTo (Home_Btn_Sett.gameObject, iTween.Hash ("x", 0f, "y", 0f, "time", 0.5, "islocal", true, "delay", 0.01f, "easetype", iTween.EaseType.spring));
		
		iTween.ScaleTo (Sound_Btn_Sett.gameObject, iTween.Hash ("x", 0f, "y", 0f, "time", 0.5, "islocal", true, "delay", 0.03f, "easetype", iTween.EaseType.spring));
			
		iTween.ScaleTo (Store_Btn_Sett.gameObject, iTween.Hash ("x", 0f, "y", 0f, "time", 0.5, "islocal", true, "delay", 0.09f, "easetype", iTween.EaseType.spring));
		
		iTween.ScaleTo (Moregames_Btn_Sett.gameObject, iTween.Hash ("x", 0f, "y", 0f, "time", 0.5, "islocal", true, "delay", 1f, "easetype", iTween.EaseType.spring));


	
	
	}
	
	private void ResetAllPLayerPrefs()
	{
		PlayerPrefs.SetString (gameEnum.Truck2UnLocked, "false");
		PlayerPrefs.SetString (gameEnum.Truck3UnLocked, "false");
		PlayerPrefs.SetString (gameEnum.Truck4UnLocked, "false");
		PlayerPrefs.SetString (gameEnum.Truck5UnLocked, "false");
		PlayerPrefs.SetString (gameEnum.gplusclicked, "false");
		PlayerPrefs.SetString (gameEnum.NoAdsDone, "false");
		
		PlayerPrefs.SetInt (gameEnum.LevelsUnlocked,1);
		PlayerPrefs.SetInt (gameEnum.Score,0);
		print ("reset done now");
	}
	
	private void UnlockAllPlayerPrefs()
	{
		PlayerPrefs.SetString (gameEnum.Truck2UnLocked, "true");
		PlayerPrefs.SetString (gameEnum.Truck3UnLocked, "true");
		PlayerPrefs.SetString (gameEnum.Truck4UnLocked, "true");
		PlayerPrefs.SetString (gameEnum.Truck5UnLocked, "true");
		PlayerPrefs.SetString (gameEnum.gplusclicked, "true");
		PlayerPrefs.SetString (gameEnum.NoAdsDone, "true");
		
		PlayerPrefs.SetInt (gameEnum.LevelsUnlocked,10);
		PlayerPrefs.SetInt (gameEnum.Score,100);
	}
	// Update is called once per frame
	void Update ()
	{
		HandleCamera ();
		
		
		if (Input.GetMouseButtonDown (0)) {
			MovementControl (Input.mousePosition);
		}
		y = Settings_Btn.gameObject.transform.position.y;
	}
	/// <summary>
	/// Casts a ray from the click through this object's camera and acts on the name of the nearest
	/// collider hit. Each button therefore needs a 3D collider and must keep its exact scene name,
	/// and a click on empty space does nothing.
	/// </summary>
	void MovementControl (Vector2 position)
	{
		Ray ray = camera.ScreenPointToRay (position);
		RaycastHit hit;
		if (Physics.Raycast (ray, out hit)) {
			if (hit.transform.name == "Play_Btn") {
				Menu_Tween_Go ();
				Application.LoadLevel ("TruckSelect");
			}
			if (hit.transform.name == "Settings_Btn") {
				Menu_Tween_Go ();
				Sett_Tween_Come ();
			}
			if (hit.transform.name == "Home_Btn_Sett") {
				Sett_Tween_Go ();
				Menu_Tween_Come ();
			}
			if (hit.transform.name == "Store_Btn_Sett") {
				Application.LoadLevel ("Store");
			}
			if (hit.transform.name == "Moregames_Btn" || hit.transform.name == "Moregames_Btn_Sett") {
				PromiseAdsManager.Instance.ShowMoreGamesNew ();
			}
		}
	}
	/// <summary>
	/// Each frame covers Time.deltaTime * 2 of the remaining gap, about 3.3% at 60 fps, so the
	/// camera closes in exponentially. Lerp clamps the factor at 1, so a frame longer than 0.5 s
	/// snaps straight to the target, which is the anchor shifted 0.5 units along world x.
	/// </summary>
	private void HandleCamera ()
	{
		transform.position = Vector3.Lerp (transform.position, new Vector3 (camPos.transform.position.x + 0.5f, camPos.transform.position.y, camPos.transform.position.z), Time.deltaTime * 2);
		transform.rotation = Quaternion.Lerp (transform.rotation, camPos.transform.rotation, Time.deltaTime * 2);
	}
	
	void OnGUI ()
	{
		StartCoroutine (showBtn ());
		if (nowShowBtn) {
		}
		
	}
	
	bool nowShowBtn = false;
	private IEnumerator showBtn()
	{
		yield return new WaitForSeconds(1.5f);
		nowShowBtn=true;
	}
	
}
