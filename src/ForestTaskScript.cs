using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Picks each forest level's kill targets among the ten kinds, fills the mission cards with
/// picture and text and sets the level timer from the summed target, as CityTaskScript does for
/// the city.
/// </summary>
public class ForestTaskScript : MonoBehaviour {

	public static ForestTaskScript myScript;

	public GUITexture PanelTask;
	public GUITexture Ttl_missions;
	public GUITexture BlackPng;
	public int CurrentLevel;

	/// <summary>
	/// Per-kind targets, in the order of Names; they stay zero for any kind not picked this level.
	/// </summary>
	public int Count_Stag;
	public int Count_Zebra;
	public int Count_Tree;
	public int Count_Sheep;
	public int Count_Prasaaurolophs;
	public int Count_Ankylosaurus;
	public int Count_Stegosaurus;
	public int Count_Apatosaurus;
	public int Count_Bear;
	public int Count_Cow;

	public int TargetCount;
	public int TargetCountDone;
	public GameObject[] tasks;
	/// <summary>
	/// Indexed by kind 0..9, like Names.
	/// </summary>
	public Sprite[] taskimg;

	private static readonly string[] Names = { "Stags", "Zebras", "Trees", "Sheep", "Prasaaurolophs", "Ankylosaurus", "Stegosaurus", "Apatosaurus", "Bears", "Cows" };

	void Awake ()
	{
		myScript = this;
	}

	void Start ()
	{
		// The saved forest level; levels run from 1 to 10.
		CurrentLevel = Mathf.Max(1, PlayerPrefs.GetInt(MyGameprefs.UnLckLevels2));

		int[] targets = new int[10];
		if(CurrentLevel <= 3)
		{
			// Levels 1 to 3 ask for one fixed kind: 1 tree, 2 sheep, then 2 stags.
			targets[new int[] { 2, 3, 0 }[CurrentLevel - 1]] = CurrentLevel == 1 ? 1 : 2;
		}
		else
		{
			// Later levels pick 2 kinds (levels 4 to 7) or 3 (levels 8 to 10) at random, 1 or 2
			// of each.
			for(int picked = 0; picked < 1 + CurrentLevel / 4; )
			{
				int no = Random.Range(0, 10);
				if(targets[no] == 0)
				{
					targets[no] = Random.Range(1, 3);
					picked++;
				}
			}
		}

		Count_Stag = targets[0];
		Count_Zebra = targets[1];
		Count_Tree = targets[2];
		Count_Sheep = targets[3];
		Count_Prasaaurolophs = targets[4];
		Count_Ankylosaurus = targets[5];
		Count_Stegosaurus = targets[6];
		Count_Apatosaurus = targets[7];
		Count_Bear = targets[8];
		Count_Cow = targets[9];

		int card = 0;
		for(int no = 0; no < 10; no++)
		{
			if(targets[no] > 0)
			{
				TargetCount = TargetCount + targets[no];
				tasks[card].SetActive(true);
				tasks[card].GetComponent<Image>().sprite = taskimg[no];
				tasks[card].GetComponent<RectTransform>().sizeDelta = new Vector2(taskimg[no].rect.width, taskimg[no].rect.height);
				tasks[card].transform.GetChild(0).gameObject.GetComponent<Text>().text = "Destroy " + targets[no] + " " + Names[no];
				card++;
			}
		}

		// Timer: 1 target gives 60 s, 2 gives 90 s, 3 or 4 give 120 s, more give 45 s each.
		if(TargetCount == 1)
		{
			GameTimerHandler.myScript.mf_LevelCompleteTimer = 60;
		}
		else if(TargetCount == 2)
		{
			GameTimerHandler.myScript.mf_LevelCompleteTimer = 90;
		}
		else if(TargetCount <= 4)
		{
			GameTimerHandler.myScript.mf_LevelCompleteTimer = 120;
		}
		else
		{
			GameTimerHandler.myScript.mf_LevelCompleteTimer = TargetCount * 45;
		}
	}

	/// <summary>
	/// Hides the mission panel with its cards.
	/// </summary>
	public void TaskOut ()
	{
		Ttl_missions.gameObject.SetActive(false);
		PanelTask.gameObject.SetActive(false);
		BlackPng.color = new Color(0.5f, 0.5f, 0.5f, 0f);
	}
}
