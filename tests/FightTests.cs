/*
 * Drives the robot fight scenes through the shared Game harness. Each test starts a level with
 * Play, feeds Do a sequence of stick, button and wait commands, and then checks positions,
 * animator flags, health, tags, UI visibility and static counters. Many checks depend on timing
 * windows measured in simulated seconds. The second argument of Play matches the robot that the
 * test then inspects.
 */
using System.Linq;
using Heyzap;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class FightTests
{
	/// <summary>
	/// Looks the component up on every call, so each check reads it after the latest Do.
	/// </summary>
	static EnemyHealthManager Health(string enemy)
	{
		return Find(enemy).GetComponent<EnemyHealthManager>();
	}

	/// <summary>
	/// Counts only active objects named with the "(Clone)" suffix Unity gives instantiated copies.
	/// For "Bullet" it matches "Bullet(Clone)", so inactive bullets are left out.
	/// </summary>
	static int Clones(string name)
	{
		return Engine.Objects.Count(o => o.name == name + "(Clone)" && o.activeInHierarchy);
	}

	[Fact]
	public void JoystickWalksRunsAndTurnsWithFootsteps()
	{
		// Half stick on both axes walks: one second covers about 0.5 units, drifting right, with
		// footsteps unmuted.
		Play(3);
		Do("stick 0.5 0.5", "wait 1");
		var walked = At("Robot1");
		Assert.InRange(walked.magnitude, 0.4f, 0.6f);
		Assert.True(walked.x > 0.05f);
		Assert.False(Find("Robot1").GetComponent<AudioSource>().mute);
		// Full forward stick runs, covering roughly three units in one second, about six times the
		// walking distance.
		Do("stick 0 1", "wait 1");
		Assert.InRange((At("Robot1") - walked).magnitude, 2.8f, 3.2f);
		var ran = At("Robot1");
		var facing = Find("Robot1").transform.rotation;
		// Pure sideways stick turns in place: the position stays exactly the same while the
		// rotation changes.
		Do("stick 1 0", "wait 0.5");
		Assert.Equal(ran, At("Robot1"));
		Assert.NotEqual(facing, Find("Robot1").transform.rotation);
		// The half-second settle lets the robot stop, so the next half second must not move it and
		// the walk flag is off.
		Do("stick 0 0", "wait 0.5");
		var stands = At("Robot1");
		Do("wait 0.5");
		Assert.Equal(stands, At("Robot1"));
		Assert.False(Find("Robot1").GetComponent<Animator>().GetBool("iswalk"));
		// A Sound pref of 1 means sound off, so the next walk plays with the footstep source
		// muted.
		PlayerPrefs.SetInt("Sound", 1);
		Do("stick 0.5 0.5", "wait 0.1");
		Assert.True(Find("Robot1").GetComponent<AudioSource>().mute);
		Do("stick 0 0");
	}

	[Fact]
	public void MoveitPullsTheAnimatedBodyToTheGround()
	{
		Play(3);
		// Pressing transform in mid-jump must still leave the animated body on the ground at y 0.
		Do("jump", "press transformrobot_tocar");
		Assert.Equal(0f, At("AnimatedRobot1").y);
	}

	[Fact]
	public void HeldFireShootsAndAnEnemyDiesOnTheHitAfterEmpty()
	{
		Play(3, 3);
		// One second of held fire spawns three to five active bullets, and the enemy shows a hit
		// or has lost health.
		Do("wait 2", "hold fire", "wait 1");
		Assert.InRange(Clones("Bullet"), 3, 5);
		Assert.True(Find("Enemy1").GetComponent<Animator>().GetBool("IsBulletHit") || Health("Enemy1").Totalhealth < 100);
		// Waits in 0.02 s steps until health reaches zero, so the next checks see the moment the
		// bar empties.
		while (Health("Enemy1").Totalhealth > 0)
		{
			Do("wait 0.02");
		}
		// At zero health the enemy is still tagged and uncounted. Death takes one more hit, which
		// the extra 0.3 s of held fire supplies.
		Assert.Equal(0f, Find("Bar").transform.localScale.x, 3);
		Assert.Equal("Enemy", Find("Enemy1").tag);
		Assert.Equal(0, LevelMngr.die_enemy);
		Do("wait 0.3", "release fire");
		// After death the enemy loses its tag, children 2 and 7 are switched off, and the kill
		// count reaches 1.
		Assert.Equal("Untagged", Find("Enemy1").tag);
		Assert.False(Find("Enemy1").transform.GetChild(2).gameObject.activeSelf || Find("Enemy1").transform.GetChild(7).gameObject.activeSelf);
		Assert.Equal(1, LevelMngr.die_enemy);
	}

	[Fact]
	public void CrouchedFireHitsAndTheSecondRobotSpinsItsArms()
	{
		Play(3, 3);
		Do("wait 2", "press downfire", "hold fire", "wait 0.1");
		Assert.True(Find("Robot3").GetComponent<Animator>().GetBool("Isdownfire"));
		Do("wait 0.5", "release fire");
		Assert.True(Health("Enemy1").Totalhealth < 100);
		// Robot 2 fires without spawning bullets, and its held fire rotates child 3 instead.
		Play(3, 2);
		var arm = Find("Robot2").transform.GetChild(3).localRotation;
		Do("wait 2", "hold fire", "wait 1", "release fire");
		Assert.Equal(0, Clones("Bullet"));
		Assert.NotEqual(arm, Find("Robot2").transform.GetChild(3).localRotation);
	}

	[Fact]
	public void MissilesCountDownHideTheButtonAndHitFiveTimes()
	{
		Play(3, 2);
		// Each press hides the button at once. Robot 2 starts with three missiles: the first press
		// shows "2" a frame later, and two more presses reach "0".
		Do("wait 2", "press Missilebuttondown");
		Assert.False(Shown("Missilebuttondown"));
		Do("wait 0.02");
		Assert.Equal("2", Text("MissileCount"));
		// The enemy is dead 1.5 s after launch, and the button returns 2.5 s after the press.
		Do("wait 1.5");
		Assert.Equal("Untagged", Find("Enemy1").tag);
		Do("wait 1");
		Assert.True(Shown("Missilebuttondown"));
		Do("press Missilebuttondown", "wait 2.5", "press Missilebuttondown", "wait 2.5");
		Assert.Equal("0", Text("MissileCount"));
		Assert.False(Shown("Missilebuttondown"));
	}

	[Fact]
	public void BuildingFallsAfterItsHitsThenTheBossWinsTheLevel()
	{
		// On building level 5 the first missile does not set off Blast1 but the second does. The
		// piece then turns non-kinematic, so physics lets it fall.
		Play(5, 3);
		Do("wait 2", "press Missilebuttondown", "wait 2.5");
		Assert.False(Shown("Blast1"));
		Do("press Missilebuttondown", "wait 1.5");
		Assert.True(Shown("Blast1"));
		Assert.False(Find("Piece1").GetComponent<Rigidbody>().isKinematic);
		// After 1.2 s the objective dialog announces the boss, and three seconds of fire after OK
		// completes the level.
		Do("wait 1.2");
		Assert.True(Shown("ObjectiveDialog") && Shown("Boss"));
		Assert.Equal("The building is down: defeat the boss!", Text("ObjectiveText"));
		Do("press okbtnclicked", "hold fire", "wait 3", "release fire");
		Assert.True(Shown("LevelComplete"));
	}

	[Theory]
	[InlineData(5, 2)]
	[InlineData(10, 4)]
	public void EachBuildingLevelNeedsItsCountOfHits(int level, int missiles)
	{
		// Presses one missile short of the required count, checks that the flag is still off, then
		// fires the last one. With level 10 and 4 missiles, three presses leave it false and the
		// fourth sets it.
		Play(level, 4);
		Do("wait 2");
		for (int i = 1; i < missiles; i++)
		{
			Do("press Missilebuttondown", "wait 2.5");
		}
		Assert.False(raycastscript.Ismissilecountcomplete);
		Do("press Missilebuttondown", "wait 2.5");
		Assert.True(raycastscript.Ismissilecountcomplete);
	}

	[Fact]
	public void SecondMissileRunsItsOwnCycle()
	{
		Play(3, 3);
		// Launching the second missile while fire is held switches to the missile state at once.
		Do("hold fire", "press Missile2buttondown");
		Assert.True(GPButtonsMang.ismissiled1);
		Do("wait 0.1");
		Assert.True(Find("Crosshair").GetComponent<Animator>().GetBool("missileshot"));
		// While that cycle runs, held fire does not shoot and a first-missile press is ignored.
		// After two seconds both missile flags clear.
		Do("release fire", "wait 0.2", "hold fire");
		Assert.False(GPButtonsMang.isfired || Find("Robot3").GetComponent<Animator>().GetBool("isfire"));
		Do("release fire", "press Missilebuttondown");
		Assert.True(Shown("Missilebuttondown"));
		Do("wait 2");
		Assert.False(GPButtonsMang.ismissiled1 || Find("Robot3").GetComponent<Animator>().GetBool("isMissiled2"));
		// Restarting from pause in the middle of a second missile must leave fire working in the
		// new run.
		Do("press Missile2buttondown", "press Pausebtnclick", "press Restartbtnclick", "press Okbtn", "hold fire");
		Assert.True(GPButtonsMang.isfired);
	}

	[Fact]
	public void LockFacesTheTargetStrafesAndAHitReleasesIt()
	{
		Play(3, 3);
		Do("wait 2");
		Assert.True(Shown("Onlockbuttonclick"));
		// Locking swaps the sprite to "unlock", stops the follow camera and hides the crosshair.
		Do("press Onlockbuttonclick", "wait 0.1");
		Assert.True(raycastscript.islocked);
		Assert.Equal("unlock", Sprite("Onlockbuttonclick"));
		Assert.False(Find("Main Camera").GetComponent<UnityStandardAssets.Utility.SmoothFollow>().enabled);
		Assert.False(Find("Crosshair").GetComponent<Image>().enabled);
		// While locked, forward stick leaves z at 0 and sideways stick strafes past x 0.5 instead
		// of turning.
		Do("stick 0 1", "wait 0.5");
		Assert.Equal(0f, At("Robot3").z, 2);
		Do("stick 1 0", "wait 0.3", "stick 0 0");
		Assert.True(At("Robot3").x > 0.5f);
		// One hit releases the lock, and the follow camera is back 0.3 s later.
		Do("hold fire", "wait 0.1", "release fire");
		Assert.False(raycastscript.islocked);
		Do("wait 0.3");
		Assert.True(Find("Main Camera").GetComponent<UnityStandardAssets.Utility.SmoothFollow>().enabled);
	}

	[Fact]
	public void CrouchBlocksMissilesAndJumpLiftsTheRobot()
	{
		Play(3, 3);
		// While crouched, the button offers "stand" and a missile press leaves the level's five
		// missiles untouched.
		Do("press downfire");
		Assert.Equal("stand", Sprite("downfire"));
		Do("wait 0.2", "press Missilebuttondown");
		Assert.Equal(5, LevelMngr.Missileforlevels);
		Do("press downfire", "wait 1");
		Assert.Equal("sit", Sprite("downfire"));
		Assert.True(Shown("Missilebuttondown"));
		// A jump lifts the robot above 0.5 and lands it at 0 within half a second.
		Do("press jump");
		Assert.True(At("Robot3").y > 0.5f);
		Do("wait 0.5");
		Assert.Equal(0f, At("Robot3").y);
	}

	[Fact]
	public void EnemiesChaseForThreeSecondsAndOneTurnsIntoItsCar()
	{
		Play(3, 3);
		// At 1.5 s the approaching player meets the animated enemy robot. By about 3.3 s it has
		// become its car, which drives toward negative z and then stops.
		Do("stick 0.01 1", "wait 1.5");
		Assert.True(Shown("AnimatedEnemyRobot") && !Shown("TransformingEnemy"));
		Do("wait 1.8");
		Assert.True(Shown("EnemyCar"));
		Do("stick 0 0");
		var start = At("Enemy1");
		Do("wait 1");
		Assert.True(At("Enemy1").z < start.z - 0.5f);
		Do("wait 3");
		var stopped = At("Enemy1");
		Do("wait 1");
		Assert.Equal(stopped, At("Enemy1"));
		// Calling the switch directly brings back the transforming enemy after 1.8 s.
		Find("EnemyParent").GetComponent<EnemyTranformation>().transformcar_toRobot();
		Do("wait 1.8");
		Assert.True(Shown("TransformingEnemy") && !Shown("EnemyCar"));
		Play(4);
		var bot = At("RoamingBot");
		Do("wait 1");
		Assert.NotEqual(bot, At("RoamingBot"));
	}

	[Fact]
	public void EnemyFireLowersTheBarAndFailsTheLevelPastEmpty()
	{
		Play(3);
		// Standing in enemy fire lowers the power bar, and twelve seconds later the level fails.
		// With no ad available, no revive panel appears.
		Do("stick 0.5 0.5", "wait 2", "stick 0 0", "wait 3");
		Assert.True(Find("PowerBar").GetComponent<Image>().fillAmount < 1);
		Do("wait 12");
		Assert.True(Shown("LevelFailed"));
		Assert.False(Shown("RevivePanel"));
	}

	[Fact]
	public void KillingTheLevelsEnemiesCompletesIt()
	{
		Play(3, 3);
		Do("wait 2", "hold fire", "wait 1.8", "release fire");
		Do("stick 1 0.01", "wait 0.4", "stick 0 0", "wait 2", "hold fire", "wait 1.8", "release fire");
		Assert.Equal(2, LevelMngr.die_enemy);
		Assert.False(Shown("LevelComplete"));
		Do("stick 1 0.01", "wait 0.28", "stick 0 0", "wait 2", "hold fire", "wait 1.8", "release fire");
		Assert.True(Shown("LevelComplete"));
		Assert.Equal(30000, PlayerPrefs.GetInt("Cash"));
	}

	[Fact]
	public void ReviveRefillsBothBodies()
	{
		Play(3);
		// With an ad available, the same kind of death shows the revive panel instead. The reward
		// restores health to 100 and the bar to full.
		HZIncentivizedAd.SetAvailableForTest(true);
		Do("stick 0.5 0.5", "wait 2", "stick 0 0", "wait 15");
		Assert.True(Shown("RevivePanel") && !Shown("LevelFailed"));
		Do("press ShowReward");
		Assert.False(Shown("RevivePanel"));
		Assert.Equal(100f, Find("Robot1").GetComponent<PlayerHealthManager>().Totalhealth);
		Assert.Equal(1f, Find("PowerBar").GetComponent<Image>().fillAmount);
	}

	[Fact]
	public void WeakRobotInstructionsFreezeTheLevelUntilOk()
	{
		// With level 5 and the default robot, the first upgrade text shows and time is frozen at
		// scale 0 until Upgrade or OK is pressed.
		Play(5);
		Assert.True(Shown("InstructionDialog"));
		Assert.Equal(Scenes.Upgrades[0], Text("InstructionText"));
		Assert.Equal(0f, Time.timeScale);
		Do("press Upgratebtnclicked");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(1f, Time.timeScale);
		Play(5);
		Do("press okbtnclicked");
		Assert.Equal(1f, Time.timeScale);
	}
}
