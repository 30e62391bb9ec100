/*
 * Builds the destroy-objective list for the current city level and sets the level timer from it.
 * Start reads the unlocked level, then AssignTask decides how many extra tasks to roll. Check then
 * fills the shared nos list, the matching Count_ field, TargetCount and one UI slot in tasks for
 * each entry, and afterwards writes the time to GameTimerHandler. ShowTask later walks nos in the
 * same order to print progress against DinoCollider's counters. TaskIn2 and TaskOut show and hide
 * the GUITexture mission panel, and Update keeps clonehandler's local x inside a fixed range.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class CityTaskScript : MonoBehaviour {

    /// <summary>
    /// Assigned in Awake so other scripts can reach the live instance through
    /// CityTaskScript.myScript.
    /// </summary>
    public static CityTaskScript myScript;

    /// <summary>
    /// Level length in seconds. AssignTask and Check overwrite it before copying it into
    /// GameTimerHandler.myScript.mf_LevelCompleteTimer.
    /// </summary>
    public int LevelTime = 60; 
	public GUITexture PanelTask;
	public GUITexture Ttl_missions;
	public GUITexture BlackPng;
	public int level = 1;
	public int CurrentLevel;

	/// <summary>
	/// Required counts per object type. Check addresses them by objectno 0 to 9 in this declaration
	/// order, and a type that is not chosen keeps its previous value.
	/// </summary>
	public int Count_Hydrant;
	public int Count_ElectrcBox;
	public int Count_Tree;
	public int Count_MailBox;
	public int Count_HouseTrailer;
	public int Count_Vehicles;
	public int Count_StreetLight;
	public int Count_People;
	public int Count_Dumpster;
	public int Count_Electricpole;

	public GUITexture Tex_Hydrant;
	public GUITexture Tex_ElectrcBox;
	public GUITexture Tex_Tree;
	public GUITexture Tex_MailBox;
	public GUITexture Tex_HouseTrailer;
	public GUITexture Tex_Vehicles;
	public GUITexture Tex_StreetLight;
	public GUITexture Tex_People;
	public GUITexture Tex_Dumpster;
	public GUITexture Tex_Electricpole;

	public GUIText Text_Hydrant;
	public GUIText Text_ElectrcBox;
	public GUIText Text_Tree;
	public GUIText Text_MailBox;
	public GUIText Text_HouseTrailer;
	public GUIText Text_Vehicles;
	public GUIText Text_StreetLight;
	public GUIText Text_People;
	public GUIText Text_Dumpster;
	public GUIText Text_Electricpole;

	/// <summary>
	/// Sum of all rolled targets. Check only adds to it, so it starts from whatever value it
	/// already held.
	/// </summary>
	public int TargetCount;
	public int TargetCountDone;
	public GameObject clonehandler;
	public GameObject testobj;
	/// <summary>
	/// UI task slots filled in order, so slot k shows task nos[k]. It needs count+1 entries, up to
	/// 7 above level 30, and taskimg needs one sprite for each index 0 to 9.
	/// </summary>
	public GameObject[] tasks;
	/// <summary>
	/// Chosen object indices in display order. Check skips a roll already present, so entries are
	/// distinct.
	/// </summary>
	public List<int> nos;
	public Sprite[] taskimg;
	private int objectno;

    private void Awake()
    {
        myScript = this;
    }

    void Start()
	{
		
		    // The saved unlocked level drives every branch in AssignTask and Check.
		    level = PlayerProgress.gameData.cityUnlockedLevels;



        CurrentLevel = level;

		// Font size scales with screen width; for example, a 1500 px wide screen gives 20.
		Text_Hydrant.fontSize = Screen.width / 75;
		Text_ElectrcBox.fontSize = Screen.width / 75;
		Text_Tree.fontSize = Screen.width / 75;
		Text_MailBox.fontSize = Screen.width / 75;
		Text_HouseTrailer.fontSize = Screen.width / 75;
		Text_Vehicles.fontSize = Screen.width /75;
		Text_People.fontSize = Screen.width / 75;
		Text_StreetLight.fontSize = Screen.width / 75;
		Text_Dumpster.fontSize = Screen.width / 75;
		Text_Electricpole.fontSize = Screen.width / 75;


		// Must run after level is set, because AssignTask and Check branch on it.
		TaskIn ();
	}
	/// <summary>
	/// Number of extra tasks beyond the first; Check loops count+1 times.
	/// </summary>
	public int count;
	void Check()
	{

		// Each pass rolls one index from 0 to 9. A pass whose roll is already in nos adds nothing,
		// so fewer than count+1 tasks can result.
		for (int i = 0; i < count + 1; i++) {
			
			// Re-pins count on every pass for levels under 5, so only one pass runs.
			if (level < 5) {
				count = 0;
			}

            int no=Random.Range(0, 10);

			// This return leaves Check entirely and skips the timer code below. Each pass adds at
			// most one entry, so it fires only if nos already held entries when Check began.
			if (nos.Count > count) {
				return;
			}

			if (!nos.Contains (no)) {
				nos.Add (no);
				
				print ("no"+no);
                // The integer Range upper bound is exclusive, so this is 1 unless a level branch
                // below replaces it.
                int target = Random.Range(1, 2);
                // Levels 1 to 5 use fixed tasks: clearing nos and adding one index replaces the
                // roll, leaving exactly one task. Level 1 asks for 1 of index 5, level 2 for 2 of
                // index 2, level 3 for 2 of index 0, level 4 for 2 of index 1, and level 5 for 2
                // of index 4.
                if (level == 1)
                {
                    target = 1;
                    objectno = 5;
                    nos.Clear();
                    nos.Add(objectno);
                    print("reached");
                }
                
                if (level == 2)
                {
                   target = 2;
                    objectno = 2;
                    nos.Clear();
                   nos.Add(objectno);
                    print("reached");
                }
				if (level == 3)
				{
					target = 2;
					objectno = 0;
					nos.Clear();
					nos.Add(objectno);
				}
				if (level == 4)
				{
					target = 2;
					objectno = 1;
					nos.Clear();
					nos.Add(objectno);
				}
				if (level == 5)
				{
					target = 2;
					objectno = 4;
					nos.Clear();
					nos.Add(objectno);
				}
				// Levels 6 to 19 keep the rolled index with a target of 1 or 2, and level 20 and
				// up allows 1 to 4. Level 0 or below matches no branch, so objectno keeps its
				// previous value and target stays 1.
				if (level > 5 && level < 20) {

					target = Random.Range (1, 3);
					objectno = no;
					
					print("reached");
				}
                
                if (level >= 20 )
				{
					target = Random.Range (1, 5);
					objectno = no;
				
				}
					
			
				// Maps the index to its count field; each branch also adds target to TargetCount.
				if (objectno == 0) {
					Count_Hydrant = target;
					TargetCount = TargetCount + target;
				}
				if (objectno == 1) 
				{
						Count_ElectrcBox = target;
						TargetCount = TargetCount + target;
					}
				if (objectno == 2) 
				{
						Count_Tree = target;
						TargetCount = TargetCount + target;
					}
				if(objectno == 3)
				{			
						Count_MailBox = target;
						TargetCount = TargetCount + target;
				}
					
				if(objectno == 4)
				{			
						Count_HouseTrailer = target;
						TargetCount = TargetCount + target;
				}
					
				if(objectno == 5)
				{			
						Count_Vehicles = target;
						TargetCount = TargetCount + target;
				}
					
				if(objectno == 6)
				{			
						Count_StreetLight = target;
						TargetCount = TargetCount + target;
				}
					
				if(objectno == 7)
				{			
						Count_People = target;
						TargetCount = TargetCount + target;
			}
                
			        if(objectno == 8)
				{			
						Count_Dumpster = target;
						TargetCount = TargetCount + target;
				}
					
				if(objectno == 9)
				{			
						Count_Electricpole = target;
						TargetCount = TargetCount + target;
				}
	
				// nos.Count - 1 is the slot for the entry just added, so the nth task lands in
				// tasks[n-1]. This matches the loop index ShowTask uses.
				tasks [nos.Count - 1].gameObject.SetActive (true);



				tasks [nos.Count - 1].GetComponent<Image> ().sprite = taskimg [objectno];

                // Resizes the slot image to the sprite's pixel size.
                tasks[nos.Count - 1].GetComponent<RectTransform>().sizeDelta = new Vector2(taskimg[objectno].rect.width, taskimg[objectno].rect.height);
                // Index 4 is labelled Signboards and index 9 Benches, although they feed
                // Count_HouseTrailer and Count_Electricpole.
                if (objectno ==0)
				{
					tasks[nos.Count - 1].transform.GetChild(0).gameObject.GetComponent<Text>().text=("Destroy "+target.ToString()+" Hydrants");
				}
				if (objectno == 1)
				{
					tasks[nos.Count - 1].transform.GetChild(0).gameObject.GetComponent<Text>().text = ("Destroy " + target.ToString() + " ElectrcBox");
				}
				if (objectno == 2)
				{
					tasks[nos.Count - 1].transform.GetChild(0).gameObject.GetComponent<Text>().text = ("Destroy "+ target.ToString() + " Trees");

				}
				if (objectno == 3)
				{
					tasks[nos.Count - 1].transform.GetChild(0).gameObject.GetComponent<Text>().text = ("Destroy " + target.ToString() + " MailBoxes");
				}
				if (objectno == 4)
				{
					tasks[nos.Count - 1].transform.GetChild(0).gameObject.GetComponent<Text>().text = ("Destroy " + target.ToString() + " Signboards");
				}
				if (objectno == 5)
				{
					tasks[nos.Count - 1].transform.GetChild(0).gameObject.GetComponent<Text>().text = ("Destroy " + target.ToString() + " Vehicles");
				}
				if (objectno == 6)
				{
					tasks[nos.Count - 1].transform.GetChild(0).gameObject.GetComponent<Text>().text = ("Destroy " + target.ToString() + " StreetLights");
				}
				if (objectno == 7)
				{
					tasks[nos.Count - 1].transform.GetChild(0).gameObject.GetComponent<Text>().text = ("Destroy " + target.ToString() + " People");
				}
				if (objectno == 8)
				{
					tasks[nos.Count - 1].transform.GetChild(0).gameObject.GetComponent<Text>().text = ("Destroy " + target.ToString() + " Dumpster");
				}
				if (objectno == 9)
				{
					tasks[nos.Count - 1].transform.GetChild(0).gameObject.GetComponent<Text>().text = ("Destroy " + target.ToString() + " Benches");
				}
			}
		}
            // Both branches choose the same times: TargetCount 1 gives 60, 2 gives 90, and 3 or 4
            // gives 120. Any other total gets 45 seconds per target, so 5 gives 225 and 0 gives 0.
            if (level >= 6)
            {
                if (TargetCount == 1)
                {
                    LevelTime  = 60;
                 GameTimerHandler.myScript.mf_LevelCompleteTimer = LevelTime;
                }
                else if (TargetCount == 2)
                {
                    LevelTime = 90;
                    GameTimerHandler.myScript.mf_LevelCompleteTimer = LevelTime;
                }

                else if (TargetCount == 3 || TargetCount == 4)
                {
                    LevelTime = 120;
                    GameTimerHandler.myScript.mf_LevelCompleteTimer = LevelTime;
                }
                else
                {
                    LevelTime = TargetCount * 45;
                    GameTimerHandler.myScript.mf_LevelCompleteTimer = LevelTime;
                }
            }
            else
            {
                if (TargetCount == 1)
                {
                    LevelTime = 60;
                    GameTimerHandler.myScript.mf_LevelCompleteTimer = LevelTime;
                }
                else if (TargetCount == 2)
                {
                    LevelTime = 90;
                    GameTimerHandler.myScript.mf_LevelCompleteTimer = LevelTime;
                }

                else if (TargetCount == 3 || TargetCount == 4)
                {
                    LevelTime = 120;
                    GameTimerHandler.myScript.mf_LevelCompleteTimer = LevelTime;
                }
                else
                {
                    LevelTime = TargetCount * 45;
                    GameTimerHandler.myScript.mf_LevelCompleteTimer = LevelTime;
                }
            }



    }
	// Update is called once per frame
	void Update () {

		// Clamps clonehandler's local x to the range -800 to 200 each frame, keeping y and z.
		if (clonehandler.transform.localPosition.x >= 200) {
			clonehandler.transform.localPosition = new Vector3 (200f, clonehandler.transform.localPosition.y, clonehandler.transform.localPosition.z);
		}
		if (clonehandler.transform.localPosition.x <= -800) {
			clonehandler.transform.localPosition = new Vector3 (-800f, clonehandler.transform.localPosition.y, clonehandler.transform.localPosition.z);
		}
	}

	/// <summary>
	/// Called from Start and simply forwards to AssignTask.
	/// </summary>
	public void TaskIn()
	{
		AssignTask ();
	}
	public void TaskIn2()
	{
		// Activates the mission title and panel tinted half grey at half alpha, and dims the black
		// overlay at 0.4 alpha.
		Ttl_missions.gameObject.SetActive (true);
		PanelTask.gameObject.SetActive (true);
		Ttl_missions.GetComponent<GUITexture> ().color = new Color (0.5f, 0.5f, 0.5f, 0.5f);
		PanelTask.GetComponent<GUITexture> ().color = new Color (0.5f, 0.5f, 0.5f, 0.5f);
		BlackPng.GetComponent<GUITexture> ().color = new Color (0.5f, 0.5f, 0.5f, 0.4f);
		// GUIText positions are viewport fractions, so y 0.3 places the labels in a row 30% of the
		// way up the screen.
		Text_Hydrant.transform.position = new Vector3(0.5f,0.3f,10f);
		Text_ElectrcBox.transform.position = new Vector3(0.64f,0.3f,10f);
		Text_Tree.transform.position = new Vector3(0.38f,0.3f,10f);
		Text_MailBox.transform.position = new Vector3(0.78f,0.3f,10f);
		Text_HouseTrailer.transform.position = new Vector3(0.25f,0.3f,10f);
		Text_Vehicles.transform.position = new Vector3(0.5f,0.3f,10f);
		Text_StreetLight.transform.position = new Vector3(0.675f,0.3f,10f);
		Text_People.transform.position = new Vector3(0.325f,0.3f,10f);
		Text_Dumpster.transform.position = new Vector3(0.82f,0.3f,10f);
		Text_Electricpole.transform.position = new Vector3(0.175f,0.3f,10f);
	}
	public void TaskOut(){

		// Alpha 0 hides each icon while leaving its object active.
		Tex_Hydrant.GetComponent<GUITexture> ().color = new Color (0.5f, 0.5f, 0.5f, 0f);
		Tex_ElectrcBox.GetComponent<GUITexture> ().color = new Color (0.5f, 0.5f, 0.5f, 0f);
		Tex_Tree.GetComponent<GUITexture> ().color = new Color (0.5f, 0.5f, 0.5f, 0f);
		Tex_MailBox.GetComponent<GUITexture> ().color = new Color (0.5f, 0.5f, 0.5f, 0f);
		Tex_HouseTrailer.GetComponent<GUITexture> ().color = new Color (0.5f, 0.5f, 0.5f, 0f);
		Tex_Vehicles.GetComponent<GUITexture> ().color = new Color (0.5f, 0.5f, 0.5f, 0f);
		Tex_StreetLight.GetComponent<GUITexture> ().color = new Color (0.5f, 0.5f, 0.5f, 0f);
		Tex_People.GetComponent<GUITexture> ().color = new Color (0.5f, 0.5f, 0.5f, 0f);
		Tex_Dumpster.GetComponent<GUITexture> ().color = new Color (0.5f, 0.5f, 0.5f, 0f);
		Tex_Electricpole.GetComponent<GUITexture> ().color = new Color (0.5f, 0.5f, 0.5f, 0f);

		// 1.5 lies outside the 0 to 1 viewport, so the labels move off screen without being
		// disabled.
		Text_Hydrant.transform.position = new Vector3(1.5f,1.5f,1.5f);
		Text_ElectrcBox.transform.position = new Vector3(1.5f,1.5f,1.5f);
		Text_Tree.transform.position = new Vector3(1.5f,1.5f,1.5f);
		Text_MailBox.transform.position = new Vector3(1.5f,1.5f,1.5f);
		Text_HouseTrailer.transform.position = new Vector3(1.5f,1.5f,1.5f);
		Text_Vehicles.transform.position = new Vector3(1.5f,1.5f,1.5f);
		Text_StreetLight.transform.position = new Vector3(1.5f,1.5f,1.5f);
		Text_People.transform.position = new Vector3(1.5f,1.5f,1.5f);
		Text_Dumpster.transform.position = new Vector3(1.5f,1.5f,1.5f);
		Text_Electricpole.transform.position = new Vector3(1.5f,1.5f,1.5f);

		Ttl_missions.gameObject.SetActive (false);
		PanelTask.gameObject.SetActive (false);
		BlackPng.GetComponent<GUITexture> ().color = new Color (0.5f, 0.5f, 0.5f, 0f);
	}

	void AssignTask()
	{
		// Integer division: level 7 gives count 0, and level 25 gives 2.
		int lastDigit = level % 10;
		count = level / 10;
		print (count);
		print ("level" +level);
		// Levels 0 to 9 get a provisional 60 s timer that Check then replaces. Up to level 5 a
		// single fixed task is set; levels 6 to 9 get count 1 because Range(1, 2) returns 1,
		// allowing up to two tasks.
		if (count == 0) {
			LevelTime = 60;
			GameTimerHandler.myScript.mf_LevelCompleteTimer = LevelTime;
			if (level <= 5) {
				count = 0;
				Check();
				return;
			} else {
				count = UnityEngine.Random.Range(1, 2);
				Check();
				return;
			}
		}
		// From level 10 up, count is re-rolled. Levels 10 to 20 give 1 to 3, 21 to 30 give 1 to 4,
		// and above 30 give 1 to 6, because the last test overrides the one before it.
		if (count > 0)
		{
				if(level<7)
				{
				count = UnityEngine.Random.Range(1, 3);
				}
				if(level>=7 && level<=20)
				{
				count = UnityEngine.Random.Range(1, 4);
				}
				if(level>20)
				{
				count = UnityEngine.Random.Range(1, 5);
				}
				if(level>30)
				{
				count = UnityEngine.Random.Range(1, 7);
					}
					Check ();
				return;
		}
	}

	/// <summary>
	/// Rewrites each slot's label as destroyed/required, for example "1/2" after one of two trees.
	/// This relies on Check having paired nos[i] with tasks[i].
	/// </summary>
	public void ShowTask()
	{
		for (int i = 0; i < nos.Count; i++) {
			objectno=nos[i];
			if (objectno == 0)
			{

					tasks[i].transform.GetChild(0).gameObject.GetComponent<Text>().text = ((DinoCollider.myScript.Count_Hydrant).ToString() + "/"+ Count_Hydrant.ToString());

				}
				if (objectno == 1)
				{
					tasks[i].transform.GetChild(0).gameObject.GetComponent<Text>().text = (DinoCollider.myScript.Count_ElectroBox.ToString() + "/"+ Count_ElectrcBox.ToString());
				}
				if (objectno ==2)
				{
					tasks[i].transform.GetChild(0).gameObject.GetComponent<Text>().text = (DinoCollider.myScript.Count_Tree.ToString()+ "/"+ Count_Tree.ToString());

				}
				if (objectno == 3)
				{
					tasks[i].transform.GetChild(0).gameObject.GetComponent<Text>().text = (DinoCollider.myScript.Count_MailBox.ToString() + "/"+ Count_MailBox.ToString());
				}
				if (objectno == 4)
				{
					tasks[i].transform.GetChild(0).gameObject.GetComponent<Text>().text = (DinoCollider.myScript.Count_HouserTrailer.ToString() + "/"+ Count_HouseTrailer.ToString());
				}
				if (objectno == 5)
				{
					tasks[i].transform.GetChild(0).gameObject.GetComponent<Text>().text = (DinoCollider.myScript.Count_Vehicles.ToString() + "/"+ Count_Vehicles.ToString());
				}
				if (objectno == 6)
				{
					tasks[i].transform.GetChild(0).gameObject.GetComponent<Text>().text = (DinoCollider.myScript.Count_Streetlight.ToString() + "/"+ Count_StreetLight.ToString());
				}
				if (objectno == 7)
				{
					tasks[i].transform.GetChild(0).gameObject.GetComponent<Text>().text = (DinoCollider.myScript.Count_People.ToString() + "/"+ Count_People.ToString());
				}
				if (objectno == 8)
				{
					tasks[i].transform.GetChild(0).gameObject.GetComponent<Text>().text = (DinoCollider.myScript.Count_Dumpster.ToString() + "/"+ Count_Dumpster.ToString());
				}
				if (objectno == 9)
				{
					tasks[i].transform.GetChild(0).gameObject.GetComponent<Text>().text = (DinoCollider.myScript.Count_Electricpole.ToString() + "/"+ Count_Electricpole.ToString());
				}
			}
		}
}
