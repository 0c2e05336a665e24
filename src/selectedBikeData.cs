/*
 * Runs a truck-selection screen. Start caches the select markers by name and hides the lock
 * overlays that the saved LevelsUnlocked count has already cleared. Each frame, Update shows the
 * truck, select marker and lock overlay that match SelectCar.clickCount (0 to 4). On a left click
 * it raycasts from the main camera to see which marker was hit. A hit on an unlocked marker stores
 * that truck's name in selectedtruck and calls goToOtherLevel, which either loads the next level
 * or routes through the loading scene to the level list.
 */
using UnityEngine;
using System.Collections;

public class selectedBikeData : MonoBehaviour

{
	/// <summary>
	/// Set to "truck1" through "truck5" when a marker is clicked. It is static, so the value stays
	/// set after the scene load that goToOtherLevel starts.
	/// </summary>
	public static string selectedtruck;
		public GameObject newtruck1;
		public GameObject newtruck2;
		public GameObject newtruck3;
	public GameObject newtruck4;
	public GameObject newtruck5;
	
	/// <summary>
	/// Filled by GameObject.Find in Start, which only finds active objects, so all five markers
	/// must be active when Start runs. Update then keeps only one active, and inactive colliders
	/// are not hit by the raycast.
	/// </summary>
	private GameObject select1;
	private GameObject select2;
	private GameObject select3;
	private GameObject select4;
	private GameObject select5;
	
	
	public GameObject lockTex2;
	public GameObject lockTex3;
	public GameObject lockTex4;
	public GameObject lockTex5;
	private GameObject fiveUnlock;
	private GameObject sevenUnlock;
	private GameObject eightUnlock;
	private GameObject nineUnlock;
	
	private float xval;
	private float xdashval;
	private float ydashval;
	private float zval;
	
	
	
	
	
	private int trucksUnlocked;
	public static bool cameFromLevelCompeter;
	public static selectedBikeData instance;
	
	private RaycastHit hit=new RaycastHit();
	private Ray ray=new Ray ();
	
	void Start () 
	{
		// Assigned in Start, so anything that reads instance before this object's Start has run
		// does not get this object.
		instance = this;
		
		select1 = GameObject.Find ("select1");
				select2 = GameObject.Find ("select2");
				select3 = GameObject.Find ("select3");
		select4 = GameObject.Find ("select4");
		select5 = GameObject.Find ("select5");
		
		
		// Only the first truck is shown at start. Update then rewrites every truck's visibility
		// each frame from SelectCar.clickCount.
		newtruck1.gameObject.SetActive (true);
		newtruck2.gameObject.SetActive (false);
		newtruck3.gameObject.SetActive (false);
		newtruck4.gameObject.SetActive (false);
		newtruck5.gameObject.SetActive (false);
		
		fiveUnlock = GameObject.Find ("5Unlock");
		sevenUnlock = GameObject.Find ("7Unlock");
		eightUnlock = GameObject.Find ("8Unlock");
		nineUnlock = GameObject.Find ("9Unlock");
		
		
		checkTrucksLockStatus ();
		
		
	}
	
	void xfun(float buttonwidth,float buttonheight)
	{
		xval =buttonwidth/buttonheight;
	}
	
	void xdashfun(float buttonwidth,float pageres,float minscreen)
	{
		
		xdashval=(buttonwidth*minscreen)/ pageres;
	}
	
	void ydashfun(float minscreen ,float xdashval)
	{

		ydashval=minscreen/xdashval;
	}
	
	void zfun()
	{
		zval =xval*ydashval ;
	}

	/// <summary>
	/// Order matters because ydashfun reads the xdashval field that xdashfun has just written. The
	/// chain reduces to zval = pageres / buttonheight. For example, width 200, height 100, pageres
	/// 1000 and minscreen 500 give xval 2, xdashval 100, ydashval 5 and zval 10. A zero height or
	/// zero minscreen gives infinity or NaN instead of an exception.
	/// </summary>
	void buttoncalculations(float buttonwidth,float buttonheight,float pageres,float minscreen)
	{
		xfun(buttonwidth,buttonheight);
		xdashfun(buttonwidth,pageres,minscreen);
		ydashfun(minscreen,xdashval);
		zfun ();
		
	}
	
