/*
 * Runs a store screen. On start it animates the title, three panels and the buttons into place
 * with staggered iTween moves and scales. On each left click it casts a ray from this object's
 * camera and compares the hit object's name with five buttons. A match sets a flag, punches that
 * button's scale and schedules ButtonClick, which loads the Menu scene, starts a Google Play
 * purchase for one of the first three SKUs, or shows more games. UnlockTrucks and
 * UnlockTrucksandlevels write unlock flags to PlayerPrefs and are reached through the static obj.
 */
using UnityEngine;

public class Store : MonoBehaviour {
	
	public static Store obj;
	public GameObject Store_Title;
	public GameObject Store_Panel;
	public GameObject Home_Btn;
	public GameObject MoreGames_Btn;
	public GameObject No_Ads;
	public GameObject Trucks;
	public GameObject Levels;
	public GameObject Buy1_Btn;
	public GameObject Buy2_Btn;
	public GameObject Buy3_Btn;

	GUITexture lvlcomtext,lvlcombox,next,title,mgames;
	GUITexture fb;
	GUITexture lvltext;
	float xval,xdashval,ydashval,zval;
	
	/// <summary>
	/// These flags carry the clicked button from Update to the delayed ButtonClick, and each is
	/// cleared before its action so one click runs one action; if two clicks land within 0.3 s, the
	/// first ButtonClick handles both flags and the second finds none set.
	/// </summary>
	bool homeBool = false;
	bool lock1_buy = false;
	bool lock2_buy = false;
	bool lock3_buy = false;
	bool Mgbool = false;
	
	int nextlevel;

	
	
	bool isnoads = false;
	bool islevelsunlocked = false;
	bool istrucksunlocked = false;
	bool onTimeclick;
	bool mgamesclicked = false;
	
	void Start () {
		// The last Store started replaces obj; the purchase callbacks reach UnlockTrucks and
		// UnlockTrucksandlevels through it.
		obj = this;
		StoreGo ();
	}
	
	public void UnlockTrucks () {
		PlayerPrefs.SetString(gameEnum.Truck2UnLocked, "true");
		PlayerPrefs.SetString(gameEnum.Truck3UnLocked, "true");
		PlayerPrefs.SetString(gameEnum.Truck4UnLocked, "true");
		PlayerPrefs.SetString(gameEnum.Truck5UnLocked, "true");
	}
	
	public void UnlockTrucksandlevels () {
		PlayerPrefs.SetInt (gameEnum.LevelsUnlocked,11); //Last Level unlocked.
		PlayerPrefs.SetString(gameEnum.Truck2UnLocked, "true"); //Truck 2 unlocked.
		PlayerPrefs.SetString(gameEnum.Truck3UnLocked, "true"); //Truck 3 unlocked.
		PlayerPrefs.SetString(gameEnum.Truck4UnLocked, "true"); //Truck 4 unlocked.
		PlayerPrefs.SetString(gameEnum.Truck5UnLocked, "true"); //Truck 5 unlocked.
	}
	
	
	
