/*
 * Runs a pause overlay. Start finds its GUITextures by scene object name and sizes each as a
 * fraction of the current screen. Every left-button press is then tested against the button
 * rectangles: retry reloads the current scene, close resumes play and hides this object, home
 * loads "Menu", and more-games calls the ads manager. Retry, close and home each set
 * Time.timeScale back to 1 and restore AudioListener.volume from mute.mute1. Start must run before
 * any click, because the click tests read the button fields it fills.
 */
using UnityEngine;

public class pausescreen : MonoBehaviour {
	GUITexture menuBg;
	GUITexture Black;
	GUITexture resetBtn,homeBtn,mGamesBtn,closeBtn;
	GUITexture pauseText;
	float xval;
	float xdashval;
	float ydashval;
	float zval;
	public string levelName;
	Vector3 resetBtnpos = new Vector3(190f, 130f);
	bool mgamesclicked;
	public Color selectedOverColor;
	
	// Use this for initialization
	void  Start() {
		// Captured so that retry reloads whichever scene was open when the pause screen started;
		// any value set on this public field beforehand is replaced.
		levelName = Application.loadedLevelName;
		/////////////////////////////////////// pauseText
		pauseText = GameObject.Find ("pauseText").guiTexture;
		buttoncalculations( pauseText.gameObject.guiTexture.pixelInset.width, pauseText.gameObject.guiTexture.pixelInset.height, 1280, 480);
		// On a 1280x720 screen this gives an inset of x 246.2, y 369.2, width 320 and height 80
		// pixels.
		pauseText.pixelInset = new Rect(Screen.width / 5.2f, Screen.height / 1.95f, Screen.width/ 4f, Screen.height / 9f );
		/////////////////////////////////////// resetBtn
		resetBtn = GameObject.Find ("retry").guiTexture;
		buttoncalculations( resetBtn.gameObject.guiTexture.pixelInset.width, resetBtn.gameObject.guiTexture.pixelInset.height, 1280, 480);
		resetBtn.pixelInset = new Rect(Screen.width / 3.75f, Screen.height / 3f, Screen.width/ 11.5f, Screen.height / 7.2f );
		/////////////////////////////////////// homeBtn
		homeBtn = GameObject.Find ("home").guiTexture;
		buttoncalculations( homeBtn.gameObject.guiTexture.pixelInset.width, homeBtn.gameObject.guiTexture.pixelInset.height, 1280, 480);
		homeBtn.pixelInset = new Rect(Screen.width / 7.5f, Screen.height / 6f, Screen.width/ 12f, Screen.height / 7.8f );
		/////////////////////////////////////// mGamesBtn
		mGamesBtn = GameObject.Find ("mgames").guiTexture;
		buttoncalculations( mGamesBtn.gameObject.guiTexture.pixelInset.width, mGamesBtn.gameObject.guiTexture.pixelInset.height, 1280, 480);
		mGamesBtn.pixelInset = new Rect(Screen.width / 2.5f, Screen.height / 6f, Screen.width/ 12.5f, Screen.height / 8f );
		/////////////////////////////////////// closeBtn
		closeBtn = GameObject.Find ("close").guiTexture;
		buttoncalculations( closeBtn.gameObject.guiTexture.pixelInset.width, closeBtn.gameObject.guiTexture.pixelInset.height, 1280, 480);
		closeBtn.pixelInset = new Rect(Screen.width / 1.8f, Screen.height / 1.9f, Screen.width/ 24f, Screen.height / 16f );
		/////////////////////////////////////// Black
		Black=GameObject.Find ("Black").guiTexture;
		buttoncalculations( Black.gameObject.guiTexture.pixelInset.width, closeBtn.gameObject.guiTexture.pixelInset.height, 1280, 480);
		// The negative origin and doubled size make the backdrop inset far larger than the screen:
		// on 1280x720 it runs from x -853.3 to 1706.7.
		Black.pixelInset=new Rect(Screen.width / -1.5f, Screen.height / -2f, Screen.width/ 0.5f, Screen.height / 0.5f );
	}
	
	// Update is called once per frame
	void  Update() {
		
		
		if (Input.GetMouseButtonDown(0)) {
			MovementControl(Input.mousePosition);
		}
		
	}
	
	private void xfun(float buttonwidth, float buttonheight)
	{
		xval = buttonwidth / buttonheight;
	}
	
	private void xdashfun(float buttonwidth, float pageres, float minscreen)
	{
		xdashval = buttonwidth * minscreen / pageres;
	}
	
	private void ydashfun(float minscreen, float xdashval)
	{
		ydashval = minscreen / xdashval;
	}
	
	private void zfun()
	{
		zval = xval * ydashval;
	}
	
	/// <summary>
	/// The steps must run in this order, since ydashfun reads xdashval and zfun reads xval and
	/// ydashval. For a 200x100 texture with 1280 and 480 this gives xval 2, xdashval 75, ydashval
	/// 6.4 and zval 12.8.
	/// </summary>
	private void buttoncalculations(float buttonwidth, float buttonheight, float pageres, float minscreen)
	{
		xfun(buttonwidth, buttonheight);
		xdashfun(buttonwidth, pageres, minscreen);
		ydashfun(minscreen, xdashval);
		zfun();
	}
	
	void MovementControl(Vector2 position) {
		// Each test below is a separate if, so a point inside overlapping rectangles fires every
		// matching action.
		if(resetBtn.GetScreenRect().Contains(position) ){
			JControlledCar.started=false;
			Application.LoadLevel(levelName);
			Time.timeScale=1.0f;
			if(!mute.mute1)
			{
				AudioListener.volume = 1;
			}
			else
			{
				AudioListener.volume = 0;
			}
		}
		// Deactivating this object stops its Update, so no further clicks reach these buttons
		// until the object is enabled again.
		if(closeBtn.GetScreenRect().Contains(position) ){
			Time.timeScale=1.0f;
			JControlledCar.Controls.SetActive(true);
			JControlledCar.gamepause=false;
			gameObject.SetActive(false);
			if(!mute.mute1)
			{
				AudioListener.volume = 1;
			}
			else
			{
				AudioListener.volume = 0;
			}
		}
		if(mGamesBtn.GetScreenRect().Contains(position) && !mgamesclicked){
			PromiseAdsManager.Instance.ShowMoreGamesNew();
			print ("moregames presed");
		}
		if(homeBtn.GetScreenRect().Contains(position)){
			Time.timeScale=1.0f;
			Application.LoadLevel("Menu");
			if(!mute.mute1)
			{
				AudioListener.volume = 1;
			}
			else
			{
				AudioListener.volume = 0;
			}
		}
	}
}