	void Update ()
	{
		if (Input.GetMouseButtonDown (0))
		{
			movementcontrol (Input.mousePosition);

			// Needs a camera tagged MainCamera. The ray reaches at most 100 units, and the reused
			// hit field receives the result.
			ray = Camera.main.ScreenPointToRay (Input.mousePosition);
				if (Physics.Raycast (ray, out hit, 100)) 
			{

				// The first truck has no unlock check. The five tests are separate ifs, but a
				// single raycast hits one object, so at most one of them fires per click.
				if (hit.transform.name=="select1") 
				{
					
						print ("" + hit.transform.name);
						selectedtruck = "truck1";
					print (selectedtruck + "got selected");
						goToOtherLevel ();
					
					
				}

				// The unlock thresholds here must match the ones in the carousel blocks and in
				// checkTrucksLockStatus: truck2 needs more than 2 levels unlocked, truck3 more than
				// 3, truck4 more than 5, truck5 more than 7. A missing key reads as 0, so only
				// truck1 is open on a fresh save.
				if (hit.transform.name=="select2"&& PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>2) 
					{
						
						print ("" + hit.transform.name);
						selectedtruck = "truck2";
							goToOtherLevel ();
						
						
					}

				if (hit.transform.name=="select3"&& PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>3) 
					{
						print ("" + hit.transform.name);
						selectedtruck = "truck3";
							goToOtherLevel ();
						
						
					}

				if (hit.transform.name=="select4"&& PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>5) 
					{
						
						print ("" + hit.transform.name);
						selectedtruck = "truck4";
							goToOtherLevel ();
						
						
					}

				if (hit.transform.name=="select5"&& PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>7) 
					{
						
						
						print ("" + hit.transform.name);
						selectedtruck = "truck5";
							goToOtherLevel ();
						
						
					}

					}
		}

		// Each clickCount branch sets the full visibility of trucks, markers and locks every
		// frame. A clickCount outside 0 to 4 matches no branch and leaves the last state in place.
		if (SelectCar.clickCount == 0) 
		{
			lockTex2.gameObject.SetActive(false);
			lockTex3.gameObject.SetActive(false);
			lockTex4.gameObject.SetActive(false);
			lockTex5.gameObject.SetActive(false);
			
			newtruck1.gameObject.SetActive (true);
			newtruck2.gameObject.SetActive (false);
			newtruck3.gameObject.SetActive (false);
			newtruck4.gameObject.SetActive (false);
			newtruck5.gameObject.SetActive (false);
			
			select1.gameObject.SetActive (true);
			select2.gameObject.SetActive (false);
			select3.gameObject.SetActive (false);
			select4.gameObject.SetActive (false);
			select5.gameObject.SetActive (false);
			
			
			print ("count:" + SelectCar.clickCount);
			
		}

		if (SelectCar.clickCount == 1)
		{
			// The unlocked branch does not touch lockTex2 itself. It relies on
			// checkTrucksLockStatus having already hidden it in Start.
			if (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>2)
			{
				lockTex3.gameObject.SetActive(false);
				lockTex4.gameObject.SetActive(false);
				lockTex5.gameObject.SetActive(false);
				
			} 
			else 
			{
				lockTex2.gameObject.SetActive(true);
				lockTex3.gameObject.SetActive(false);
				lockTex4.gameObject.SetActive(false);
				lockTex5.gameObject.SetActive(false);
				
			}
			
			newtruck1.gameObject.SetActive (false);
			newtruck2.gameObject.SetActive ( true);
			newtruck3.gameObject.SetActive (false);
			newtruck4.gameObject.SetActive (false);
			newtruck5.gameObject.SetActive (false);
			
			
			select1.gameObject.SetActive (false);
			select2.gameObject.SetActive (true);
			select3.gameObject.SetActive (false);
			select4.gameObject.SetActive (false);
			select5.gameObject.SetActive (false);
			
			print ("count:" + SelectCar.clickCount);
			
		}

		// Same pattern for the third truck with threshold 3: its lock shows only while
		// LevelsUnlocked is 3 or less, and the other locks are hidden.
		if (SelectCar.clickCount == 2)
		{
			if (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>3)
			{
				lockTex2.gameObject.SetActive(false);
				lockTex4.gameObject.SetActive(false);
				lockTex5.gameObject.SetActive(false);
				
			} 
			else 
			{
				lockTex3.gameObject.SetActive(true);
				lockTex2.gameObject.SetActive(false);
				lockTex4.gameObject.SetActive(false);
				lockTex5.gameObject.SetActive(false);
				
			}
			
			newtruck1.gameObject.SetActive (false);
			newtruck2.gameObject.SetActive (false);
			newtruck3.gameObject.SetActive ( true);
			newtruck4.gameObject.SetActive (false);
			newtruck5.gameObject.SetActive (false);
			
			select1.gameObject.SetActive (false);
			select2.gameObject.SetActive (false);
			select3.gameObject.SetActive (true);
			select4.gameObject.SetActive (false);
			select5.gameObject.SetActive (false);
			
			print ("count:" + SelectCar.clickCount);
		}

		if (SelectCar.clickCount == 3)
		{
			
			// The fourth truck unlocks above 5, so saves with LevelsUnlocked of 4 or 5 still show
			// lockTex4 here.
			if (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>5)
			{
				lockTex2.gameObject.SetActive(false);
				lockTex3.gameObject.SetActive(false);
				lockTex5.gameObject.SetActive(false);
				
			} 
			else 
			{
				lockTex4.gameObject.SetActive(true);
				lockTex2.gameObject.SetActive(false);
				lockTex3.gameObject.SetActive(false);
				lockTex5.gameObject.SetActive(false);
				
			}
			newtruck1.gameObject.SetActive (false);
			newtruck2.gameObject.SetActive (false);
			newtruck3.gameObject.SetActive (false);
			newtruck4.gameObject.SetActive (true);
			newtruck5.gameObject.SetActive (false);
			
			select1.gameObject.SetActive (false);
			select2.gameObject.SetActive (false);
			select3.gameObject.SetActive (false);
			select4.gameObject.SetActive (true);
			select5.gameObject.SetActive (false);
			
			print ("count:" + SelectCar.clickCount);
		}
		
		if (SelectCar.clickCount == 4) 
		{
			
			// The fifth truck unlocks above 7. The unlocked branch leaves lockTex5 as
			// checkTrucksLockStatus set it.
			if (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>7)
			{
				lockTex2.gameObject.SetActive(false);
				lockTex3.gameObject.SetActive(false);
				lockTex4.gameObject.SetActive(false);
				
			} 
			else 
			{
				lockTex5.gameObject.SetActive(true);
				
				lockTex2.gameObject.SetActive(false);
				lockTex3.gameObject.SetActive(false);
				lockTex4.gameObject.SetActive(false);
				
				
			}
			
			
			newtruck1.gameObject.SetActive (false);
			newtruck2.gameObject.SetActive (false);
			newtruck3.gameObject.SetActive (false);
			newtruck4.gameObject.SetActive (false);
			newtruck5.gameObject.SetActive (true);
			
			select1.gameObject.SetActive (false);
			select2.gameObject.SetActive (false);
			select3.gameObject.SetActive (false);
			select4.gameObject.SetActive (false);
			select5.gameObject.SetActive (true);
			
			print ("count:" + SelectCar.clickCount);
		}

	}
	
