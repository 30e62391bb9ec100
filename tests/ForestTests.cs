/*
 * Runs the forest level and checks how a saved level sets its animal targets, their total and the
 * clock, and how killing animals scores and completes the level. It also checks that animals roam.
 * Each test loads Forest_Final at a saved level through Play.Forest, then advances time at 30
 * frames a second.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

/// <summary>The forest mission and smashing the forest (J2, J5).</summary>
public class ForestTests
{
	static int[] Targets(ForestTaskScript t)
	{
		// The ten target counts in a fixed order; every positive entry is one of the level's
		// targets.
		return new[] { t.Count_Stag, t.Count_Zebra, t.Count_Tree, t.Count_Sheep, t.Count_Prasaaurolophs, t.Count_Ankylosaurus, t.Count_Stegosaurus, t.Count_Apatosaurus, t.Count_Bear, t.Count_Cow };
	}

	[Fact]
	public void ASavedForestLevelGivesItsTargetsTheirSumAndTheClock()
	{
		foreach (int level in new[] { 1, 2, 3, 4, 8, 10 })
		{
			Play.Forest(level);
			ForestTaskScript task = ForestTaskScript.myScript;
			int[] targets = Targets(task);
			Assert.Equal(level, task.CurrentLevel);
			// With integer division, level 4 gives 2 targets, and levels 8 and 10 each give 3.
			Assert.Equal(level < 4 ? 1 : 1 + level / 4, targets.Count(n => n > 0));
			Assert.Equal(targets.Sum(), task.TargetCount);
			Assert.Equal(Play.ClockFor(task.TargetCount), GameTimerHandler.myScript.mf_LevelCompleteTimer);
			// There is one visible card for each positive target.
			Assert.Equal(targets.Count(n => n > 0), task.tasks.Count(c => c.activeInHierarchy));
		}
		Play.Forest(2);
		Assert.Equal("Destroy 2 Sheep", Play.Card(ForestTaskScript.myScript.tasks, 0));
	}

	[Fact]
	public void KillingTheTargetAnimalsCountsAndCompletesTheLevel()
	{
		Play.Forest(2);
		Host.Run("tap Panel_Task");
		Assert.True(PlayArea.myScript.Is_GameStarted);
		GameObject sheep = GameObject.FindGameObjectWithTag("Sheep");
		Host.Touch("Sheep");
		// A target sheep scores 100 and counts once.
		Assert.Equal(100, DinoCollider_F.myScript.ScoreInGame);
		Assert.Equal(1, ForestTaskScript.myScript.TargetCountDone);
		Assert.Equal("SecondHit", sheep.tag);
		// A killed sheep is retagged SecondHit, takes State 2 and stays where it is.
		Assert.Equal(2, sheep.GetComponent<Animator>().GetInteger("State"));
		Vector3 at = sheep.transform.position;
		Play.Seconds(1);
		Assert.Equal(at, sheep.transform.position);
		Assert.False(DinoCollider_F.myScript.Is_LeveComplete);
		Assert.Contains("text Text_TargetCount: 1 / 2\n", Host.Show());
		// A zebra is no target here, but its points still reach the HUD.
		Host.Touch("Zebra");
		Assert.Contains("text Text_Score: 200\n", Host.Show());
		Host.Touch("Sheep");
		Assert.True(DinoCollider_F.myScript.Is_LeveComplete);
		Play.Seconds(1);
		Assert.True(PlayArea.myScript.LevelWin_PopUp.activeInHierarchy);
		// Winning level 2 saves level 3 as the unlocked forest level.
		Assert.Equal(3, PlayerPrefs.GetInt(MyGameprefs.UnLckLevels2));
	}

	[Fact]
	public void ATreeCountsOnAnyTouchButADinosaurOnlyWhileAttacking()
	{
		Play.Forest(1);
		Host.Touch("Tree");
		// Level 1 asks for a single tree, so one touch completes it.
		Assert.True(DinoCollider_F.myScript.Is_LeveComplete);
		GameObject dinosaur = GameObject.FindGameObjectWithTag("DinoChild2");
		Host.Touch("DinoChild2");
		// The tree's 5 is all the score, so the dinosaur gives nothing without an attack.
		Assert.Equal(5, DinoCollider_F.myScript.ScoreInGame);
		Assert.Equal("DinoChild2", dinosaur.tag);
		Play.Attack();
		Host.Touch("DinoChild2");
		Assert.Equal(105, DinoCollider_F.myScript.ScoreInGame);
		// While attacking, the dinosaur adds 100, counts, and has its agent speed set to 0.
		Assert.Equal(1, DinoCollider_F.myScript.Count_Prasaaurolophs);
		Assert.Equal(0f, dinosaur.GetComponent<NavMeshAgent>().speed);
	}

	[Fact]
	public void AnimalsRoamWhileAlive()
	{
		Play.Forest(1);
		GameObject cow = GameObject.FindGameObjectWithTag("Cow");
		Vector3 at = cow.transform.position;
		Play.Seconds(1);
		Assert.NotEqual(at, cow.transform.position);
		// Each roam goes to a ground point near where the animal picked it, and it walks toward it.
		Assert.True(Vector3.Distance(cow.transform.position, cow.GetComponent<NavMeshAgent>().destination) <= cow.GetComponent<RoamAnim1>().wanderRadius);
	}
}
