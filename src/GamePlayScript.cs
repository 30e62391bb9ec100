/*
 * Picks the game mode once at scene start from the GameMode preference: 1 runs arcade setup, and
 * any other value runs mission setup.
 */
using UnityEngine;

public class GamePlayScript : MonoBehaviour
{

    public GameObject TaskObj;
    // Use this for initialization
    void Start()
    {
        if (PlayerPrefs.GetInt(MyGameprefs.GameMode) == 1)
        {
            ArcadeMode();
        }
        else
        {
            MissonMode();
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    void ArcadeMode()
    {
        print("Game In Arcade Mode");
        // Arcade play sets the level timer to 600 before starting play.
        GameTimerHandler.myScript.mf_LevelCompleteTimer = 600;
        PlayArea.myScript.GameOn();
    }

    void MissonMode()
    {
        print("Game In Misson Mode");
        // The city task list starts only in the City_Theme scene with GameTheme 1, while
        // Forest_Final stores GameTheme 2.
        if (Application.loadedLevelName == "City_Theme" && PlayerPrefs.GetInt(MyGameprefs.GameTheme) == 1)
        {
            TaskObj.GetComponent<CityTaskScript>().TaskIn();

        }
        if (Application.loadedLevelName == "Forest_Final")
        {
            PlayerPrefs.SetInt(MyGameprefs.GameTheme, 2);
            if (PlayerPrefs.GetInt(MyGameprefs.GameTheme) == 2)
            {
                print("This is theme base");
            }
            else
            {
                print("rea");
            }
        }
       
    }
}
