using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

/// <summary>
/// The host's part of the scenes: the objects each scene holds, wired as the scripts expect, with
/// blank placeholders for art. Positions and sizes of GUI elements are in viewport units.
/// </summary>
public static class Scenes
{
	static readonly string[] CityTags =
	{
		"Hydrant", "ElectroPole", "WoodFench", "StreetLight", "MailBox", "Tree_Palm", "Tree_Big", "Tree_Tall", "Tree_Fat",
		"Home_Container", "Dumpster", "GarbageCan", "GarbageBag", "Electric_Boxes", "RoadBarrier", "SignBoard", "Chair_Wood",
		"Bench", "Box_Paper", "Fench_Iron", "Vehicle", "VehicleOld", "People", "PeopleNew",
	};

	static readonly string[] ForestTags = { "Tree", "Sheep", "Bear", "Stag", "Zebra", "Cow", "DinoChild1", "DinoChild2", "DinoChild3", "DinoChild5" };

	public static void Register()
	{
		EngineHost.RegisterScene("City_Theme", () => Level(true));
		EngineHost.RegisterScene("Forest_Final", () => Level(false));
		EngineHost.RegisterScene("Loading", () => Make("Loading", Vector3.zero, null, typeof(Loading_RS)));
		EngineHost.RegisterScene("Menu", Menu);
	}

	public static GameObject Make(string name, Vector3 position, Transform parent, params Type[] components)
	{
		GameObject o = new GameObject(name, components);
		o.transform.parent = parent;
		o.transform.localPosition = position;
		return o;
	}

	static GUITexture Texture(string name, float x, float y, float width, float height, float alpha, Transform parent = null)
	{
		GUITexture t = Make(name, new Vector3(x, y, 0f), parent, typeof(GUITexture)).GetComponent<GUITexture>();
		t.transform.localScale = new Vector3(width, height, 1f);
		t.color = new Color(0.5f, 0.5f, 0.5f, alpha);
		return t;
	}

	static GUIText Label(string name, float x, float y, string text = "", Transform parent = null)
	{
		GUIText t = Make(name, new Vector3(x, y, 0f), parent, typeof(GUIText)).GetComponent<GUIText>();
		t.text = text;
		return t;
	}

	/// <summary>A button that plays in and out through its Animator.</summary>
	static GUITexture Button(string name, float x, float y, Transform parent = null)
	{
		GUITexture t = Texture(name, x, y, 0.08f, 0.1f, 0.5f, parent);
		t.gameObject.AddComponent<Animator>();
		return t;
	}

	static int blanks;

