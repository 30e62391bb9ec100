/*
 * Runs the city level and checks its mission cards and clock, driving and jumping, scoring on
 * touch, the enemy's behaviours and the camera. Each test starts a fresh scene through Play.City
 * or Play.LoadCity, which save the level as the unlocked city level. It then advances time with
 * Play.Seconds, where one second is 30 frames, and reads component state or the text that
 * Host.Show returns. Play.cs turns off test parallelization, so every test loads its own scene
 * first.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

/// <summary>The city mission, driving, smashing, the enemy and the camera (J1, J3, J4, J10, J11).</summary>
public class CityTests
{
	[Fact]
	public void LevelsOneToFiveGiveTheirFixedCardCountAndClock()
	{
		// Expected first-card text for levels 1 to 5, indexed by level - 1; spellings such as
		// "ElectrcBox" must match the card text exactly.
		string[] cards = { "Destroy 1 Vehicles", "Destroy 2 Trees", "Destroy 2 Hydrants", "Destroy 2 ElectrcBox", "Destroy 2 Signboards" };
		for (int level = 1; level <= 5; level++)
		{
			Play.City(level);
			CityTaskScript task = CityTaskScript.myScript;
			Assert.Equal(level, task.CurrentLevel);
			Assert.Equal(cards[level - 1], Play.Card(task.tasks, 0));
			// These levels show one card only, so the second card stays hidden.
			Assert.False(task.tasks[1].activeInHierarchy);
			Assert.Equal(level == 1 ? 1 : 2, task.TargetCount);
			// These are Play.ClockFor of the target: 1 item gives 60 seconds and 2 items give 90.
			Assert.Equal(level == 1 ? 60f : 90f, GameTimerHandler.myScript.mf_LevelCompleteTimer);
			// The card is sized to the sprite rect of the picture chosen through nos[0].
			Rect picture = task.taskimg[task.nos[0]].rect;
			Assert.Equal(new Vector2(picture.width, picture.height), task.tasks[0].GetComponent<RectTransform>().sizeDelta);
		}
	}

	[Fact]
	public void LaterLevelsSumTheirCardsIntoTheTargetAndTheClock()
	{
		bool sawPeople = false, sawLong = false;
		// One load need not show a People card or a target above 4, so level 25 is reloaded up to
		// 200 times and the loop stops once both have been seen.
		for (int run = 0; run < 200 && !(sawPeople && sawLong); run++)
		{
			Play.City(25);
			CityTaskScript task = CityTaskScript.myScript;
			string[] shown = task.tasks.Where(c => c.activeInHierarchy).Select(c => Play.Card(task.tasks, System.Array.IndexOf(task.tasks, c))).ToArray();
			// Card text reads "Destroy N Thing", so word 1 is the count; "Destroy 2 Trees" gives
			// 2.
			int[] asked = shown.Select(text => int.Parse(text.Split(' ')[1])).ToArray();
			Assert.Equal(asked.Sum(), task.TargetCount);
			Assert.Equal(task.TargetCount, task.Count_Hydrant + task.Count_ElectrcBox + task.Count_Tree + task.Count_MailBox + task.Count_HouseTrailer
				+ task.Count_Vehicles + task.Count_StreetLight + task.Count_People + task.Count_Dumpster + task.Count_Electricpole);
			// For example, a target of 3 gives 120 seconds and a target of 5 gives 45 * 5 = 225.
			Assert.Equal(Play.ClockFor(task.TargetCount), GameTimerHandler.myScript.mf_LevelCompleteTimer);
			int people = System.Array.FindIndex(shown, text => text.EndsWith(" People"));
			if (people >= 0)
			{
				Assert.Equal(asked[people], task.Count_People);
				sawPeople = true;
			}
			// Targets above 4 exercise the 45-seconds-per-item branch of ClockFor.
			sawLong |= task.TargetCount > 4;
		}
		Assert.True(sawPeople && sawLong);
	}

	[Fact]
	public void ArrowKeysDriveForwardAtTheSavedSpeedAndTurn()
	{
		Play.City(1);
		Transform dino = DinoController.myScript.transform;
		Host.Run("hold UpArrow");
		Play.Seconds(1);
		Host.Run("release UpArrow");
		// Half the saved speed times 3 a second, along the dino's +x.
		Assert.Equal(0.5f * 3f * PlayerProgress.gameData.allDinoDetails[0].speed, dino.position.x, 2);
		Assert.Equal(0f, dino.position.z, 3);
		Host.Run("hold LeftArrow");
		Play.Seconds(1);
		// One second of LeftArrow turns the yaw by -40 degrees, which eulerAngles reports as 320.
		Assert.Equal(360f - 40f, dino.eulerAngles.y, 1);
		// Turned, it drives along its new heading.
		Host.Run("release LeftArrow");
		Vector3 from = dino.position, heading = dino.TransformDirection(Vector3.right);
		Host.Run("hold UpArrow");
		Play.Seconds(1);
		Vector3 moved = dino.position - from;
		// The unit vector of the displacement must match the dino's world +x heading after the
		// turn.
		Assert.Equal(0f, Vector3.Distance(heading, moved / moved.magnitude), 2);
	}

	[Fact]
	public void JumpDoesNotJumpAgainWithinOneSecond()
	{
		Play.City(1);
		Rigidbody body = DinoController.myScript.GetComponent<Rigidbody>();
		Host.Run("jump");
		// A jump raises the upward speed by 3000 divided by the mass, so a heavier body rises more
		// slowly.
		Assert.Equal(3000f / body.mass, body.velocity.y, 3);
		Play.Seconds(0.5f);
		float falling = body.velocity.y;
		Host.Run("jump");
		// At 0.5 seconds, a second jump leaves the falling speed unchanged.
		Assert.Equal(falling, body.velocity.y);
		Play.Seconds(0.6f);
		falling = body.velocity.y;
		Host.Run("jump");
		// At 1.1 seconds, a jump adds the same 3000 / mass to the current falling speed.
		Assert.Equal(falling + 3000f / body.mass, body.velocity.y, 3);
	}

	[Fact]
	public void MakeIdlePutsTheDinoBackAtTheStartWithDieCleared()
	{
		Play.City(1);
		DinoController dino = DinoController.myScript;
		// Moving the dino and setting Attack and die first gives MakeIdle something to undo.
		Host.Run("hold UpArrow");
		Play.Seconds(1);
		Animator model = dino.MyDino[0].GetComponent<Animator>();
		model.SetInteger("Attack", 1);
		dino.GetComponent<Common>().die = true;
		dino.MakeIdle();
		Assert.Equal(dino.startpos.transform.position, dino.transform.position);
		Assert.False(dino.GetComponent<Common>().die);
		Assert.Equal(0, model.GetInteger("Attack"));
		Assert.True(dino.MyDino[0].activeInHierarchy);
	}

	[Fact]
	public void AHydrantScoresIsPushedAndCountsTowardItsTarget()
	{
		// Level 3 asks for 2 hydrants, and tapping Panel_Task starts play.
		Play.City(3);
		Host.Run("tap Panel_Task");
		Host.Run("hold UpArrow");
		GameObject hydrant = GameObject.FindGameObjectWithTag("Hydrant");
		Vector3 before = hydrant.transform.position;
		Host.Touch("Hydrant");
		// One hydrant scores 5, and its tag changes to SecondHit.
		Assert.Equal(5, DinoCollider.myScript.ScoreInGame);
		Assert.Equal("SecondHit", hydrant.tag);
		Play.Seconds(0.2f);
		// After 0.2 seconds the hydrant has moved along +x, the way the dino drives.
		Assert.True(hydrant.transform.position.x > before.x);
		string screen = Host.Show();
		Assert.Contains("text Text_Score: 5\n", screen);
		Assert.Contains("text MainText: +5\n", screen);
		Assert.Contains("text TargetText1: 1/2\n", screen);
		Assert.Contains("text Text_TargetCount: 1 / 2\n", screen);
		// Electric boxes are pushed before they score; the HUD still shows the whole score.
		Host.Touch("Electric_Boxes");
		Host.Touch("Electric_Boxes");
		// The 15 is the hydrant's 5 plus 10 from the two box touches.
		Assert.Contains("text Text_Score: 15\n", Host.Show());
	}

	[Fact]
	public void HitsPastTheTargetScoreButDoNotCountAndMeetingItCompletes()
	{
		Play.City(3);
		Host.Touch("Hydrant");
		Assert.False(DinoCollider.myScript.Is_LeveComplete);
		Host.Touch("Hydrant");
		Assert.True(DinoCollider.myScript.Is_LeveComplete);
		Host.Touch("Hydrant");
		// The third hydrant still adds 5 to the score, but the done count stays at the target of
		// 2.
		Assert.Equal(15, DinoCollider.myScript.ScoreInGame);
		Assert.Equal(2, CityTaskScript.myScript.TargetCountDone);
		Assert.Equal("2/2", TextForTargets.myScript.Text_Targets[0].text);
	}

	[Fact]
	public void PeopleCountOnlyWhileTheDinoAttacks()
	{
		Play.City(1);
		GameObject person = GameObject.FindGameObjectWithTag("People");
		Host.Touch("People");
		// Without an attack, a person gives no points and keeps its tag.
		Assert.Equal(0, DinoCollider.myScript.ScoreInGame);
		Assert.Equal("People", person.tag);
		// Play.Attack sets Attack to 1 on the animator tagged Dino.
		Play.Attack();
		Host.Touch("People");
		Assert.Equal(25, DinoCollider.myScript.ScoreInGame);
		Assert.Equal(1, DinoCollider.myScript.Count_People);
		// A counted person is retagged People2, and its PeopleRunning component is turned off.
		Assert.Equal("People2", person.tag);
		Assert.False(person.GetComponent<PeopleRunning>().enabled);
	}

	[Fact]
	public void BarriersAndSignboardsShowWhatTheyAdd()
	{
		Play.City(1);
		Host.Touch("RoadBarrier");
		Assert.Contains("text MainText: +3\n", Host.Show());
		Host.Touch("SignBoard");
		Assert.Contains("text MainText: +10\n", Host.Show());
		// 3 for the barrier plus 10 for the signboard.
		Assert.Equal(13, DinoCollider.myScript.ScoreInGame);
	}

	[Fact]
	public void ArcadeNeverCompletesALevel()
	{
		// The GameMode preference set to 1 selects arcade, where a vehicle still scores 20.
		Play.City(1, "pref GameMode 1");
		Host.Touch("Vehicle");
		Assert.Equal(20, DinoCollider.myScript.ScoreInGame);
		Assert.False(DinoCollider.myScript.Is_LeveComplete);
	}

	/// <summary>
	/// Loads without running a frame, so the type and position are set before the enemy's first
	/// update.
	/// </summary>
	static AIBehaviour Enemy(AIBehaviour.AttackType type, float x)
	{
		Play.LoadCity(1);
		AIBehaviour enemy = GameObject.Find("Enemy").GetComponent<AIBehaviour>();
		enemy.type = type;
		enemy.transform.position = new Vector3(x, 0f, 0f);
		return enemy;
	}

	[Fact]
	public void APatrolEnemyWalksItsWaypointsInTurnAndStartsOverAfterTheLast()
	{
		AIBehaviour enemy = Enemy(AIBehaviour.AttackType.Patrol, 40f);
		Transform patrolling = Scenes.Make("Patrolling", Vector3.zero, enemy.transform).transform;
		Vector3[] waypoints = { new Vector3(40f, 0f, 20f), new Vector3(50f, 0f, 20f) };
		// Each waypoint's world position is set again after it is made under Patrolling.
		foreach (Vector3 point in waypoints) Scenes.Make("Waypoint", point, patrolling).transform.position = point;
		NavMeshAgent agent = enemy.GetComponent<NavMeshAgent>();
		Play.Seconds(1);
		Assert.Equal(waypoints[0], agent.destination);
		Play.Seconds(10);
		// After 11 seconds the enemy heads for the second waypoint, and after 21 seconds it heads
		// back to the first.
		Assert.Equal(waypoints[1], agent.destination);
		Play.Seconds(10);
		Assert.Equal(waypoints[0], agent.destination);
	}

	[Fact]
	public void AChaseEnemyWalksToThePlayer()
	{
		AIBehaviour enemy = Enemy(AIBehaviour.AttackType.Chase, 30f);
		Play.Seconds(2);
		// Starting at x 30, a chasing enemy is near x 28 after 2 seconds, in its walking State 1.
		Assert.Equal(28f, enemy.transform.position.x, 1);
		Assert.Equal(1, enemy.anim.GetInteger("State"));
	}

	[Fact]
	public void ARunAwayEnemyRunsToAPointOfItsOwn()
	{
		AIBehaviour enemy = Enemy(AIBehaviour.AttackType.RunAway, 5f);
		Play.Seconds(0.1f);
		Vector3 goal = enemy.GetComponent<NavMeshAgent>().destination;
		Assert.NotEqual(DinoController.myScript.transform.position, goal);
		float away = Vector3.Distance(enemy.transform.position, goal);
		Play.Seconds(1);
		// The run-away goal is not the player's position, it stays the same for a second, and the
		// enemy closes on it.
		Assert.Equal(goal, enemy.GetComponent<NavMeshAgent>().destination);
		Assert.True(Vector3.Distance(enemy.transform.position, goal) < away);
	}

	[Fact]
	public void TouchingThePlayerMakesAnIdleEnemyAttackAndStop()
	{
		AIBehaviour enemy = Enemy(AIBehaviour.AttackType.Idle, 3f);
		Play.Seconds(2);
		Host.Touch("Enemy");
		// One frame lets the touch set Attack to 1; the enemy then holds still for 0.3 seconds and
		// clears Attack by 0.6 seconds.
		Host.Frames(1);
		Assert.Equal(1, enemy.anim.GetInteger("Attack"));
		Vector3 at = enemy.transform.position;
		Play.Seconds(0.3f);
		Assert.Equal(at, enemy.transform.position);
		Play.Seconds(0.3f);
		Assert.Equal(0, enemy.anim.GetInteger("Attack"));
	}

	[Fact]
	public void AnEnemyStandsStillWhenEitherSideHasDied()
	{
		foreach (bool playerDied in new[] { false, true })
		{
			AIBehaviour enemy = Enemy(AIBehaviour.AttackType.Chase, 30f);
			// The frame runs first so the enemy is already moving before either die flag is set.
			Host.Frames(1);
			(playerDied ? DinoController.myScript.GetComponent<Common>() : enemy.GetComponent<Common>()).die = true;
			Vector3 at = enemy.transform.position;
			Play.Seconds(1);
			Assert.Equal(at, enemy.transform.position);
		}
	}

	[Fact]
	public void TheCameraEasesToTheAnchorAndTurnsToTheFrontWhileEating()
	{
		Play.City(1);
		Transform camera = Camera.main.transform;
		Transform anchor = GameObject.FindGameObjectWithTag("Playerpos").transform;
		Host.Run("hold UpArrow");
		Play.Seconds(1);
		Host.Run("release UpArrow");
		float gap = Vector3.Distance(camera.position, anchor.position);
		Play.Seconds(1);
		// Within a second of stopping, the camera closes more than half its gap to the anchor.
		Assert.True(Vector3.Distance(camera.position, anchor.position) < gap / 2f);
		anchor.parent.GetComponent<Animator>().SetInteger("Eat", 1);
		Host.Frames(1);
		Assert.Equal(anchor.position, camera.position);
		// While Eat is 1, the camera sits on the anchor, which lies at greater x than the dino,
		// ahead of it along its driving direction.
		Assert.True(camera.position.x > DinoController.myScript.transform.position.x);
	}
}
