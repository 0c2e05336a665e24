/*
 * Turns taps on the on-screen accelerate and brake textures, and the up and down arrow keys, into
 * the static flags accelG and deAccelG. Update clears both flags every frame before checking
 * input, so a flag is true only in frames where a touch, a fresh left click or a held key reaches
 * that control. Textures swap to active images on a press and back to idle once no touches remain.
 */
using UnityEngine;

public class multitouch : MonoBehaviour {
	public static bool accelG;
	public static bool deAccelG;
	public static bool gearG;
	public GUITexture Gbrake;
	public GUITexture GDrivee;
	GameObject gearsetup;
	public bool DriveBackwards;
	public bool Drive;
	int BTouchCount;
	bool Released;
	
	public static GameObject controls;
	
	void MovementControl (Vector2 position)
	{
		if(controls.activeInHierarchy)
		{
			
		if (GDrivee.GetScreenRect().Contains (position)) 
		{
			accelG=true;
			print("accelaration");
			GDrivee.guiTexture.texture = Resources.Load("Accel_Active") as Texture2D;
		}
		if (Gbrake.GetScreenRect().Contains (position)) 
		{deAccelG=true;
				print("deaccelaration");
			Gbrake.guiTexture.texture = Resources.Load("Brake_Active") as Texture2D;
		}
		}
	}

	void Start () {
		gearG=false;//MANUAL
		// Integer division sizes the buttons from the screen: at 1920x1080, accelerate is 160x270
		// pixels and brake is 160x180.
		GDrivee.pixelInset = new Rect(0, 0, Screen.width/12,Screen.height/4);
		Gbrake.pixelInset = new Rect(0, 0, Screen.width/12,Screen.height/6);
		
		controls=GameObject.Find("NewPlayareabtns");
	}
	void Update() {
		accelG=false;deAccelG=false;
		
		if(Input.touchCount==0)
		{
			if(GDrivee.gameObject.guiTexture.texture.name=="Accel_Active")
			{
				GDrivee.guiTexture.texture = Resources.Load("Accel_idle") as Texture2D;
			}
			if(Gbrake.gameObject.guiTexture.texture.name=="Brake_Active")
			{
				Gbrake.guiTexture.texture = Resources.Load("Brake_idle") as Texture2D;
			}
		}
		
			Input.multiTouchEnabled=true;
		
		
		for (int i = 0; i < Input.touchCount; i++) {
			MovementControl (Input.touches[i].position);
		}
		if (Input.GetMouseButtonDown (0)) {
			MovementControl (Input.mousePosition);
		}
		
		if (Input.GetKey (KeyCode.UpArrow)&&  Input.multiTouchEnabled)
		{
			
				accelG=true;
				print("SpaceGotPressed");
			
		}
		if (Input.GetKey (KeyCode.DownArrow)) 
		{
			
				deAccelG=true;
			
		}
	
	}
	
	void OnMouseDrag()
	{
		
	}
	
	
	
}