	void movementcontrol (Vector2 position)
	{
	}
	
	IEnumerator waitforgpclicked()
	{
		yield return new WaitForSeconds(3.0f);
	}

	/// <summary>
	/// When gameWinNSR.cameFromLevelCompeter is true, the scene name is built by concatenation, so
	/// nextlevel 4 loads "LEVEL4". The flag reset afterward is this class's own static field, and
	/// gameWinNSR's flag is not changed here.
	/// </summary>
	void goToOtherLevel()
	{
		if(gameWinNSR.cameFromLevelCompeter)
		{
			Application.LoadLevel("LEVEL"+ gameWinNSR.nextlevel) ;

			cameFromLevelCompeter = false;
		}
		else{
			// Loading.levelName must be set before the Loading scene is loaded, because that scene
			// is given the target name through this static field.
			Loading.levelName = "LevelSelect";
			Application.LoadLevel ("Loading");
		}
	}
	
	/// <summary>
	/// Only hides locks and never shows them, using thresholds 2, 3, 5 and 7 on the saved count. A
	/// missing key reads as 0, so nothing is hidden on a fresh save. The activeInHierarchy checks
	/// only skip overlays that are already hidden.
	/// </summary>
	public void checkTrucksLockStatus()
	{
		if (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>2)
		{
			lockTex2.SetActive(false);
		}
		
		if (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>3)
		{
			if(lockTex3.gameObject.activeInHierarchy)
			{
				
				lockTex3.SetActive(false);
				
			}
		}
		if (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>5)
		{
			if(lockTex4.gameObject.activeInHierarchy)
			{
				lockTex4.SetActive(false);
			}
		}
		if (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>7)
		{
			if(lockTex5.gameObject.activeInHierarchy)
			{
				lockTex5.SetActive(false);
			}
		}
		
		// Logs four gameEnum values joined without separators, so the pieces run together in the
		// console.
		print("Status" +gameEnum.Truck2UnLocked + gameEnum.Truck3UnLocked + gameEnum.Truck3UnLocked + gameEnum.Truck4UnLocked); 
		
		
		
	}
	
	public static void unlockShareTruck()
	{
		GameObject.Find ("lock2");
		
	}
	
	
	
	
	
}
