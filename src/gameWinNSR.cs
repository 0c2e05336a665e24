/*
 * Runs the level-complete screen. On Start it rates the finished run by its time, adds that score
 * to the saved total and raises the saved unlocked-level count. It then sizes each button texture
 * to the screen width and tweens the panel and buttons into place with staggered delays. Update
 * passes each left-click position to MovementControl, which tests it against the screen rectangle
 * of every button and either loads a scene or calls the ads manager. Start must run before any
 * click, because MovementControl reads the textures Start looks up and the nextlevel value Start
 * copies from JControlledCar.currentlevel.
 */
using UnityEngine;

public class gameWinNSR : MonoBehaviour
{
    GUITexture background, rateUs, lboard, google, achiev, home, retry, lvlcomtext, lvlcombox, next, title, mgames, fb, lvltext, boardGui;
    GUITexture InviteFb;
    GUITexture notSignedIn;
    public Texture2D GsignedIn;
    float xval, xdashval, ydashval, zval;
    /// <summary>
    /// Copied from JControlledCar.currentlevel in Start and raised by one when the next button is
    /// pressed, so at that point it names the level to load.
    /// </summary>
    public static int nextlevel;
    public static bool cameFromLevelCompeter;
    bool showAdOnStart;
    bool draw2Stars, draw3Stars, draw1Stars;
    float _totalSecs = 0;
    int Score;
    /// <summary>
    /// Points for this run. showRating sets it from the elapsed time, and Start adds it to the
    /// saved score.
    /// </summary>
    public static int levelscore;
    public static bool levelcomplete; 
    /// <summary>
    /// One past the finished level. Start stores it as the unlocked count only when it is larger
    /// than the saved value, so replaying an early level never lowers that count.
    /// </summary>
    public static int unlocklevel;
    public static int maxunlocked;
    bool scoreDelay = false;
    /// <summary>
    /// Tween targets in normalized screen space (0 to 1) for the moves in Start. Only x and y are
    /// passed to iTween.
    /// </summary>
    private Vector3 _lvltxtpos = new Vector3(0.39f, 0.73f, 1.0f);
    private Vector3 _achpos = new Vector3(0.31f, 0.18f, 1.0f);
    private Vector3 _lboardpos = new Vector3(0.62f, 0.18f, 1.0f);
    private Vector3 _googlepos = new Vector3(0.08f, 0.03f, 1.0f);
    private Vector3 _ratepos = new Vector3(0.01f, 0.845f, 1.0f);
    private Vector3 _fbpos = new Vector3(0.367f, 0.13f, 1.0f);
    private Vector3 _homepos = new Vector3(0.08f, 0.21f, 1.0f);
    private Vector3 _retrypos = new Vector3(0.784f, 0.3f, 1.0f);
    private Vector3 _mgamespos = new Vector3(0.78f, 0.21f, 1.0f);
    private Vector3 _nextpos = new Vector3(0.804f, 0.43f, 1.0f);
    private Vector3 _boardpos = new Vector3(0.264f, 0.344f, 1.0f);
    private Vector3 _titlePos = new Vector3(0.12f, 0.79f, 1.0f);
    private Vector3 _lvlconboxpos = new Vector3(0.01f, 0.079f, 1.0f);
    private Vector3 InviteFbPos = new Vector3(0.403f, 0.21f, 1.0f);
    private Vector3 _lvlcomtxtpos = new Vector3(0.15f, 0.2f, 1.0f);
    GUIStyle textStyle = new GUIStyle();
    public Font scoreFont;
    public static bool inviteOneTimeGw;

    /// <summary>
    /// Static, so it keeps its value across scene loads. Start overwrites it with Time.time each
    /// time this screen opens.
    /// </summary>
    static float adshowenAt = -60;

