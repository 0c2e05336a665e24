/*
 * Draws a level-select grid with Unity's immediate-mode GUI and loads the chosen level scene only
 * when it is unlocked. The unlocked count is read once from PlayerPrefs in Start, and OnGUI
 * compares it with each button's number.
 */
using UnityEngine;

public class levels : MonoBehaviour
{

    /// <summary>
    /// The saved count of unlocked levels, read in Start.
    /// </summary>
    int levelcompletecheck1;

    void Start()
    {
        // The count is read only here, so a change to the saved value while this scene is open is
        // not seen. A missing key yields 0, which leaves only level 1 playable.
        levelcompletecheck1 = PlayerPrefs.GetInt(gameEnum.LevelsUnlocked);
    }

    // Update is called once per frame
    void Update()
    {
    }
    void OnGUI()
    {
        // The three columns sit at one sixth, one third and one half of the width, using integer
        // division on Screen.width. The rows sit at 1/8, 1/3.5 and 1/2.25 of the height, with
        // level 10 alone on a fourth row in the middle column. Example: on 1280 by 720 the columns
        // are at x 213, 426 and 640, and each button is 160 by 90.
        Rect level1 = new Rect(Screen.width / 6, (Screen.height / 8), Screen.width / 8, Screen.height / 8);
        Rect level2 = new Rect(Screen.width / 3, (Screen.height / 8), Screen.width / 8, Screen.height / 8);
        Rect level3 = new Rect(Screen.width / 2, (Screen.height / 8), Screen.width / 8, Screen.height / 8);

        Rect level4 = new Rect(Screen.width / 6, (Screen.height / 3.5f), Screen.width / 8, Screen.height / 8);
        Rect level5 = new Rect(Screen.width / 3, (Screen.height / 3.5f), Screen.width / 8, Screen.height / 8);
        Rect level6 = new Rect(Screen.width / 2, (Screen.height / 3.5f), Screen.width / 8, Screen.height / 8);

        Rect level7 = new Rect(Screen.width / 6, (Screen.height / 2.25f), Screen.width / 8, Screen.height / 8);
        Rect level8 = new Rect(Screen.width / 3, (Screen.height / 2.25f), Screen.width / 8, Screen.height / 8);
        Rect level9 = new Rect(Screen.width / 2, (Screen.height / 2.25f), Screen.width / 8, Screen.height / 8);

        Rect level10 = new Rect(Screen.width / 3, (Screen.height / 1.6f), Screen.width / 8, Screen.height / 8);

        if (GUI.Button(level1, "LEVEL 1"))
        {
            // Level 1 has no check and always loads.
            Application.LoadLevel("LEVEL1");
        }
        if (GUI.Button(level2, "LEVEL 2"))
        {
            // Together the two tests mean a count of at least N for level N. Level 2 opens once
            // the saved count reaches 2, which gameWinNSR writes after level 1 is won. A tap on a
            // locked level does nothing.
            if (levelcompletecheck1 > 1 || levelcompletecheck1 == 2)
            {
                Application.LoadLevel("LEVEL2");
            }

        }
        if (GUI.Button(level3, "LEVEL 3")) 
        {
            if (levelcompletecheck1 > 2 || levelcompletecheck1 == 3)
            {
                Application.LoadLevel("LEVEL3");
            }
        }
        if (GUI.Button(level4, "LEVEL 4"))
        {
            if (levelcompletecheck1 > 3 || levelcompletecheck1 == 4)
            {
                Application.LoadLevel("LEVEL4");
            }
        }
        if (GUI.Button(level5, "LEVEL 5"))
        {
            if (levelcompletecheck1 > 4 || levelcompletecheck1 == 5)
            {
                Application.LoadLevel("LEVEL5");
            }
        }
        if (GUI.Button(level6, "LEVEL 6"))
        {
            if (levelcompletecheck1 > 5 || levelcompletecheck1 == 6)
            {
                Application.LoadLevel("LEVEL6");
            }
        }
        if (GUI.Button(level7, "LEVEL 7"))
        {
            if (levelcompletecheck1 > 6 || levelcompletecheck1 == 7)
            {
                Application.LoadLevel("LEVEL7");
            }
        }
        if (GUI.Button(level8, "LEVEL 8"))
        {
            if (levelcompletecheck1 > 7 || levelcompletecheck1 == 8)
            {
                Application.LoadLevel("LEVEL8");
            }
        }
        if (GUI.Button(level9, "LEVEL 9"))
        {
            if (levelcompletecheck1 > 8 || levelcompletecheck1 == 9)
            {
                Application.LoadLevel("LEVEL9");
            }
        }

        if (GUI.Button(level10, "LEVEL 10"))
        {
            if (levelcompletecheck1 > 9 || levelcompletecheck1 == 10)
            {
                Application.LoadLevel("LEVEL10");
            }
        }
    }
}