	/// <summary>
	/// Gives each unwired GUITexture, GUIText, Texture or GameObject field of script a blank object
	/// named after the field (a transparent texture with a small rect of its own along the bottom
	/// edge; a GameObject named Sound... gets an AudioSource); the fields named in keepNull stay
	/// unwired, as the scripts allow.
	/// </summary>
	static void Fill(object script, params string[] keepNull)
	{
		foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			if (f.GetValue(script) != null || keepNull.Contains(f.Name)) continue;
			if (f.FieldType == typeof(GUITexture)) f.SetValue(script, Texture(f.Name, 0.01f + 0.02f * (blanks++ % 50), 0.01f, 0.02f, 0.02f, 0f));
			else if (f.FieldType == typeof(GUIText)) f.SetValue(script, Label(f.Name, 0f, 0f));
			else if (f.FieldType == typeof(Texture)) f.SetValue(script, new Texture { name = f.Name });
			else if (f.FieldType == typeof(GameObject))
			{
				GameObject blank = Make(f.Name, Vector3.zero, null, f.Name.StartsWith("Sound") ? new[] { typeof(AudioSource) } : Type.EmptyTypes);
				blank.SetActive(f.Name.StartsWith("Sound"));
				f.SetValue(script, blank);
			}
		}
	}

	/// <summary>City_Theme (city) or Forest_Final.</summary>
	static void Level(bool city)
	{
		Make("Sound_PlayArea", Vector3.zero, null, typeof(AudioSource));

		// The camera follows the dino from behind; its script eases it to the Playerpos anchor.
		GameObject camera = Make("Main Camera", new Vector3(-8f, 4f, 0f), null, typeof(Camera), typeof(CameraBehaviour));
		camera.tag = "MainCamera";
		camera.transform.eulerAngles = new Vector3(0f, 90f, 0f);
		camera.GetComponent<CameraBehaviour>().pitch = 5f;

		PlayArea hud = Hud();

		// The mission card: a panel over a dimmed screen, with ten picture cards (each an Image
		// with its text as first child) that the task script shows as it picks the targets.
		GameObject missions = Make("MissionsTask", Vector3.zero, null, city ? typeof(CityTaskScript) : typeof(ForestTaskScript));
		GUITexture panel = Texture("Panel_Task", 0.5f, 0.5f, 0.6f, 0.5f, 0.5f);
		GameObject[] cards = new GameObject[10];
		Sprite[] sprites = new Sprite[10];
		for (int i = 0; i < 10; i++)
		{
			cards[i] = Make("Card" + (i + 1), new Vector3(-0.2f + 0.1f * i, 0f, 0f), panel.transform, typeof(RectTransform), typeof(Image));
			Make("CardText" + (i + 1), Vector3.zero, cards[i].transform, typeof(Text));
			cards[i].SetActive(false);
			sprites[i] = new Sprite { name = "TaskPicture" + i, rect = new Rect(0f, 0f, 100f + 10f * i, 80f + 5f * i) };
		}
		hud.MissionsTask = missions;
		hud.Panel_Task = panel;
		Fill(hud, "Intro_Text", "Text_Congo", "Help1_Text1", "Help1_Text2");
		dynamic task = city ? missions.GetComponent<CityTaskScript>() : missions.GetComponent<ForestTaskScript>();
		task.PanelTask = panel;
		task.Ttl_missions = Texture("Ttl_missions", 0.5f, 0.8f, 0.3f, 0.1f, 0.5f);
		task.BlackPng = hud.BlackPNG;
		task.tasks = cards;
		task.taskimg = sprites;
		if (city)
		{
			task.nos = new System.Collections.Generic.List<int>();
			Fill(task);
		}

		// The target counters: five texts over five panels on the target panel.
		TextForTargets targets = Make("TextForTargets", Vector3.zero, null, typeof(TextForTargets)).GetComponent<TextForTargets>();
		targets.PanelObj = hud.TargetPanelNew;
		targets.Tex_Panels = Enumerable.Range(0, 5).Select(i => Texture("TargetPanel" + (i + 1), 0.3f + 0.1f * i, 0.7f, 0.08f, 0.08f, 0f, hud.TargetPanelNew.transform)).ToArray();
		targets.Text_Targets = Enumerable.Range(0, 5).Select(i => Label("TargetText" + (i + 1), 0.3f + 0.1f * i, 0.7f, "", hud.TargetPanelNew.transform)).ToArray();
		targets.Icons = new Texture[0];

		// The rising "+N" score texts are copies of hidden templates.
		Text_Up up = Make("Text_Up", new Vector3(0.5f, 0.5f, 0f), null, typeof(Text_Up), typeof(GUIText)).GetComponent<Text_Up>();
		up.MainText = Make("MainText", Vector3.zero, null, typeof(GUIText), typeof(TextUPtween));
		up.MainText.GetComponent<TextUPtween>().Is_Pos1 = true;
		up.MainText.SetActive(false);
		up.MainText2 = Make("MainText2", Vector3.zero, null, typeof(GUIText), typeof(TextUPtween));
		up.MainText2.GetComponent<TextUPtween>().Is_Pos2 = true;
		up.MainText2.SetActive(false);

		// The dino: the chosen one of five models (tagged Dino, facing the dino's forward, +x),
		// each with the camera's Playerpos anchor behind it.
		GameObject startpos = Make("startpos", Vector3.zero, null);
		GameObject dino = Make("Dino", Vector3.zero, null, typeof(DinoController), city ? typeof(DinoCollider) : typeof(DinoCollider_F), typeof(Common), typeof(Rigidbody), typeof(Collider));
		dino.tag = "Dinos";
		dino.GetComponent<Rigidbody>().mass = 500f;
		DinoController controller = dino.GetComponent<DinoController>();
		controller.MyDino = new[] { "Trex", "Raptor", "anky", "Steg", "Spino" }.Select(name =>
		{
			GameObject model = Make(name, Vector3.zero, dino.transform, typeof(Animator), typeof(Animation));
			model.tag = "Dino";
			model.transform.localEulerAngles = new Vector3(0f, 90f, 0f);
			Make("Playerpos", new Vector3(0f, 4f, -8f), model.transform).tag = "Playerpos";
			model.SetActive(false);
			return model;
		}).ToArray();
		controller.startpos = startpos;
		Fill(controller);
		dynamic collider = city ? dino.GetComponent<DinoCollider>() : dino.GetComponent<DinoCollider_F>();
		collider.Text_ScoreInGame = hud.Text_Score;
		Fill(collider);

		// What the dino smashes: a few objects of each tag, ahead of it.
		string[] tags = city ? CityTags : ForestTags;
		for (int t = 0; t < tags.Length; t++)
		{
			for (int i = 0; i < 4; i++)
			{
				GameObject o = Make(tags[t] + (i + 1), new Vector3(10f + 3f * t, 0f, -4.5f + 3f * i), null, typeof(Collider));
				o.tag = tags[t];
				if (!city && tags[t] != "Tree")
				{
					o.AddComponent<NavMeshAgent>();
					o.AddComponent<Animator>();
					o.AddComponent<Rigidbody>();
					o.AddComponent<RoamAnim1>();
				}
				if (tags[t] == "Vehicle" || tags[t].StartsWith("People")) o.AddComponent<Animator>();
				if (tags[t].StartsWith("People")) o.AddComponent<PeopleRunning>();
			}
		}

		if (city)
		{
			GameObject enemy = Make("Enemy", new Vector3(40f, 0f, 30f), null, typeof(AIBehaviour), typeof(NavMeshAgent), typeof(Animator), typeof(Common), typeof(Collider));
			enemy.tag = "Enemy";
			enemy.GetComponent<AIBehaviour>().actiontime = 1f;
			// A scene's array is empty, never null: this enemy has no waypoints.
			enemy.GetComponent<AIBehaviour>().points = new GameObject[0];
		}

		Make("GameTimerHandler", Vector3.zero, null, typeof(GameTimerHandler));
		Make("GameHandler", Vector3.zero, null, typeof(GameHandler));
		// Last, so that its Start (arcade's clock) follows the task script's.
		Make("GamePlayScript", Vector3.zero, null, typeof(GamePlayScript)).GetComponent<GamePlayScript>().TaskObj = missions;
	}

	/// <summary>PlayArea and the GUI it drives; what it shows later starts hidden.</summary>
	static PlayArea Hud()
	{
		PlayArea hud = Make("PlayArea", Vector3.zero, null, typeof(PlayArea)).GetComponent<PlayArea>();
		hud.BlackPNG = Texture("BlackPNG", 0.5f, 0.5f, 1f, 1f, 0.4f);

		hud.TimePanel = Texture("TimePanel", 0.5f, 0.95f, 0.12f, 0.08f, 0.5f);
		hud.Text_Time = Label("Text_Time", 0.5f, 0.95f);
		hud.ScorePanel = Texture("ScorePanel", 0.2f, 0.95f, 0.12f, 0.08f, 0.5f);
		hud.Text_Score = Label("Text_Score", 0.2f, 0.95f, "0");
		hud.TargetPanel = Texture("TargetPanel", 0.7f, 0.95f, 0.12f, 0.08f, 0.5f);
		hud.Text_TargetCount = Label("Text_TargetCount", 0.7f, 0.95f);
		hud.Btn_Pause = Texture("Btn_Pause", 0.95f, 0.92f, 0.06f, 0.1f, 0.5f);
		hud.Btn_Target = Texture("Btn_Target", 0.85f, 0.92f, 0.06f, 0.1f, 0.5f);
		hud.TargetPanelNew = Make("TargetPanelNew", new Vector3(0f, 0.2f, 0f), null);
		hud.TargetBtnHelp = Texture("TargetBtnHelp", 0.85f, 0.8f, 0.1f, 0.06f, 0f);
		hud.TargetBtnHelp_Text = Label("TargetBtnHelp_Text", 0.85f, 0.8f, "Tap to see your targets");
		hud.TargetBtnHelp_Text.color = new Color(0f, 0f, 0f, 0f);
		hud.Btn_JoyStic1 = Texture("Btn_JoyStic1", 0.08f, 0.15f, 0.08f, 0.12f, 0.5f);
		hud.Btn_JoyStic2 = Texture("Btn_JoyStic2", 0.18f, 0.15f, 0.08f, 0.12f, 0.5f);
		hud.Btn_JoyStic3 = Texture("Btn_JoyStic3", 0.08f, 0.3f, 0.08f, 0.12f, 0.25f);
		hud.Btn_JoyStic4 = Texture("Btn_JoyStic4", 0.18f, 0.3f, 0.08f, 0.12f, 0.25f);
		hud.Btn_Jump = Texture("Btn_Jump", 0.9f, 0.15f, 0.08f, 0.12f, 0.5f);
		hud.Btn_Cam = Texture("Btn_Cam", 0.95f, 0.75f, 0.06f, 0.1f, 0.5f);

		// The pause page.
		hud.PausePanel = Texture("PausePanel", 0.5f, 0.5f, 0.5f, 0.6f, 0f);
		hud.TtlPause = Texture("TtlPause", 0.5f, 0.75f, 0.3f, 0.1f, 0f);
		hud.Btn_Resume = Texture("Btn_Resume", 0.5f, 0.6f, 0.08f, 0.1f, 0f);
		hud.Btn_Retry = Texture("Btn_Retry", 0.4f, 0.4f, 0.08f, 0.1f, 0f);
		hud.Btn_Home = Texture("Btn_Home", 0.6f, 0.4f, 0.08f, 0.1f, 0f);
		hud.Btn_Mg = Texture("Btn_Mg", 0.5f, 0.25f, 0.08f, 0.1f, 0f);

		// The exit popup, hidden to the left until ExitPopUp_In.
		hud.ExitPopUp = Make("ExitPopUp", new Vector3(-1.5f, 0f, 0f), null);
		Texture("ExitPanel", 0.5f, 0.5f, 0.4f, 0.3f, 0.5f, hud.ExitPopUp.transform);
		hud.Btn_YesExit = Texture("Btn_YesExit", 0.38f, 0.45f, 0.08f, 0.1f, 0.5f, hud.ExitPopUp.transform);
		hud.Btn_NoExit = Texture("Btn_NoExit", 0.62f, 0.45f, 0.08f, 0.1f, 0.5f, hud.ExitPopUp.transform);

		// The complete page, shown by LevelUpPopup.
		hud.LevelWin_PopUp = Make("LevelWin_PopUp", Vector3.zero, null);
		Transform win = hud.LevelWin_PopUp.transform;
		hud.Panel_LC = Texture("Panel_LC", 0.5f, 0.5f, 0.6f, 0.7f, 0.5f, win);
		hud.Ttl_LC = Texture("Ttl_LC", 0.5f, 0.8f, 0.3f, 0.1f, 0.5f, win);
		hud.Btn_Home_Lc = Button("Btn_Home_Lc", 0.38f, 0.2f, win);
		hud.Btn_Mg_LC = Button("Btn_Mg_LC", 0.5f, 0.2f, win);
		hud.Btn_Retry_Lc = Button("Btn_Retry_Lc", 0.62f, 0.2f, win);
		hud.Btn_Home_Lc2 = Button("Btn_Home_Lc2", 0.5f, 0.08f, win);
		hud.Btn_Watch_Video = Texture("Btn_Watch_Video", 0.5f, 0.35f, 0.1f, 0.08f, 0.5f, win);

		// The fail and times-up pages: their pieces wait off screen or transparent.
		hud.Panel_Lf = Texture("Panel_Lf", 0.5f, 0.5f, 0.6f, 0.7f, 0f);
		hud.Ttl_Lf = Texture("Ttl_Lf", 0.5f, 1.3f, 0.3f, 0.1f, 0.5f);
		hud.StarsAll = Texture("StarsAll", 0.5f, 0.45f, 0.3f, 0.1f, 0f);
		hud.Btn_Home_LF = Button("Btn_Home_LF", 0.38f, -0.3f);
		hud.Btn_Retry_LF = Button("Btn_Retry_LF", 0.62f, -0.3f);
		hud.Btn_Mg_LF = Button("Btn_Mg_LF", 0.5f, -0.3f);
		hud.Ttl_TimesUp = Texture("Ttl_TimesUp", 0.5f, 1.3f, 0.3f, 0.1f, 0.5f);
		hud.ScorePanle = Texture("ScorePanle", 0.8f, -0.3f, 0.2f, 0.1f, 0f);
		hud.Text_Score_Lc = Label("Text_Score_Lc", 0.875f, -0.3f);
		hud.Text_Total_Lc = Label("Text_Total_Lc", 0.875f, -0.3f);
		return hud;
	}

	static void Menu()
	{
		GameObject camera = Make("Menu Camera", Vector3.zero, null, typeof(Camera));
		camera.tag = "MainCamera";

		// The daily-reward page, dragged sideways.
		DailyReward_Scroll daily = Make("DailyReward", Vector3.zero, null, typeof(DailyReward_Scroll)).GetComponent<DailyReward_Scroll>();
		daily.Is_DailRewardPage = true;
		daily.DragableObj = Texture("RewardDays", 0.5f, 0.6f, 1.5f, 0.2f, 0.5f).gameObject;
		daily.ScrollerObj = Make("RewardScroller", new Vector3(0.36f, 0.42f, 0f), null);
		daily.TouchTexture = Texture("DailyRewardPage", 0.5f, 0.6f, 0.8f, 0.3f, 0.5f);
		daily.Camera_DR = camera.GetComponent<Camera>();
		daily.SpeedScroll = 1;
		daily.Maxlimit = -0.5f;
		daily.Minlimit = 0.5f;

		// The upgrade page, dragged up and down.
		Upgrade_Scroll upgrade = Make("Upgrade", Vector3.zero, null, typeof(Upgrade_Scroll)).GetComponent<Upgrade_Scroll>();
		upgrade.Is_UpgradePage = true;
		upgrade.DragableObj = Texture("UpgradeList", 0.5f, 0.2f, 0.7f, 0.6f, 0.5f).gameObject;
		upgrade.ScrollerObj = Make("UpgradeScroller", new Vector3(0.95f, 0.3f, 0f), null);
		upgrade.TouchTexture = Texture("UpgradePage", 0.5f, 0.25f, 0.8f, 0.3f, 0.5f);
		upgrade.Camera_DR = daily.Camera_DR;
		upgrade.Camera_Popup = Make("Popup Camera", Vector3.zero, null, typeof(Camera)).GetComponent<Camera>();
		upgrade.Camera_Popup.gameObject.SetActive(false);
		upgrade.SpeedScroll = 1;
		upgrade.Maxlimit = 0.5f;
		upgrade.Minlimit = 0f;

		ShareButtons share = Make("ShareButtons", Vector3.zero, null, typeof(ShareButtons)).GetComponent<ShareButtons>();
		share.Btn_Fb = Texture("Btn_Fb", 0.2f, 0.92f, 0.08f, 0.1f, 0.5f);
		share.Btn_Fbm = Texture("Btn_Fbm", 0.3f, 0.92f, 0.08f, 0.1f, 0.5f);
		share.Btn_Twt = Texture("Btn_Twt", 0.4f, 0.92f, 0.08f, 0.1f, 0.5f);
		share.Btn_Wats = Texture("Btn_Wats", 0.5f, 0.92f, 0.08f, 0.1f, 0.5f);

		TextSizer sizer = Make("TextSizer", Vector3.zero, null, typeof(TextSizer)).GetComponent<TextSizer>();
		sizer.Value = 30;
		sizer.Texts = new[] { Label("Title", 0.5f, 0.82f, "Menu"), Label("Coins", 0.85f, 0.82f, "Coins 0") };

		Make("MenuMusic", Vector3.zero, null, typeof(DontDestroy), typeof(AudioSource));
	}
}