    bool rateUsclicked = false, mgamesclicked = false;
    void Start()
    {
        levelcomplete = true;
        nextlevel = JControlledCar.currentlevel;
        unlocklevel = nextlevel;
        unlocklevel++;
        // This must come before the score update on the next line, because showRating is what sets
        // levelscore. The stored total grows by that amount every time this screen starts.
        showRating();
        PlayerPrefs.SetInt(gameEnum.Score, PlayerPrefs.GetInt(gameEnum.Score) + levelscore);
        // Example: finishing level 3 gives unlocklevel 4. A saved count of 3 becomes 4, and a
        // saved count of 6 stays 6. A missing key reads as 0, so the first win always writes the
        // value.
        if (unlocklevel > PlayerPrefs.GetInt(gameEnum.LevelsUnlocked))
        {
            PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, unlocklevel);
        }
        lvltext = GameObject.Find("leveltext").guiTexture;
        lboard = GameObject.Find("lBorad").guiTexture;
        // buttoncalculations fills xval, xdashval, ydashval and zval from this texture's current
        // inset, so each pixelInset line below must follow its own call.
        buttoncalculations(lboard.gameObject.guiTexture.pixelInset.width, lboard.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
        // ydashval reduces to 1280 divided by the texture width, and zval to 1280 divided by its
        // height, so the inset becomes Screen.width times width/1280 by Screen.width times
        // height/1280. The 480 cancels out. Example: a 128 by 64 texture on a 1920-wide screen
        // gives ydashval 10, zval 20 and a 192 by 96 inset, so its aspect is kept.
        lboard.pixelInset = new Rect(0f, 0f, Screen.width / ydashval, Screen.width / zval);
        google = GameObject.Find("google").guiTexture;
        buttoncalculations(google.gameObject.guiTexture.pixelInset.width, google.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
        google.pixelInset = new Rect(0f, 0f, Screen.width / ydashval, Screen.width / zval);
        achiev = GameObject.Find("Achievements").guiTexture;
        buttoncalculations(achiev.gameObject.guiTexture.pixelInset.width, achiev.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
        achiev.pixelInset = new Rect(0f, 0f, Screen.width / ydashval, Screen.width / zval);
        rateUs = GameObject.Find("completetext").guiTexture;
        buttoncalculations(rateUs.gameObject.guiTexture.pixelInset.width, rateUs.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
        rateUs.pixelInset = new Rect(0f, 0f, Screen.width / ydashval, Screen.width / zval);
        home = GameObject.Find("home").guiTexture;
        buttoncalculations(home.gameObject.guiTexture.pixelInset.width, home.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
        home.pixelInset = new Rect(0f, 0f, Screen.width / ydashval, Screen.width / zval);
        mgames = GameObject.Find("mgames").guiTexture;
        buttoncalculations(mgames.gameObject.guiTexture.pixelInset.width, mgames.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
        mgames.pixelInset = new Rect(0f, 0f, Screen.width / ydashval, Screen.width / zval);
        next = GameObject.Find("nextlevel").guiTexture;
        buttoncalculations(next.gameObject.guiTexture.pixelInset.width, next.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
        next.pixelInset = new Rect(0f, 0f, Screen.width / ydashval, Screen.width / zval);
        fb = GameObject.Find("fb").guiTexture;
        buttoncalculations(fb.gameObject.guiTexture.pixelInset.width, fb.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
        fb.pixelInset = new Rect(0f, 0f, Screen.width / ydashval, Screen.width / zval);
        boardGui = GameObject.Find("board").guiTexture;
        InviteFb = GameObject.Find("InviteFb").guiTexture;
        buttoncalculations(InviteFb.gameObject.guiTexture.pixelInset.width, InviteFb.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
        InviteFb.pixelInset = new Rect(0f, 0f, Screen.width / ydashval, Screen.width / zval);
        background = GameObject.Find("BG").guiTexture;
        background.pixelInset = new Rect(0f, 0f, Screen.width, Screen.height);
        lvlcombox = GameObject.Find("innerbox").guiTexture;
        // The inner box and its text use fixed fractions of the screen instead of
        // buttoncalculations, so their own inset sizes play no part. The text height follows the
        // screen width, not its height.
        lvlcombox.pixelInset = new Rect(0f, 0f, Screen.width / 1.35f, Screen.height / 1.1f);
        lvlcomtext = GameObject.Find("lvltext").guiTexture;
        lvlcomtext.pixelInset = new Rect(0f, 0f, Screen.width / 1.75f, (Screen.width / 5));

        // Staggered delays bring in the level text first (0.2 s) and the board next (0.6 s), then
        // the buttons between 1.4 s and 2.1 s. The background fade starts at once.
        iTween.FadeTo(lvltext.gameObject, iTween.Hash("alpha", 1, "time", 0.3, "delay", 0.2, "easetype", "easeOutQuint"));
        iTween.ScaleTo(lvltext.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.4, "delay", 0.2, "easetype", "easeOutQuint"));

        iTween.FadeTo(boardGui.gameObject, iTween.Hash("alpha", 1, "time", 0.3, "delay", 0.6, "easetype", "easeOutQuint"));
        iTween.ScaleTo(boardGui.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.4, "delay", 0.6, "easetype", "easeOutQuint"));
        iTween.MoveTo(home.gameObject, iTween.Hash("x", _homepos.x, "y", _homepos.y, "time", 0.5, "delay", 1.6, "easetype", "easeOutQuint"));
        iTween.MoveTo(mgames.gameObject, iTween.Hash("x", _mgamespos.x, "y", _mgamespos.y, "time", 0.5, "delay", 1.4, "easetype", "easeOutQuint"));
        iTween.MoveTo(lboard.gameObject, iTween.Hash("x", _lboardpos.x, "y", _lboardpos.y, "time", 0.5, "delay", 1.8, "easetype", "easeOutQuint"));
        iTween.MoveTo(google.gameObject, iTween.Hash("x", _googlepos.x, "y", _googlepos.y, "time", 0.5, "delay", 1.9, "easetype", "easeOutQuint"));
        iTween.MoveTo(achiev.gameObject, iTween.Hash("x", _achpos.x, "y", _achpos.y, "time", 0.5, "delay", 2, "easetype", "easeOutQuint"));
        iTween.MoveTo(rateUs.gameObject, iTween.Hash("x", _ratepos.x, "y", _ratepos.y, "time", 0.5, "delay", 2.1, "easetype", "easeOutQuint"));
        iTween.FadeTo(background.gameObject, iTween.Hash("alpha", 1, "time", 0.5, "delay", 0, "easetype", "easeincubic"));
        iTween.MoveTo(InviteFb.gameObject, iTween.Hash("x", InviteFbPos.x, "y", InviteFbPos.y, "time", 0.3, "delay", 1.7, "easetype", "easeOutQuint"));
        showAdOnStart = true;
        adshowenAt = Time.time;
    }

    void checklogin()
    {
    }

    void OnDisable()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Only the frame in which a press begins is handled, so holding the button down does not
        // repeat actions.
        if (Input.GetMouseButtonDown(0))
        {
            MovementControl(Input.mousePosition);
        }
        // Fires once Time.time reaches 6 seconds since startup, not since this screen opened.
        if (Time.time >= 6)
        {
            scoreDelay = true;
        }

        checklogin();
    }

    void showRating()
    {
        // The absolute value is used, so a negative timeseconds is rated by its size. Under 150
        // gives three stars and 5000; 150 up to, but not including, 250 gives two stars and 3000;
        // anything else gives one star and 1000. For example, 149.9 gives 5000 and 250 gives 1000.
        _totalSecs = Mathf.Abs(JControlledCar.timeseconds);
        if (_totalSecs < 150)
        {
            draw3Stars = true;
            levelscore = 5000;
        }
        else if (_totalSecs >= 150 && _totalSecs < 250)
        {
            draw2Stars = true;
            levelscore = 3000;
        }
        else
        {
            print("GREAT.....SHOW 5 STARS");
            draw1Stars = true;
            levelscore = 1000;
        }
    }


    /// <summary>
    /// Sets up textStyle on every GUI pass; nothing is drawn with it in this method.
    /// </summary>
    void OnGUI()
    {
        textStyle.fontSize = 20;
        textStyle.normal.textColor = Color.white;
        textStyle.font = scoreFont;
    }

    private void authenticationSucceededEvent(string param)
    {
    }

    void xfun(float buttonwidth, float buttonheight)
    {
        xval = buttonwidth / buttonheight;
    }
    void xdashfun(float buttonwidth, float pageres, float minscreen)
    {
        xdashval = buttonwidth * minscreen / pageres;
    }
    void ydashfun(float minscreen, float xdashval)
    {
        ydashval = minscreen / xdashval;
    }

    void zfun()
    {
        zval = xval * ydashval;
    }

    /// <summary>
    /// The four steps must run in this order, because each reads fields the step before wrote:
    /// xval, then xdashval, then ydashval from xdashval, then zval from xval and ydashval. The
    /// results live in shared fields, so each caller must read them before the next call overwrites
    /// them.
    /// </summary>
    void buttoncalculations(float buttonwidth, float buttonheight, float pageres, float minscreen)
    {
        xfun(buttonwidth, buttonheight);
        xdashfun(buttonwidth, pageres, minscreen);
        ydashfun(minscreen, xdashval);
        zfun();
    }

    /// <summary>
    /// Each button is tested on its own rather than in an else-if chain, so a point inside two
    /// overlapping rectangles triggers both actions.
    /// </summary>
    void MovementControl(Vector2 position)
    {
        if (home.GetScreenRect().Contains(position))
        {
            Application.LoadLevel("Menu");
        }
        // retry is never assigned in this class, so the null test keeps this branch from calling
        // GetScreenRect on it.
        if (retry != null && retry.GetScreenRect().Contains(position))
        {
            Loading.levelName = "LevelSelect";
            Application.LoadLevel("Loading");
        }
        if (next.GetScreenRect().Contains(position))
        {
            // These static flags keep their values into the next scene.
            cameFromLevelCompeter = true;
            nextlevel = nextlevel + 1;
            JControlledCar.started = false;

            // Levels 1 to 3 use truck1, 4 and 5 use truck3, 6 and 7 use truck4, and 8 to 10 use
            // truck5. Above 10 the previous selection is kept. Example: finishing level 3 gives
            // nextlevel 4 and truck3.
            if (nextlevel == 1)
            {
                selectedBikeData.selectedtruck = "truck1";
            }
            if (nextlevel == 2)
            {
                selectedBikeData.selectedtruck = "truck1";
            }
            if (nextlevel == 3)
            {
                selectedBikeData.selectedtruck = "truck1";
            }
            if (nextlevel == 4)
            {
                selectedBikeData.selectedtruck = "truck3";
            }
            if (nextlevel == 5)
            {
                selectedBikeData.selectedtruck = "truck3";
            }
            if (nextlevel == 6)
            {
                selectedBikeData.selectedtruck = "truck4";
            }
            if (nextlevel == 7)
            {
                selectedBikeData.selectedtruck = "truck4";
            }
            if (nextlevel == 8)
            {
                selectedBikeData.selectedtruck = "truck5";
            }
            if (nextlevel == 9)
            {
                selectedBikeData.selectedtruck = "truck5";
            }
            if (nextlevel == 10)
            {
                selectedBikeData.selectedtruck = "truck5";
            }
            // The target name is stored in the static Loading.levelName before the Loading scene
            // opens; after level 3 it would be LEVEL4.
            Loading.levelName = "LEVEL" + nextlevel;
            Application.LoadLevel("Loading");
        }
        if (mgames.GetScreenRect().Contains(position) && mgamesclicked == false)
        { 
            PromiseAdsManager.Instance.ShowMoreGamesNew();
        }
        // rateUsclicked is set on the first tap and is never cleared in this class, so later taps
        // on this texture do nothing.
        if (rateUs.GetScreenRect().Contains(position) && rateUsclicked == false)
        {
            rateUsclicked = true;
        }
        if (google.GetScreenRect().Contains(position))
        {
        }
        if (lboard.GetScreenRect().Contains(position))
        {
        }
        if (achiev.GetScreenRect().Contains(position))
        {
        }
        if (fb.GetScreenRect().Contains(position))
        {
            print("facebook button clicked on game win page");
        }
        // Sets the static inviteOneTimeGw, which stays true across scene loads.
        if (InviteFb.GetScreenRect().Contains(position))
        {
            print("this is invite friends button added");
            inviteOneTimeGw = true;
        }
    }
}
