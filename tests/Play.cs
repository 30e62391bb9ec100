using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is one shared world: the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the example's scenes as the program does, and reads what they show.</summary>
static class Play
{
	/// <summary>City_Theme at the saved city level, before its first frame.</summary>
	public static void LoadCity(int level, params string[] commands)
	{
		Host.Start("City_Theme", commands.Append("pref UnLckLevels1 " + level).ToArray());
	}

	/// <summary>City_Theme at the saved city level, after its first frame.</summary>
	public static void City(int level, params string[] commands)
	{
		LoadCity(level, commands);
		Host.Frames(1);
	}

	public static void Forest(int level)
	{
		Host.Start("Forest_Final", "pref UnLckLevels2 " + level);
		Host.Frames(1);
	}

	public static void Seconds(float seconds) { Host.Frames((int)System.Math.Round(seconds * 30)); }

	/// <summary>The text of mission card i.</summary>
	public static string Card(GameObject[] cards, int i) { return cards[i].transform.GetChild(0).gameObject.GetComponent<Text>().text; }

	/// <summary>The clock a level gets for its summed target.</summary>
	public static float ClockFor(int targetCount)
	{
		return targetCount == 1 ? 60 : targetCount == 2 ? 90 : targetCount <= 4 ? 120 : 45 * targetCount;
	}

	/// <summary>The dino's model attacks.</summary>
	public static void Attack() { GameObject.FindGameObjectWithTag("Dino").GetComponent<Animator>().SetInteger("Attack", 1); }

	/// <summary>Smashes what the city level asks for, attacking for the people.</summary>
	public static void MeetCityTargets()
	{
		CityTaskScript task = CityTaskScript.myScript;
		Play.Attack();
		(int count, string tag)[] asked =
		{
			(task.Count_Hydrant, "Hydrant"), (task.Count_ElectrcBox, "Electric_Boxes"), (task.Count_Tree, "Tree_Big"),
			(task.Count_MailBox, "MailBox"), (task.Count_HouseTrailer, "SignBoard"), (task.Count_Vehicles, "Vehicle"),
			(task.Count_StreetLight, "StreetLight"), (task.Count_People, "People"), (task.Count_Dumpster, "Dumpster"),
			(task.Count_Electricpole, "ElectroPole"),
		};
		foreach ((int count, string tag) in asked)
		{
			for (int i = 0; i < count; i++) Host.Touch(tag);
		}
	}
}
