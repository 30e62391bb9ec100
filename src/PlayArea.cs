/*
 * Runs the in-game heads-up display and its menus. Each frame it checks mouse positions against
 * GUITexture screen rectangles, then fades, moves or animates those elements with iTween and
 * changes scenes through the Loading scene. A button press has two halves: ButtonEventDown records
 * which button was pressed, with a flag and a dimmed color, and ButtonEventUp acts only if the
 * release lands on that same button, then resets the flags. Pausing works through Time.timeScale:
 * PauseIn fades the pause menu in and TimeOff stops time later, while resume, retry, home and exit
 * set it back to 1. Level results read the current level from CityTaskScript or ForestTaskScript,
 * chosen by the loaded scene name, and store progress in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayArea : MonoBehaviour {

	/// <summary>
	/// Set in Awake so other scripts can reach this component without a lookup. If more than one
	/// instance wakes, the last one assigned wins.
	/// </summary>
	public static PlayArea myScript;

	public GUIText Text_Time;
	public GUIText Text_Score;
	public GUIText Text_TargetCount;
	public GUIText Text_TargetDone;

	public GUITexture PausePanel;
	public GUITexture TtlPause;
	public GUITexture Btn_Pause;
	public GUITexture Btn_Resume;
	public GUITexture Btn_Retry;
	public GUITexture Btn_Home;
	public GUITexture Btn_Mg;
	public GUITexture Btn_JoyStic1;
	public GUITexture Btn_JoyStic2;
	public GUITexture Btn_JoyStic3;
	public GUITexture Btn_JoyStic4;
	public GUITexture Btn_Jump;

	public GUITexture BlackPNG;

	public GUITexture TimePanel;
	public GUITexture ScorePanel;
	public GUITexture TargetPanel;
	public GUITexture Btn_Target;
	/// <summary>
	/// Btn_Target1 is shown while the target panel is lowered (Is_Up false), and Btn_Target2 while
	/// it is raised.
	/// </summary>
	public Texture Btn_Target1;
	public Texture Btn_Target2;

	public GUITexture Ttl_LC;
	public GUITexture Panel_LC;
	public GUITexture Stars1;
	public GUITexture Stars2;
	public GUITexture Stars3;
	public GUITexture ScorePanle;
	public GUITexture Btn_Retry_Lc;
	public GUITexture Btn_Watch_Video;
	public GUITexture Btn_Home_Lc;
	public GUITexture Btn_Home_Lc2;
	public GUITexture Btn_Mg_LC;
	public GUITexture Rays;
	public GUITexture Ttl_LC_Glow;

	public GUIText Text_Score_Lc;
	public GUIText Text_Total_Lc;
	public GUIText Text_Time_Lc;

	/// <summary>
	/// Set when a press lands on Btn_Watch_Video and cleared at the end of every release, so the
	/// rewarded video is requested only for a press and release on the same button.
	/// </summary>
	public bool isWatchVideoClicked;

	public GUITexture Btn_Cam;

	public GUITexture Ttl_Lf;
	public GUITexture Panel_Lf;
	public GUITexture StarsAll;
	public GUITexture Btn_Retry_LF;
	public GUITexture Btn_Home_LF;
	public GUITexture Btn_Mg_LF;
	public GUITexture PopUpLevelFail;

	/// <summary>
	/// Press flags for the level-fail buttons. ButtonEventUp acts on a button only if its flag was
	/// set by a press over it, then clears all of them.
	/// </summary>
	private bool Is_Btn_Retry_LF;
	private bool Is_Btn_Home_LF;
	private bool Is_Btn_Mg_LF;

	public GameObject MissionsTask;
	public GUITexture Panel_Task;
	/// <summary>
	/// Set by a press over Panel_Task, checked on the matching release and cleared on every
	/// release.
	/// </summary>
	public bool Is_Panel_Task;

	/// <summary>
	/// Gates the pause button and the Escape key. GameOn and the city branch of the Panel_Task
	/// release set it to true, and this class never sets it back to false.
	/// </summary>
	public bool Is_GameStarted;

	public GUITexture Ttl_TimesUp;

	public GameObject Sound_TimeUp;

	public GameObject Sound_LevelComp;
	public GameObject Sound_LevelComp1;
	public GameObject Sound_LevelComp2;
	public GameObject Sound_LevelFail;

	/// <summary>
	/// Read from PlayerPrefs in Start and held as a float. Mode 1 hides the target panel, its
	/// counts and the target button, and stops Update from writing target counts.
	/// </summary>
	private float gameMode;

	public GameObject TargetPanelNew;

	public GUITexture TargetBtnHelp;
	public GUIText TargetBtnHelp_Text;

	public GameObject ExitPopUp;
	public GUITexture Btn_YesExit;
	public GUITexture Btn_NoExit;

	public GUIText Help1_Text1;
	public GUIText Help1_Text2;

	/// <summary>
	/// These start true, unlike the level-fail flags. Until the first release clears them, a
	/// release over these buttons acts even without a matching press.
	/// </summary>
	public bool Is_Btn_Retry_Lc = true;
	public bool Is_Btn_Home_Lc = true;

	public GUIText Intro_Text;

	public GameObject MoreGames;

	public GameObject LevelWin_PopUp;

	/// <summary>
	/// Tracks whether the target panel is raised. Btn_Target toggles it, and PauseIn resets it to
	/// false when it lowers the panel.
	/// </summary>
	private bool Is_Up;

	public GameObject Text_Congo;

	/// <summary>
	/// Running start delay for the staggered tweens in LevelFailPopUp. Each step adds 0.4 s to it.
	/// </summary>
	private float delay;

	void Awake ()
	{
		myScript = this;

		// GameObject.Find is called twice and needs an object named Sound_PlayArea in the scene.
		// Without one, GetComponent is called on null and throws.
		if(GameObject.Find("Sound_PlayArea").GetComponent<AudioSource>().enabled == false)
		{
			GameObject.Find("Sound_PlayArea").GetComponent<AudioSource>().enabled = true;
		}

		// The win popup stays hidden until LevelUpPopup activates it.
		LevelWin_PopUp.SetActive (false);
	}

	void Start ()
	{
		// Font sizes scale with screen width using integer division. On a screen 1280 wide, time
		// and score get 32, the target texts get 42 (1280/30) and the level-complete texts get 36
		// (1280/35).
		Text_Time.fontSize = Screen.width / 40;
		Text_Score.fontSize = Screen.width / 40;
		Text_TargetCount.fontSize = Screen.width / 30;
		Text_TargetDone.fontSize = Screen.width / 30;

		Text_Score_Lc.fontSize = Screen.width / 35;
		Text_Total_Lc.fontSize = Screen.width / 35;
		Text_Time_Lc.fontSize = Screen.width / 35;

		// This check reads GameTimerHandler's own gameMode, not the PlayerPrefs value read just
		// below. It fades two joystick buttons to a quarter alpha after half a second.
		if(GameTimerHandler.myScript.gameMode == 1)
		{
			iTween.FadeTo(Btn_JoyStic1.gameObject, iTween.Hash("alpha", 0.25, "time", 0.2, "delay", 0.5, "easetype", iTween.EaseType.linear));
			iTween.FadeTo(Btn_JoyStic2.gameObject, iTween.Hash("alpha", 0.25, "time", 0.2, "delay", 0.5, "easetype", iTween.EaseType.linear));
		}

		gameMode = PlayerPrefs.GetInt(MyGameprefs.GameMode);

		if(gameMode == 1){

			TargetPanel.enabled = false;
			Text_TargetCount.text = string.Empty;
			Text_TargetDone.text = string.Empty;
			Btn_Target.gameObject.SetActive(false);

		}

		// One entry per layer, 32 in all. Unity treats a zero entry as "cull at the camera's far
		// plane", so only the layers given a value below get a shorter distance.
		float[] distances = new float[32];
		
		// set the specific layer cull distance, in this case at layer 10 set the distance to 50
		distances[10] = 50;
		distances[11] = 50;
		distances[12] = 50;
		
		//Assigning the newly created distance array to the camera’s layerCullDistance which will cull distance of the layers as we have defined above.
		Camera.main.layerCullDistances = distances;

		if(PlayerPrefs.GetString(MyGameprefs.Is_TargetHelpNeed) == "true")
		{
		}

		if(Help1_Text1 != null && Help1_Text2 != null)
		{
		}

		// These texts are optional in a scene and are filled only when assigned. Text_Congo must
		// carry a UI Text component.
		if(Intro_Text != null)
		{
			Intro_Text.text = "Ever wondered what a dinosaur would do in 2017?\nTake a short intro to know a dinosaur's first steps in 2017.\nThis is just the beginning!\nMany more adventures await you in this city!!\nTip : Cause destruction to earn points!";
		}

		if (Text_Congo != null) {
			Text_Congo.GetComponent<Text> ().text = "Good! You've taken baby steps!\nKeep playing to explore other dinosaurs,\nthemes and many more deadly challenges.";
		}
	}

	void Update ()
	{
		// While the rate popup flag is on, mouse input is ignored, but Escape and the target count
		// below still update.
		if(!GUIRatePopUP.Is_PopUpon)
		{
			// A press and a release in the same frame are both handled, down first, so the press
			// flags are already set when the release is checked.
			if(Input.GetMouseButtonDown(0))
			{
				ButtonEventDown(Input.mousePosition);
			}

			if(Input.GetMouseButtonUp(0))
			{
				ButtonEventUp(Input.mousePosition);
			}
		}

		// The back key during play opens the exit popup with time stopped.
		if(Input.GetKeyDown(KeyCode.Escape) && Is_GameStarted)
		{
			ExitPopUp_In();
			TimeOff();
		}
	
		// Refreshed every frame from the theme's task script, for example "3 / 10". Any scene not
		// named City_Theme reads ForestTaskScript.
		if(gameMode != 1)
		{
			if(Application.loadedLevelName == "City_Theme")
			{
				// City Theme
				Text_TargetCount.text = string.Empty + CityTaskScript.myScript.TargetCountDone + " / " + CityTaskScript.myScript.TargetCount;
			} 
			else
			{
				// Forest Theme
				Text_TargetCount.text = string.Empty + ForestTaskScript.myScript.TargetCountDone + " / " + ForestTaskScript.myScript.TargetCount;

			}
		}
		else
		{
			Text_TargetCount.text = string.Empty;
		}
	}

	void ButtonEventDown(Vector3 Pos)
	{
		// While the help popup is displayed, no button on this screen responds to a press.
		if(HelpPopUp._helpIsDisplayed)
			return;

		//Pause Button
		if(Btn_Pause.GetScreenRect().Contains(Pos) && Is_GameStarted)
		{
			// Pause menu buttons respond only at alpha 0.5 or higher. PauseIn fades them to 0.5
			// and PauseOut fades them to 0, so hidden buttons ignore presses. PauseIn also fades
			// the pause button itself to 0, so it cannot be pressed again while paused.
			if(Btn_Pause.GetComponent<GUITexture>().color.a >= 0.5f)
			{
				// Time stops once the last pause item has faded in.
				PauseIn();
				// The 0.7 s wait equals the last fade in PauseIn: Btn_Mg starts at 0.5 s and lasts
				// 0.2 s. iTween's default timing follows scaled time, so tweens still running
				// would freeze once time stops.
				Invoke("TimeOff", 0.7f);
			}
		}

		//Resume Button
		if(Btn_Resume.GetScreenRect().Contains(Pos))
		{
			if(Btn_Resume.GetComponent<GUITexture>().color.a >= 0.5f)
			{
				// Time is resumed before the fade-out, because the pause panel is shown with time
				// stopped. A resume before the panel has faded in keeps time running.
				CancelInvoke("TimeOff");
				Time.timeScale = 1.0f;
				PauseOut();
			}
		}

		//Retry Button
		if(Btn_Retry.GetScreenRect().Contains(Pos))
		{
			// Time.timeScale carries over a scene load, so it is set back to 1 before leaving.
			// Retry reloads the current scene by storing its name in Loading_RS.levelName and then
			// loading the Loading scene.
			if(Btn_Retry.GetComponent<GUITexture>().color.a >= 0.5f)
			{
				Time.timeScale = 1.0f;
				Loading_RS.levelName = Application.loadedLevelName;
				Application.LoadLevel("Loading");

			}
		}

		//Home Button
		if(Btn_Home.GetScreenRect().Contains(Pos))
		{
			if(Btn_Home.GetComponent<GUITexture>().color.a >= 0.5f)
			{
				Time.timeScale = 1.0f;
				// Home sends the player to Menu through the same Loading scene, with FromGame
				// stored as "false".
				PlayerPrefs.SetString(MyGameprefs.FromGame, "false");
				Loading_RS.levelName = "Menu";
				Application.LoadLevel("Loading");

			}
		}

		//Task
		if(Panel_Task.GetScreenRect().Contains(Pos))
		{
			Is_Panel_Task = true;
		}

		//Level Fail Btns
		if(Btn_Retry_LF.GetScreenRect().Contains(Pos))
		{
			// Pressed buttons are dimmed to alpha 0.2 as feedback. ButtonEventUp restores them to
			// 0.5.
			Is_Btn_Retry_LF = true;
			Btn_Retry_LF.GetComponent<GUITexture>().color = new Color(0.5f,0.5f,0.5f,0.2f);
		}

		if(Btn_Home_LF.GetScreenRect().Contains(Pos))
		{
			Is_Btn_Home_LF = true;
			Btn_Home_LF.GetComponent<GUITexture>().color = new Color(0.5f,0.5f,0.5f,0.2f);
		}

		//LC Buttons

		if(Btn_Retry_Lc.GetScreenRect().Contains(Pos))
		{
			Is_Btn_Retry_Lc = true;
			Btn_Retry_Lc.GetComponent<GUITexture>().color = new Color(0.5f,0.5f,0.5f,0.2f);
		}
		// Both level-complete home buttons share one flag, but only Btn_Home_Lc is dimmed when
		// either one is pressed.
		if(Btn_Home_Lc.GetScreenRect().Contains(Pos) || (Btn_Home_Lc2 != null && Btn_Home_Lc2.GetScreenRect().Contains(Pos)))
		{
			Is_Btn_Home_Lc = true;
			Btn_Home_Lc.GetComponent<GUITexture>().color = new Color(0.5f,0.5f,0.5f,0.2f);
		}


		if(Btn_Watch_Video.GetScreenRect().Contains(Pos))
		{
			isWatchVideoClicked = true;
		    Btn_Watch_Video.GetComponent<GUITexture>().color = new Color(0.5f, 0.5f, 0.5f, 0.2f);
		}

		if(Btn_Target.GetScreenRect().Contains(Pos))
		{
			// Start deactivates Btn_Target in mode 1, and this check stops the hidden button from
			// toggling the panel.
			if(Btn_Target.gameObject.activeInHierarchy)
			{
				if(!Is_Up)
				{
					// Raising moves the panel to local y 0 and the button to 0.78. Lowering moves
					// them back to 0.20 and 0.92. Both moves take 0.5 s.
					iTween.MoveTo(TargetPanelNew.gameObject, iTween.Hash("y", 0, "time", 0.5f, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeInOutSine));
					iTween.MoveTo(Btn_Target.gameObject, iTween.Hash("y", 0.78, "time", 0.5f, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeInOutSine));

					Btn_Target.texture = Btn_Target2;

					Is_Up = true;
				}
				else
				{
					iTween.MoveTo(TargetPanelNew.gameObject, iTween.Hash("y", 0.20, "time", 0.5f, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeInOutSine));
					iTween.MoveTo(Btn_Target.gameObject, iTween.Hash("y", 0.92, "time", 0.5f, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeInOutSine));

					Btn_Target.texture = Btn_Target1;

					Is_Up = false;
				}

				// After the target button has been used, the help hint is hidden and
				// Is_TargetHelpNeed is stored as "true". Because of that, the "false" check in
				// ButtonEventUp does not show the hint again.
				TargetBtnHelp.GetComponent<GUITexture>().color = new Color(0.5f, 0.5f, 0.5f, 0.0f);

				if(TargetBtnHelp_Text != null)
				{
					TargetBtnHelp_Text.GetComponent<GUIText>().color = new Color(0, 0, 0, 0);
				}

				PlayerPrefs.SetString(MyGameprefs.Is_TargetHelpNeed, "true");
			}
		}

		//Exit
		if(Btn_YesExit.GetScreenRect().Contains(Pos))
		{
			// ExitPopUp_Out puts time back to 1 before the level-complete timer is zeroed.
			ExitPopUp_Out();

			GameTimerHandler.myScript.mf_LevelCompleteTimer = 0f;
		}

		if(Btn_NoExit.GetScreenRect().Contains(Pos))
		{
			ExitPopUp_Out();
		}
	}

	/// <summary>
	/// The exit popup is shown and hidden by moving it, not by enabling or disabling it. It moves
	/// to the origin here and to x -1.5 in ExitPopUp_Out. Update stops time right after this call.
	/// </summary>
	public void ExitPopUp_In()
	{
		ExitPopUp.transform.position = Vector3.zero;
	}

	public void ExitPopUp_Out()
	{
		ExitPopUp.transform.position = new Vector3(-1.5f, 0f, 0f);
		Time.timeScale = 1.0f;
	}

	/// <summary>
	/// Starts play: time runs, the pause button and Escape become usable, the scene's task panel
	/// moves out, and two joystick buttons fade to 0.25. The partial "N / " text is replaced by the
	/// full count in the next Update whenever the mode is not 1.
	/// </summary>
	public void GameOn()
	{
		print("game on");

		Time.timeScale = 1.0f;

		Is_GameStarted = true;
		
		if(Application.loadedLevelName == "City_Theme")
		{
			MissionsTask.GetComponent<CityTaskScript>().TaskOut();
		}
		else if (Application.loadedLevelName == "Forest_Final")
		{
			MissionsTask.GetComponent<ForestTaskScript>().TaskOut();
		}
		iTween.FadeTo(Btn_JoyStic1.gameObject, iTween.Hash("alpha", 0.25, "time", 0.2, "delay", 0.5, "easetype", iTween.EaseType.linear));
		iTween.FadeTo(Btn_JoyStic2.gameObject, iTween.Hash("alpha", 0.25, "time", 0.2, "delay", 0.5, "easetype", iTween.EaseType.linear));

		if(Application.loadedLevelName == "City_Theme")
		{
			Text_TargetCount.text = string.Empty + CityTaskScript.myScript.TargetCount + " / ";
		}
		else if(Application.loadedLevelName == "Forest_Final")
		{
			Text_TargetCount.text = string.Empty + ForestTaskScript.myScript.TargetCount + " / ";
		}

		print("Game On");
	}

	/// <summary>
	/// Acts on a button only when the matching press flag from ButtonEventDown is set and the
	/// release is inside that button's rectangle. It then resets all flags and colors, wherever the
	/// release happened.
	/// </summary>
	void ButtonEventUp(Vector3 Pos)
	{
		if(HelpPopUp._helpIsDisplayed)
			return;

		//Task
		if(Panel_Task.GetScreenRect().Contains(Pos))
		{
			// Acts only if the press also started on the panel, the panel is active, and the mode
			// stored in PlayerPrefs, read again here, is not 1.
			if(Is_Panel_Task)
			{
				if(Panel_Task.gameObject.activeInHierarchy)
				{
					if(PlayerPrefs.GetInt(MyGameprefs.GameMode) != 1)
					{
						// First-time hint: if Is_TargetHelpNeed is "false", the hint is shown at
						// half alpha with black text, and the flag is set to "true" so this branch
						// does not run again.
						if(PlayerPrefs.GetString(MyGameprefs.Is_TargetHelpNeed) == "false")
						{
							TargetBtnHelp.GetComponent<GUITexture>().color = new Color(0.5f, 0.5f, 0.5f, 0.5f);

							if(TargetBtnHelp_Text != null)
							{
								TargetBtnHelp_Text.GetComponent<GUIText>().color = new Color(0, 0, 0, 1);
							}

							PlayerPrefs.SetString(MyGameprefs.Is_TargetHelpNeed, "true");
						}

						// Until the Is_GameNew key exists, the hint is shown on every release over
						// the task panel, whatever the stored help flag says.
						if(!PlayerPrefs.HasKey(MyGameprefs.Is_GameNew))
						{
							TargetBtnHelp.GetComponent<GUITexture>().color = new Color(0.5f, 0.5f, 0.5f, 0.5f);

							if(TargetBtnHelp_Text != null)
							{
								TargetBtnHelp_Text.GetComponent<GUIText>().color = new Color(0, 0, 0, 1);
							}
						}

						if(!HelpPopUp._helpIsDisplayed)
						{
							// The city scene starts play inline, and the forest scene calls
							// GameOn, which also fades the joysticks in.
							if(Application.loadedLevelName == "City_Theme")
							{
								// The forest branch starts play through GameOn.
								Time.timeScale = 1.0f;
								Is_GameStarted = true;
								MissionsTask.GetComponent<CityTaskScript>().TaskOut();
							}
							else if(Application.loadedLevelName == "Forest_Final")
							{
								GameOn();
								print("r1");
							}
						}

						if(Application.loadedLevelName == "City_Theme")
						{
							Text_TargetCount.text = string.Empty + CityTaskScript.myScript.TargetCount + " / ";
						}
						else if(Application.loadedLevelName == "Forest_Final")
						{
							Text_TargetCount.text = string.Empty + ForestTaskScript.myScript.TargetCount + " / ";
						}
					}
				}
			}
		}

		// Cleared on every release, so a press that drifts off the panel does not count on a later
		// release.
		Is_Panel_Task = false;

		//Level Fail Btns
		if(Btn_Retry_LF.GetScreenRect().Contains(Pos))
		{
			// Level-fail retry goes to Menu with FromGame set to "LF", instead of reloading the
			// current scene.
			if(Is_Btn_Retry_LF)
			{
				PlayerPrefs.SetString(MyGameprefs.FromGame, "LF");
				Loading_RS.levelName = "Menu";
				Application.LoadLevel("Loading");
			}
		}

		if(Btn_Home_LF.GetScreenRect().Contains(Pos))
		{
			if(Is_Btn_Home_LF)
			{
				Loading_RS.levelName = "Menu";
				Application.LoadLevel("Loading");
			}
		}

		// Flags and colors are reset after every release, so a press that slides off a button
		// before release does nothing.
		Is_Btn_Retry_LF = false;
		Btn_Retry_LF.GetComponent<GUITexture>().color = new Color(0.5f,0.5f,0.5f,0.5f);

		Is_Btn_Home_LF = false;
		Btn_Home_LF.GetComponent<GUITexture>().color = new Color(0.5f,0.5f,0.5f,0.5f);


		// Level-complete retry moves on to the next level through Menu. At the theme's last level
		// (city 25, forest 10) it only goes to Menu. Otherwise it stores the next level, for
		// example city level 7 stores 8 in Current1Level, and sets FromGame to "LC". Any scene not
		// named City_Theme takes the forest branch.
		if(Btn_Retry_Lc.GetScreenRect().Contains(Pos))
		{
			if(Is_Btn_Retry_Lc)
			{
				if(Application.loadedLevelName == "City_Theme")
				{
					if(CityTaskScript.myScript.CurrentLevel >= 25)
					{
						Loading_RS.levelName = "Menu";
						Application.LoadLevel("Loading");
					}
					else
					{
						PlayerPrefs.SetString(MyGameprefs.FromGame, "LC");
						PlayerPrefs.SetInt(MyGameprefs.Current1Level, CityTaskScript.myScript.CurrentLevel + 1);


						Loading_RS.levelName = "Menu";
						Application.LoadLevel("Loading");
					}

				}
				else
				{
					if(ForestTaskScript.myScript.CurrentLevel >= 10)
					{
						PlayerPrefs.SetString(MyGameprefs.FromGame, string.Empty);
						Loading_RS.levelName = "Menu";
						Application.LoadLevel("Loading");
					}
					else
					{
						PlayerPrefs.SetInt(MyGameprefs.Current2Level, ForestTaskScript.myScript.CurrentLevel + 1);
						PlayerPrefs.SetString(MyGameprefs.FromGame, "LC");
						Loading_RS.levelName = "Menu";
						Application.LoadLevel("Loading");
					}
				}

			}
		}

		if(Btn_Watch_Video.GetScreenRect().Contains(Pos))
		{
			// Requested only when the press also began on this button.
			if(isWatchVideoClicked)
            {
                AdsManager.Instance.ShowRewardedVideo(RewardType.Coins);
            }
		}

		if(Btn_Home_Lc != null)
		{
			if(Btn_Home_Lc.GetScreenRect().Contains(Pos) || (Btn_Home_Lc2 != null && Btn_Home_Lc2.GetScreenRect().Contains(Pos)))
			{
				if(Is_Btn_Home_Lc)
				{
					Loading_RS.levelName = "Menu";
					Application.LoadLevel("Loading");
				}
			}
		}

		Is_Btn_Retry_Lc = false;
		Btn_Retry_Lc.GetComponent<GUITexture>().color = new Color(0.5f,0.5f,0.5f,0.5f);

		Is_Btn_Home_Lc = false;
		Btn_Home_Lc.GetComponent<GUITexture>().color = new Color(0.5f,0.5f,0.5f,0.5f);

		isWatchVideoClicked = false;
		Btn_Watch_Video.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	}

	/// <summary>
	/// Lowers the target panel and resets its texture, hides the pause button, the target button
	/// and all joysticks, and fades the menu in with 0.1 s steps: title at 0.1 s, resume 0.2 s,
	/// retry 0.3 s, home 0.4 s, Btn_Mg 0.5 s. Each button becomes clickable only when its fade
	/// reaches 0.5.
	/// </summary>
	void PauseIn ()
	{
		iTween.MoveTo(TargetPanelNew.gameObject, iTween.Hash("y", 0.20, "time", 0.5f, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeInOutSine));
		iTween.MoveTo(Btn_Target.gameObject, iTween.Hash("y", 0.92, "time", 0.2f, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeInOutSine));

		Btn_Target.texture = Btn_Target1;

		iTween.FadeTo(Btn_Target.gameObject, iTween.Hash("alpha", 0.0, "time", 0.2, "delay", 0, "easetype", iTween.EaseType.linear));

		Is_Up = false;

		iTween.FadeTo(Btn_Pause.gameObject, iTween.Hash("alpha", 0.0, "time", 0.2, "delay", 0, "easetype", iTween.EaseType.linear));
		iTween.FadeTo(BlackPNG.gameObject, iTween.Hash("alpha", 0.25, "time", 0.2, "delay", 0, "easetype", iTween.EaseType.linear));
		iTween.FadeTo(PausePanel.gameObject, iTween.Hash("alpha", 0.5, "time", 0.2, "delay", 0, "easetype", iTween.EaseType.linear));
		iTween.FadeTo(TtlPause.gameObject, iTween.Hash("alpha", 0.5, "time", 0.2, "delay", 0.1, "easetype", iTween.EaseType.linear));
		iTween.FadeTo(Btn_Resume.gameObject, iTween.Hash("alpha", 0.5, "time", 0.2, "delay", 0.2, "easetype", iTween.EaseType.linear));
		iTween.FadeTo(Btn_Retry.gameObject, iTween.Hash("alpha", 0.5, "time", 0.2, "delay", 0.3, "easetype", iTween.EaseType.linear));
		iTween.FadeTo(Btn_Home.gameObject, iTween.Hash("alpha", 0.5, "time", 0.2, "delay", 0.4, "easetype", iTween.EaseType.linear));
		iTween.FadeTo(Btn_Mg.gameObject, iTween.Hash("alpha", 0.5, "time", 0.2, "delay", 0.5, "easetype", iTween.EaseType.linear));

		iTween.FadeTo(Btn_JoyStic1.gameObject, iTween.Hash("alpha", 0, "time", 0.2, "delay", 0, "easetype", iTween.EaseType.linear));
		iTween.FadeTo(Btn_JoyStic2.gameObject, iTween.Hash("alpha", 0, "time", 0.2, "delay", 0, "easetype", iTween.EaseType.linear));
		iTween.FadeTo(Btn_JoyStic3.gameObject, iTween.Hash("alpha", 0, "time", 0.2, "delay", 0, "easetype", iTween.EaseType.linear));
		iTween.FadeTo(Btn_JoyStic4.gameObject, iTween.Hash("alpha", 0, "time", 0.2, "delay", 0, "easetype", iTween.EaseType.linear));
	}

	/// <summary>
	/// Reverses PauseIn: the pause and target buttons return to 0.5 at once, and the menu items
	/// fade out in reverse order. After 0.5 s the first two joysticks return to 0.5 and the other
	/// two to 0.25.
	/// </summary>
	void PauseOut()
	{
		iTween.FadeTo(Btn_Pause.gameObject, iTween.Hash("alpha", 0.5, "time", 0.2, "delay", 0, "easetype", iTween.EaseType.linear));
		iTween.FadeTo(Btn_Target.gameObject, iTween.Hash("alpha", 0.5, "time", 0.2, "delay", 0, "easetype", iTween.EaseType.linear));
		iTween.FadeTo(BlackPNG.gameObject, iTween.Hash("alpha", 0.0, "time", 0.2, "delay", 0.5, "easetype", iTween.EaseType.linear));
		iTween.FadeTo(PausePanel.gameObject, iTween.Hash("alpha", 0.0, "time", 0.2, "delay", 0.5, "easetype", iTween.EaseType.linear));
		iTween.FadeTo(TtlPause.gameObject, iTween.Hash("alpha", 0.0, "time", 0.2, "delay", 0.4, "easetype", iTween.EaseType.linear));
		iTween.FadeTo(Btn_Resume.gameObject, iTween.Hash("alpha", 0.0, "time", 0.2, "delay", 0.3, "easetype", iTween.EaseType.linear));
		iTween.FadeTo(Btn_Retry.gameObject, iTween.Hash("alpha", 0.0, "time", 0.2, "delay", 0.2, "easetype", iTween.EaseType.linear));
		iTween.FadeTo(Btn_Home.gameObject, iTween.Hash("alpha", 0.0, "time", 0.2, "delay", 0.1, "easetype", iTween.EaseType.linear));
		iTween.FadeTo(Btn_Mg.gameObject, iTween.Hash("alpha", 0.0, "time", 0.2, "delay", 0, "easetype", iTween.EaseType.linear));

		iTween.FadeTo(Btn_JoyStic1.gameObject, iTween.Hash("alpha", 0.50, "time", 0.2, "delay", 0.5, "easetype", iTween.EaseType.linear));
		iTween.FadeTo(Btn_JoyStic2.gameObject, iTween.Hash("alpha", 0.50, "time", 0.2, "delay", 0.5, "easetype", iTween.EaseType.linear));
		iTween.FadeTo(Btn_JoyStic3.gameObject, iTween.Hash("alpha", 0.25, "time", 0.2, "delay", 0.5, "easetype", iTween.EaseType.linear));
		iTween.FadeTo(Btn_JoyStic4.gameObject, iTween.Hash("alpha", 0.25, "time", 0.2, "delay", 0.5, "easetype", iTween.EaseType.linear));

		if(Application.platform == RuntimePlatform.Android)
		{
		}
	}

	/// <summary>
	/// Called through Invoke after a pause, and directly when Escape opens the exit popup.
	/// </summary>
	void TimeOff ()
	{
		Time.timeScale = 0.0f;
	}

	bool Is_CompletePageShown;
	/// <summary>
	/// Is_CompletePageShown makes this show the complete page once per instance, however often it
	/// is called.
	/// </summary>
	void Complete()
	{
		if(Is_CompletePageShown == false)
		{
			Is_CompletePageShown = true;
			GameHandler.ins.ShowCompletePage();
		}
	}

	/// <summary>
	/// Unlike Complete, this has no once-only guard, so every call reaches GameHandler.
	/// </summary>
	public void LevelCompleteIn ()
	{
		GameHandler.ins.ShowCompletePage();
	}

	/// <summary>
	/// Plays both win sounds, raises the unlocked level count before the popup appears, and then
	/// activates the win popup.
	/// </summary>
	public void LevelUpPopup ()
	{
		Sound_LevelComp1.GetComponent<AudioSource>().Play();
		Sound_LevelComp2.GetComponent<AudioSource>().Play();

		CheckUnLocks();
		Check_UnLckAllPopUps();

		LevelWin_PopUp.SetActive (true);
	}

	/// <summary>
	/// The Is_GameNew key separates the first run from later ones. The first call slides Text_Congo
	/// in, starts Btn_Home_Lc2's animation and then writes the key. Later calls start the three
	/// level-complete button animations through the PlayCount integer. LFBtnsAnimIn uses the same
	/// key, so whichever runs first uses up the first-run path.
	/// </summary>
	void LCBtnsAnimIn ()
	{
		if(!PlayerPrefs.HasKey(MyGameprefs.Is_GameNew))
		{
			if(Text_Congo != null)
			{
				iTween.MoveTo(Text_Congo.gameObject, iTween.Hash("y", 0.25, "time", 0.25f, "islocal", true, "delay", 0.2, "easetype", iTween.EaseType.linear));
			}

			if(Btn_Home_Lc2 != null)
			{
				Btn_Home_Lc2.gameObject.GetComponent<Animator>().SetInteger("PlayCount", 1);
			}

			PlayerPrefs.SetString(MyGameprefs.Is_GameNew, "false");
		}
		else
		{
			Btn_Retry_Lc.gameObject.GetComponent<Animator>().SetInteger("PlayCount", 1);
			Btn_Home_Lc.gameObject.GetComponent<Animator>().SetInteger("PlayCount", 1);
			Btn_Mg_LC.gameObject.GetComponent<Animator>().SetInteger("PlayCount", 1);
		}
	}

	void levelConpleteAdd(){
		// Stored as the string "true". Check_UnLckAllPopUps compares these dinosaur keys against
		// the string "false".
		PlayerPrefs.SetString(MyGameprefs.UnLckDino2, "true");
	}

	public void LevelFailIn ()
	{
		GameHandler.ins.ShowFailPage();
    }

	/// <summary>
	/// The fail popup is staged 0.4 s apart: panel fade at 0 s, title at 0.4 s, stars at 0.8 s and
	/// buttons at 1.2 s, each lasting 0.35 s. The ad status delay is the manager's levelFailAdDelay
	/// minus 0.2 s.
	/// </summary>
	public void LevelFailPopUp ()
	{
		Sound_LevelFail.GetComponent<AudioSource>().Play();

		print("Level Fail Popup");

		delay = 0.0f;
		
		iTween.FadeTo(BlackPNG.gameObject, iTween.Hash("alpha", 0.0, "time", 0.2, "delay", 0, "easetype", iTween.EaseType.linear));
		iTween.FadeTo(Panel_Lf.gameObject, iTween.Hash("alpha", 1, "time", 0.35, "delay", delay, "easetype", iTween.EaseType.easeInOutExpo));
		
		delay = delay + 0.4f;
		iTween.MoveTo(Ttl_Lf.gameObject, iTween.Hash("y", 0.58, "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInOutExpo));

		delay = delay + 0.4f;
		iTween.FadeTo(StarsAll.gameObject, iTween.Hash("alpha", 1, "time", 0.35, "delay", delay, "easetype", iTween.EaseType.easeInOutExpo));

		delay = delay + 0.4f;
		iTween.MoveTo(Btn_Home_LF.gameObject, iTween.Hash("y", 0.23, "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInOutExpo));
		iTween.MoveTo(Btn_Retry_LF.gameObject, iTween.Hash("y", 0.23, "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInOutExpo));
		iTween.MoveTo(Btn_Mg_LF.gameObject, iTween.Hash("y", 0.23, "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInOutExpo));

		MoreGames.SetActive (true);

        AdsManager.Instance.SetStatusWithDelay(ReachedPage.LevelFail, AdsManager.Instance.levelFailAdDelay - 0.2f, 0);
    }

	void LFBtnsAnimIn ()
	{
		if(!PlayerPrefs.HasKey(MyGameprefs.Is_GameNew))
		{
			if(Btn_Home_Lc2 != null)
			{
				Btn_Home_Lc2.gameObject.GetComponent<Animator>().SetInteger("PlayCount", 1);
			}
			PlayerPrefs.SetString(MyGameprefs.Is_GameNew, "false");
		}
		else
		{
			Btn_Retry_LF.gameObject.GetComponent<Animator>().SetInteger("PlayCount", 1);
			Btn_Home_LF.gameObject.GetComponent<Animator>().SetInteger("PlayCount", 1);
			Btn_Mg_LF.gameObject.GetComponent<Animator>().SetInteger("PlayCount", 1);
		}
	}

	/// <summary>
	/// Sets PlayCount to 2 on the three level-fail button Animators, the value after the 1 used by
	/// LFBtnsAnimIn.
	/// </summary>
	void LFBtnsAnimOut ()
	{
		Btn_Retry_LF.gameObject.GetComponent<Animator>().SetInteger("PlayCount", 2);
		Btn_Home_LF.gameObject.GetComponent<Animator>().SetInteger("PlayCount", 2);
		Btn_Mg_LF.gameObject.GetComponent<Animator>().SetInteger("PlayCount", 2);
	}

	/// <summary>
	/// Copies the in-game score from the theme's collider script and hides the controls instantly
	/// using zero-length fades. It then dims the screen, slides the title and score panel in at 0.5
	/// s, the score text at 0.7 s and the total at 1.1 s. The level-fail buttons animate after 0.7
	/// s.
	/// </summary>
	public void TimesUpIn()
	{
		Sound_TimeUp.GetComponent<AudioSource>().Play();

		if(Application.loadedLevelName == "City_Theme")
		{
			Text_Score_Lc.text = DinoCollider.myScript.Text_ScoreInGame.text;
		}
		else
		{
			Text_Score_Lc.text = DinoCollider_F.myScript.Text_ScoreInGame.text;
		}

		iTween.FadeTo(Btn_Pause.gameObject, iTween.Hash("alpha", 0.0, "time", 0, "delay", 0, "easetype", iTween.EaseType.linear));
		iTween.FadeTo(Btn_Target.gameObject, iTween.Hash("alpha", 0.0, "time", 0, "delay", 0, "easetype", iTween.EaseType.linear));

		iTween.FadeTo(Btn_JoyStic1.gameObject, iTween.Hash("alpha", 0.0, "time", 0, "delay", 0, "easetype", iTween.EaseType.linear));
		iTween.FadeTo(Btn_JoyStic2.gameObject, iTween.Hash("alpha", 0.0, "time", 0, "delay", 0, "easetype", iTween.EaseType.linear));
		iTween.FadeTo(Btn_JoyStic3.gameObject, iTween.Hash("alpha", 0.0, "time", 0, "delay", 0, "easetype", iTween.EaseType.linear));
		iTween.FadeTo(Btn_JoyStic4.gameObject, iTween.Hash("alpha", 0.0, "time", 0, "delay", 0, "easetype", iTween.EaseType.linear));

		iTween.FadeTo(Btn_Cam.gameObject, iTween.Hash("alpha", 0.0, "time", 0.2, "delay", 0, "easetype", iTween.EaseType.linear));
		iTween.FadeTo(BlackPNG.gameObject, iTween.Hash("alpha", 0.25, "time", 0.2, "delay", 0, "easetype", iTween.EaseType.linear));
		iTween.FadeTo(Panel_Lf.gameObject, iTween.Hash("alpha", 0.5, "time", 0.2, "delay", 0, "easetype", iTween.EaseType.linear));
		
		iTween.MoveTo(Ttl_TimesUp.gameObject, iTween.Hash("y", 0.80, "time", 0.25f, "islocal", true, "delay", 0.5, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(ScorePanle.gameObject, iTween.Hash("y", 0.6, "time", 0.25f, "islocal", true, "delay", 0.5, "easetype", iTween.EaseType.linear));
		iTween.FadeTo(ScorePanle.gameObject, iTween.Hash("alpha", 0.5, "time", 0.2, "delay", 0.5, "easetype", iTween.EaseType.linear));

		iTween.MoveTo(Text_Score_Lc.gameObject, iTween.Hash("x", 0.875, "y", 0.675, "time", 0.25f, "islocal", true, "delay", 0.7, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(Text_Total_Lc.gameObject, iTween.Hash("x", 0.875, "y", 0.625, "time", 0.25f, "islocal", true, "delay", 1.1, "easetype", iTween.EaseType.linear));

		Invoke("LFBtnsAnimIn", 0.7f);

        // This ad delay is levelFailAdDelay minus 1.5 s, earlier than the 0.2 s offset in
        // LevelFailPopUp.
        AdsManager.Instance.SetStatusWithDelay(ReachedPage.LevelFail, AdsManager.Instance.levelFailAdDelay - 1.5f, 0);
    }

	public void CheckUnLocks()
	{
		// The next level of the theme is unlocked, up to the last: city 25, forest 10.
		if(Application.loadedLevelName == "City_Theme")
		{
			// Max stops a replay from lowering progress, and Min caps it at the theme's last
			// level. Replaying city level 3 with 10 unlocked keeps 10. Finishing level 25 gives
			// Min(26, 25) = 25. City progress is held in PlayerProgress.gameData, while forest
			// progress goes to PlayerPrefs.
			PlayerProgress.gameData.cityUnlockedLevels = Mathf.Max(PlayerProgress.gameData.cityUnlockedLevels, Mathf.Min(CityTaskScript.myScript.CurrentLevel + 1, 25));
		}
		else if(Application.loadedLevelName == "Forest_Final")
		{
			PlayerPrefs.SetInt(MyGameprefs.UnLckLevels2, Mathf.Max(PlayerPrefs.GetInt(MyGameprefs.UnLckLevels2), Mathf.Min(ForestTaskScript.myScript.CurrentLevel + 1, 10)));
		}
	}

	public void Check_UnLckAllPopUps()
	{
		if(Application.loadedLevelName == "City_Theme")
		{
			if(CityTaskScript.myScript.CurrentLevel == 3 || CityTaskScript.myScript.CurrentLevel == 6 || CityTaskScript.myScript.CurrentLevel == 9 || CityTaskScript.myScript.CurrentLevel == 14)
			{
				if(PlayerPrefs.GetInt(MyGameprefs.UnLckLevels1) > 24 && PlayerPrefs.GetInt(MyGameprefs.UnLckLevels2) <= 9)
				{
				}
			}

			if(CityTaskScript.myScript.CurrentLevel == 4 || CityTaskScript.myScript.CurrentLevel == 7 || CityTaskScript.myScript.CurrentLevel == 11 || CityTaskScript.myScript.CurrentLevel == 15 || 
			   CityTaskScript.myScript.CurrentLevel == 19 || CityTaskScript.myScript.CurrentLevel == 23)
			{
				if(PlayerPrefs.GetString(MyGameprefs.UnLckDino2) == "false" && PlayerPrefs.GetString(MyGameprefs.UnLckDino3) == "false" && PlayerPrefs.GetString(MyGameprefs.UnLckDino4) == "false" && PlayerPrefs.GetString(MyGameprefs.UnLckDino5) == "false")
				{
				}
			}

			if(CityTaskScript.myScript.CurrentLevel == 2 || CityTaskScript.myScript.CurrentLevel == 5 || CityTaskScript.myScript.CurrentLevel == 10)
			{
				if(PlayerPrefs.GetString(MyGameprefs.Is_RateDone) == "false")
				{
				}
			}
		}

		if(Application.loadedLevelName == "Forest_Final")
		{
			if(ForestTaskScript.myScript.CurrentLevel == 3)
			{
				if(PlayerPrefs.GetInt(MyGameprefs.UnLckLevels1) > 24 && PlayerPrefs.GetInt(MyGameprefs.UnLckLevels2) <= 9)
				{
				}
			}
			else if(ForestTaskScript.myScript.CurrentLevel == 6)
			{
				if(PlayerPrefs.GetInt(MyGameprefs.UnLckLevels1) > 24 && PlayerPrefs.GetInt(MyGameprefs.UnLckLevels2) <= 9)
				{
				}
			}
			else if(ForestTaskScript.myScript.CurrentLevel == 9)
			{
				if(PlayerPrefs.GetInt(MyGameprefs.UnLckLevels1) > 24 && PlayerPrefs.GetInt(MyGameprefs.UnLckLevels2) <= 9)
				{
				}
			}

			if(ForestTaskScript.myScript.CurrentLevel == 4 || ForestTaskScript.myScript.CurrentLevel == 7)
			{
				if(PlayerPrefs.GetString(MyGameprefs.UnLckDino2) == "false" && PlayerPrefs.GetString(MyGameprefs.UnLckDino3) == "false" && PlayerPrefs.GetString(MyGameprefs.UnLckDino4) == "false" && PlayerPrefs.GetString(MyGameprefs.UnLckDino5) == "false")
				{
				}
			}

			if(ForestTaskScript.myScript.CurrentLevel == 2 || ForestTaskScript.myScript.CurrentLevel == 5 || ForestTaskScript.myScript.CurrentLevel == 10)
			{
				if(PlayerPrefs.GetString(MyGameprefs.Is_RateDone) == "false")
				{
				}
			}
		}
	}
}
