/*
 * Drives the level-fail overlay. Start sizes each texture as a fraction of the screen, and Update
 * polls JControlledCar.is_levelfailed, tweening the title, the crashed car and the buttons into
 * view on the first frame it is set. The same Update pass checks taps on the home, retry and
 * more-games buttons, and the branches that change scene set Time.timeScale back to 1.
 */
using UnityEngine;

public class levelfail : MonoBehaviour
{
    public GUITexture BlackBg;
    public GUITexture Lf_Title;
    public GUITexture LevelFailBg;
    public GUITexture Crash_Car;
    public GUITexture Home;
    public GUITexture Retry;
    public GUITexture Moregames_Btn;
    private int reloadlevel;
    bool mgamesclicked = false;
    bool failshown = false;

    private float buildTexPageWidth = 1280.0f; // Reference width the texture sizes are scaled against
    private float buildTexPageHeight = 800.0f; // Reference height the texture sizes are scaled against

    void Awake()
    {
    }

    void Start()
    {
        Sizers();
        print(" no level fail");
        if (JControlledCar.is_levelfailed == true)
        {
            print(" yes level fail");
            print("1No:" + reloadlevel);
            JControlledCar.started = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        ButtonEvent();
        // The tweens start once, on the first frame the flag is set.
        if (JControlledCar.is_levelfailed == true && failshown == false)
        {
            failshown = true;
            LevelFailCome();
        }
    }

    void Sizers()
    {
        GuiTextureSizer(BlackBg, 320.0f, 320.0f);
        GuiTextureSizer(Lf_Title, 250.0f, 79.0f);
        GuiTextureSizer(LevelFailBg, 468.0f, 599.0f);
        GuiTextureSizer(Crash_Car, 374.0f, 410.0f);
        GuiTextureSizer(Retry, 130.0f, 131.0f);
        GuiTextureSizer(Home, 119.0f, 111.0f);
        GuiTextureSizer(Moregames_Btn, 118.0f, 117.0f);
    }

    void ShakeComplete()
    {
        print("add is comming after animation");
    }

    void foradd()
    {
    }

    public void LevelFailCome()
    {
        print("tween");
        // Delays step from 0 to 0.5 s so the parts arrive one after another. islocal makes the x
        // and y targets local positions.
        iTween.MoveTo(Lf_Title.gameObject, iTween.Hash("x", 0.38f, "y", 0.74f, "time", 0.75, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
        iTween.MoveTo(Crash_Car.gameObject, iTween.Hash("x", 0.33f, "y", 0.17f, "time", 0.6, "islocal", true, "delay", 0.1, "easetype", iTween.EaseType.spring));
        iTween.ScaleTo(Crash_Car.gameObject, iTween.Hash("x", 0, "y", 0f, "time", 0.6, "islocal", true, "delay", 0.15, "easetype", iTween.EaseType.spring));
        iTween.ScaleTo(Home.gameObject, iTween.Hash("x", 0f, "y", 0, "time", 0.5, "islocal", true, "delay", 0.3, "easetype", iTween.EaseType.spring));
        iTween.ScaleTo(Retry.gameObject, iTween.Hash("x", 0f, "y", 0f, "time", 0.5, "islocal", true, "delay", 0.4, "easetype", iTween.EaseType.spring));
        iTween.ScaleTo(Moregames_Btn.gameObject, iTween.Hash("x", 0f, "y", 0f, "time", 0.5, "islocal", true, "delay", 0.5, "easetype", iTween.EaseType.spring));
            print("b4:" + Time.timeScale);
    }


    void StopPlay()
    {
        // A timeScale of 0 halts time-based updates. The Home and Retry branches set it back to 1
        // when they leave.
        Time.timeScale = 0;
        print("after:" + Time.timeScale);
    }
    void ButtonEvent()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // Button checks run every frame, even before the fail tweens start, so each button
            // responds wherever its rectangle currently lies.
            if (Home.GetScreenRect().Contains(Input.mousePosition))
            {
                Application.LoadLevel("Menu");
                Time.timeScale = 1;
            }
            if (Retry.GetScreenRect().Contains(Input.mousePosition))
            {
                // The current level is read at the moment of the tap; for level 5,
                // Loading.levelName becomes LEVEL5.
                reloadlevel = JControlledCar.currentlevel;
                Loading.levelName = "LEVEL" + reloadlevel;
                Application.LoadLevel("Loading");
                Time.timeScale = 1;
            }
            if (Moregames_Btn.GetScreenRect().Contains(Input.mousePosition) && mgamesclicked == false)
            {
                print("mg  pressed");
                PromiseAdsManager.Instance.ShowMoreGamesNew();
            }

        }

    }

    void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight)
    {
        // Each axis is scaled separately against the 1280 by 800 reference, so the aspect follows
        // the screen's. Example: Retry at 130 by 131 on a 1920 by 1080 screen gets 195 by about
        // 176.8 pixels.
        guitextureName.pixelInset = new Rect(0, 0, Screen.width * (textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight));
    }
}