	void Update () {

		if (Input.GetMouseButtonDown (0)) {
			// The ray comes from the Camera on this same GameObject, so Store has to sit on the
			// camera that renders the store.
			Ray mainCastingRay = camera.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast (mainCastingRay, out hit)) {
				// Buttons are matched by GameObject name, so renaming one in the scene silently
				// stops its clicks; only the nearest collider hit is checked.
				if (hit.transform.name == "Home_Btn") {
					homeBool = true;	
					iTween.PunchScale (Home_Btn.gameObject, iTween.Hash("x",0.3,"y",0.3,"time",0.8,"islocal",true));
					// The 0.3 s delay lets part of the 0.8 s punch play before the action runs.
					Invoke ("ButtonClick", 0.3f);
				}
				if (hit.transform.name == "MoreGames_Btn") {
					Mgbool = true;	
					iTween.PunchScale (MoreGames_Btn.gameObject, iTween.Hash("x",0.3,"y",0.3,"time",0.8,"islocal",true));
					Invoke ("ButtonClick", 0.3f);
				}
				
				if (hit.transform.name == "Buy1_Btn") {
					lock1_buy = true;	
					iTween.PunchScale (Buy1_Btn.gameObject, iTween.Hash("x",0.3,"y",0.3,"time",0.8,"islocal",true));
					Invoke ("ButtonClick", 0.3f);
				}
				if (hit.transform.name == "Buy2_Btn") {
					lock2_buy = true;	
					iTween.PunchScale (Buy2_Btn.gameObject, iTween.Hash("x",0.3,"y",0.3,"time",0.8,"islocal",true));
					Invoke ("ButtonClick", 0.3f);
				}
				if (hit.transform.name == "Buy3_Btn") {
					lock3_buy = true;	
					iTween.PunchScale (Buy3_Btn.gameObject, iTween.Hash("x",0.3,"y",0.3,"time",0.8,"islocal",true));
					Invoke ("ButtonClick", 0.3f);
				}

			}
		}


	
	}
	
	void ButtonClick () {
		
		if (homeBool) {
			homeBool = false;
			
			Application.LoadLevel ("Menu");
				
		}
		if (lock1_buy) {
			lock1_buy = false;
			// Buy1, Buy2 and Buy3 map to allSkus indices 0, 1 and 2, so allSkus needs at least
			// three entries.
			GoogleIAB.purchaseProduct(IntegerInApps.Instance.allSkus[0]);
		}
		if (lock2_buy) {
			lock2_buy = false;
			GoogleIAB.purchaseProduct(IntegerInApps.Instance.allSkus[1]);
		}
		if (lock3_buy) {
			lock3_buy = false;
			GoogleIAB.purchaseProduct(IntegerInApps.Instance.allSkus[2]);
		}
		if(Mgbool)
		{
			Mgbool = false;
			PromiseAdsManager.Instance.ShowMoreGamesNew();
		}
	}

	void StoreGo () {
		
		// Delays run from 0.1 to 2.6 s so the parts arrive one after another. No_Ads and Levels
		// first move in along z at 0.3 s, then spread to x of -3.23 and 3.23 at 0.8 s, while
		// Trucks keeps its x.
		iTween.MoveTo (Store_Title, iTween.Hash("y",4.6f,"time",0.6,"islocal",true,"delay",0.1,"easetype",iTween.EaseType.spring));
		iTween.MoveTo (No_Ads, iTween.Hash("z",-3.601804f,"time",0.6,"islocal",true,"delay",0.3,"easetype",iTween.EaseType.spring));
		iTween.MoveTo (Trucks, iTween.Hash("z",-3.601804f,"time",0.6,"islocal",true,"delay",0.3,"easetype",iTween.EaseType.spring));
		iTween.MoveTo (Levels, iTween.Hash("z",-3.601804f,"time",0.6,"islocal",true,"delay",0.3,"easetype",iTween.EaseType.spring));
		iTween.MoveTo (No_Ads, iTween.Hash("x",-3.23f,"time",0.5,"islocal",true,"delay",0.8,"easetype",iTween.EaseType.spring));
		iTween.MoveTo (Levels, iTween.Hash("x",3.23f,"time",0.5,"islocal",true,"delay",0.8,"easetype",iTween.EaseType.spring));
		iTween.ScaleTo (No_Ads, iTween.Hash("x",0.9f,"y",0.95f,"time",0.5,"islocal",true,"delay",1.2,"easetype",iTween.EaseType.spring));
		iTween.ScaleTo (Trucks, iTween.Hash("x",0.9f,"y",0.95f,"time",0.5,"islocal",true,"delay",1.4f,"easetype",iTween.EaseType.spring));
		iTween.ScaleTo (Levels, iTween.Hash("x",0.9f,"y",0.95f,"time",0.5,"islocal",true,"delay",1.6f,"easetype",iTween.EaseType.spring));
		iTween.ScaleTo (Home_Btn, iTween.Hash("x",0.6f,"y",0.6f,"time",0.5,"islocal",true,"delay",1.8,"easetype",iTween.EaseType.spring));	
		iTween.ScaleTo (Buy1_Btn, iTween.Hash("x",0.8f,"y",0.8f,"time",0.5,"islocal",true,"delay",2,"easetype",iTween.EaseType.spring));
		iTween.ScaleTo (Buy2_Btn, iTween.Hash("x",0.8f,"y",0.8f,"time",0.5,"islocal",true,"delay",2.2,"easetype",iTween.EaseType.spring));
		iTween.ScaleTo (Buy3_Btn, iTween.Hash("x",0.8f,"y",0.8f,"time",0.5,"islocal",true,"delay",2.4,"easetype",iTween.EaseType.spring));
		iTween.ScaleTo (MoreGames_Btn, iTween.Hash("x",0.6f,"y",0.6f,"time",0.5,"islocal",true,"delay",2.6,"easetype",iTween.EaseType.spring));

	}
	
    void xfun (float buttonwidth, float buttonheight) {

		xval = buttonwidth / buttonheight;
	}
	
	void xdashfun (float buttonwidth, float pageres, float minscreen) {
		
		xdashval = buttonwidth * minscreen / pageres;
	}
	
	void ydashfun (float minscreen, float xdashval) {
		
		ydashval = minscreen / xdashval;
	}
	
	void zfun () {
		
		zval = xval * ydashval;	
	}
	
	/// <summary>
	/// The order matters: ydashfun reads xdashval, and zfun reads xval and ydashval. For example,
	/// width 200, height 100, pageres 800 and minscreen 400 give xval 2, xdashval 100, ydashval 4
	/// and zval 8. A zero height, pageres or xdashval yields infinity or NaN rather than an error.
	/// </summary>
	void buttoncalculations (float buttonwidth, float buttonheight, float pageres, float minscreen) {
		
		xfun (buttonwidth, buttonheight);
		xdashfun (buttonwidth, pageres, minscreen);
		ydashfun (minscreen, xdashval);
		zfun ();

	}
	
	
	
	void MovementControl (Vector2 position) {
		
	}
	
	/// <summary>
	/// A failed purchase only clears onTimeclick; the error text is ignored.
	/// </summary>
	void purchaseFailedEvent ( string error  ){
		onTimeclick = false;
	}
	void queryInventoryFailedEvent ( string error  ){
	}
}
