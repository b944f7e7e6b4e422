/*
 * Checks the driving and level-flow side of the game through the Game harness. It covers the
 * car-only first level, the level-two target range and workshop, robot-car transforms, pause and
 * control-mode dialogs, level rewards, rate prompts and the minimap. Each test starts a level with
 * Play or a scene with Fresh and drives it with Do. It then asserts on visible objects, sprites,
 * texts, PlayerPrefs and static fields.
 */
using System;
using System.IO;
using System.Linq;
using Heyzap;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class GameplayTests
{
	[Fact]
	public void LevelOneDrivesTheSeparateCarWithCarControlsOnly()
	{
		// Level 1 drives a separate car, so only car controls show, the robot HUD is off and the
		// minimap follows that car.
		Play(1);
		Assert.True(Shown("Drwaocar") && Shown("CarControls") && !Shown("RobotControls") && !Shown("shootbtnclicked"));
		Assert.False(Find("Crosshair").GetComponent<Image>().enabled || Find("HealthBar").GetComponent<Image>().enabled);
		Assert.Equal("Drwaocar", Find("MiniMap").GetComponent<bl_MiniMap>().m_Target.name);
	}

	[Fact]
	public void LevelTwoStartsInTheRobotsCarWithTheTarget()
	{
		// robos and roboCars are zero-based, so index 2 is robot 3. Its robot waits in the robot
		// slot while level 2 starts in its car with five missiles.
		Play(2, 3);
		Assert.True(Shown("Car3") && Shown("ShootingTarget") && Shown("transformationcartoRobot") && !Shown("Drwaocar"));
		Assert.False(Shown("Robot3") || Shown("CarControls") || Shown("RobotControls"));
		Assert.Equal("RobotSlot", Find("Game_Manager").GetComponent<Game_Manager>().robos[2].transform.parent.name);
		Assert.Equal("5", Text("MissileCount"));
	}

	[Fact]
	public void LaterLevelsStartAsTheRobotWithItsCarInTheSlot()
	{
		// From level 3 the robot is out and its car sits in the car slot. Robot 4 brings its own
		// health sprite and ten missiles, and level 3 holds three enemies.
		Play(3, 4);
		Assert.True(Shown("Robot4") && Shown("RobotControls") && !Shown("Car4") && !Shown("CarControls"));
		Assert.Equal("CarSlot", Find("Game_Manager").GetComponent<Game_Manager>().roboCars[3].transform.parent.name);
		Assert.Equal(117.7f, Find("Crosshair").GetComponent<Image>().rectTransform.anchoredPosition.y, 3);
		Assert.Equal("robot 4 health", Sprite("HealthBar"));
		Assert.Equal("10", Text("MissileCount"));
		Assert.Equal(3, Find("LevelMngr").GetComponent<LevelMngr>().totalenemy);
		Assert.Equal("Robot4", Find("MiniMap").GetComponent<bl_MiniMap>().m_Target.name);
		// Level 5 counts one building and keeps the boss hidden while the building stands.
		Play(5, 2);
		Assert.Equal(1, LevelMngr.totalbuildingdestroy);
		Assert.True(Shown("DestroyBuild") && !Shown("Boss"));
	}

	[Fact]
	public void RaceBrakeSteerAndReverseMoveTheCar()
	{
		Play(1);
		// Braking after half a second of throttle stops the car past z 0.5, and the car holds that
		// z while the brake stays on.
		Do("hold race", "wait 0.5", "release race", "hold brake", "wait 0.5");
		var stopped = At("Drwaocar");
		Assert.True(stopped.z > 0.5f);
		Do("wait 0.5", "release brake");
		Assert.Equal(stopped.z, At("Drwaocar").z);
		// Switching to the steering wheel through the pause dialog lets the wheel command steer. A
		// value of 200 turns the car toward positive x.
		Do("press PauseHandling Pause", "press PauseHandling Steering", "wheel 200", "hold race", "wait 0.5", "release race", "hold brake", "wait 1", "release brake", "wheel 0");
		Assert.True(At("Drwaocar").x > stopped.x + 0.1f);
		var turned = At("Drwaocar");
		// The gear button shows "reverse", and throttle then moves the car back along z.
		Do("press Gearbuttonclick", "hold race", "wait 0.5", "release race");
		Assert.True(At("Drwaocar").z < turned.z);
		Assert.Equal("reverse", Sprite("Gearbuttonclick"));
	}

	[Fact]
	public void CarGunFlashesAndCountsTargetHits()
	{
		Play(2);
		// Each shot flashes the muzzle for less than 0.2 s.
		Do("press shootbtnclicked");
		Assert.True(Shown("Muzzle"));
		Do("wait 0.2");
		Assert.False(Shown("Muzzle"));
		// After four shots the counter reads 4, and the completion flag turns on only with the
		// fifth.
		Do("press shootbtnclicked", "press shootbtnclicked", "press shootbtnclicked");
		Assert.Equal(4, CarRayCastscript.Bulletshot1);
		Assert.False(CarRayCastscript.isbulletcountcompleted);
		Do("press shootbtnclicked");
		Assert.True(CarRayCastscript.isbulletcountcompleted);
	}

	[Fact]
	public void CarGunDamagesAnEnemyInReach()
	{
		Play(3);
		// One close car-gun shot takes 25 from the enemy's 100 health.
		Do("stick 0.01 1", "wait 0.5", "stick 0 0", "press shootbtnclicked");
		Assert.Equal(75f, Find("Enemy1").GetComponent<EnemyHealthManager>().Totalhealth);
	}

	[Fact]
	public void ParkingCompletesLevelOneAndUnlocksLevelTwo()
	{
		Play(1);
		// Two seconds of throttle reach the goal, which pays 10000 and unlocks level 2. The select
		// scene then shows level 2 open and level 3 locked, with level 20 wrapped in before level
		// 1.
		Do("hold race", "wait 2", "release race");
		Assert.True(Shown("LevelComplete"));
		Assert.Equal("10000", Text("RewardCash"));
		Assert.Equal(10000, PlayerPrefs.GetInt("Cash"));
		Load(2);
		Assert.Equal(new[] { "level 20 locked", "level 1", "level 2", "level 3 locked" }, new[] { 1, 2, 3, 4 }.Select(i => Sprite("Slot" + i)));
	}

	[Fact]
	public void WorkshopCompletesLevelTwoOnlyAfterTheTargetCount()
	{
		Play(2);
		// Without five target hits, the workshop round trip does not complete level 2. After the
		// hits it does, and reachedLevel becomes 1.
		Do("press transformationcartoRobot", "wait 3", "press transformrobot_tocar", "wait 3", "hold race", "wait 3", "release race");
		Assert.False(Shown("LevelComplete"));
		Play(2);
		for (int i = 0; i < 5; i++)
		{
			Do("press shootbtnclicked");
		}
		Do("press transformationcartoRobot", "wait 3", "press transformrobot_tocar", "wait 3", "hold race", "wait 3");
		Assert.True(Shown("LevelComplete"));
		Assert.Equal(1, PersistentData.reachedLevel);
	}

	[Fact]
	public void TransformSwapsRobotAndCarWithTheFade()
	{
		Play(3, 2);
		// Transform plays the animated robot and hides the button. After 1.8 s the car, its
		// controls and the fade show, and the minimap follows the car. The fade clears a second
		// later, and switching back takes two seconds.
		Do("press transformrobot_tocar");
		Assert.True(Shown("AnimatedRobot2") && !Shown("Robot2") && !Shown("transformrobot_tocar"));
		Assert.Equal("robot to car", Find("Game_Manager").GetComponent<Game_Manager>().car_robotbtn.sprite.name);
		Do("wait 1.8");
		Assert.True(Shown("Car2") && Shown("CarControls") && Shown("Fade") && !Shown("AnimatedRobot2"));
		Assert.Equal("Car2", Find("MiniMap").GetComponent<bl_MiniMap>().m_Target.name);
		Do("wait 1");
		Assert.False(Shown("Fade"));
		Do("press transformrobot_tocar", "wait 2");
		Assert.True(Shown("Robot2") && Shown("RobotControls") && !Shown("Car2") && !Shown("CarControls"));
		Assert.Equal("Robot2", Find("MiniMap").GetComponent<bl_MiniMap>().m_Target.name);
	}

	[Fact]
	public void LevelTwoTurnsTheCarIntoTheRobotOnce()
	{
		Play(2);
		// The car-to-robot button is used once and is then replaced by the normal transform
		// button.
		Do("press transformationcartoRobot", "wait 1.8");
		Assert.True(Shown("Robot1") && Shown("RobotControls") && !Shown("Car1"));
		Do("wait 1");
		Assert.True(Shown("transformrobot_tocar") && !Shown("transformationcartoRobot"));
	}

	[Fact]
	public void LevelEndPaysUnlocksOnceAndDoublesOnlyWithAVideo()
	{
		Play(1);
		// A reachedLevel already past the finished level is not lowered, and level 1 brings no
		// rate prompt.
		PersistentData.reachedLevel = 3;
		PlayerPrefs.SetInt("Cash", 5000);
		Do("hold race", "wait 2", "release race");
		Assert.Equal(3, PersistentData.reachedLevel);
		Assert.False(Shown("Rateus_Dialog"));
		// Doubling without a video shows the not-available dialog. With a video, cash becomes
		// 25000: the starting 5000 plus the 10000 reward twice.
		Do("press makeDoubleCash");
		Assert.True(Shown("videoNotAvail"));
		Do("press videoNotAvailOkBtn");
		Assert.False(Shown("videoNotAvail"));
		HZIncentivizedAd.SetAvailableForTest(true);
		Do("press makeDoubleCash");
		Assert.Equal(25000, PlayerPrefs.GetInt("Cash"));
	}

	[Fact]
	public void RateUsAfterLevelsThreeAndSevenAndTheLastLevelDialog()
	{
		Play(3);
		// Setting the kill count to the level's enemy total completes the level on the next frame.
		// Level 3 also asks for a rating, and the rate button leaves a store OpenURL line in Do's
		// output.
		LevelMngr.die_enemy = 3;
		Do("wait 0.02");
		Assert.True(Shown("Rateus_Dialog") && Shown("LevelComplete"));
		Assert.Contains("OpenURL market://details?id=", Do("press rateus_btn"));
		Assert.False(Shown("Rateus_Dialog"));
		Play(7);
		// A RateUs pref of 1 suppresses the level 7 prompt. Level 20 shows the last-level dialog
		// instead of the normal one.
		PlayerPrefs.SetInt("RateUs", 1);
		LevelMngr.die_enemy = 6;
		Do("wait 0.02");
		Assert.True(Shown("LevelComplete") && !Shown("Rateus_Dialog"));
		Play(20, 4);
		LevelMngr.die_enemy = 1;
		Do("wait 0.02");
		Assert.True(Shown("LastLevelComplete") && !Shown("LevelComplete"));
	}

	[Fact]
	public void PauseMenuFreezesResumesAndLeaves()
	{
		Play(1);
		// Pausing with throttle held freezes the car for a second, and resuming moves it on within
		// 0.2 s.
		Do("hold race", "press Pausebtnclick");
		var paused = At("Drwaocar");
		Do("wait 1");
		Assert.Equal(paused, At("Drwaocar"));
		Assert.True(Shown("PauseScreen") && !Shown("Pausebtnclick"));
		Do("press ResumeBtnclick", "wait 0.2");
		Assert.True(At("Drwaocar").z > paused.z);
		// Restart reloads game scene 3 with time at scale 1, and main menu loads scene 0. Next
		// loads scene 3 with level value 1 and the second objective.
		Do("press Pausebtnclick", "press Restartbtnclick");
		Assert.Equal(3, Application.loadedLevel);
		Assert.Equal(1f, Time.timeScale);
		Play(1);
		Do("press Pausebtnclick", "press MainmenuBtnclick");
		Assert.Equal(0, Application.loadedLevel);
		Play(1);
		Do("press Pausebtnclick", "press NextBtnclick");
		Assert.Equal(3, Application.loadedLevel);
		Assert.Equal(1, UHInfiniteLevelSelector.currentlevelvalue);
		Assert.Equal(Scenes.Objectives[1], Text("ObjectiveText"));
	}

	[Fact]
	public void GameManagerDialogsSwitchControlsAndPanels()
	{
		Play(1);
		Do("press PauseHandling Pause");
		Assert.True(Shown("PauseDialog") && !Shown("Controls"));
		Assert.Equal(0f, Time.timeScale);
		// Each steering choice closes the pause dialog and leaves only its own controls: the
		// wheel, nothing for tilt, or the left and right buttons.
		Do("press PauseHandling Steering");
		Assert.True(Shown("SteeringWheel") && !Shown("SteerLeft") && !Shown("PauseDialog"));
		Do("press PauseHandling Pause", "press PauseHandling Tilt");
		Assert.False(Shown("SteeringWheel") || Shown("SteerLeft"));
		Do("press PauseHandling Pause", "press PauseHandling Buttons");
		Assert.True(Shown("SteerLeft") && Shown("SteerRight") && !Shown("SteeringWheel"));
		Do("press PauseHandling Pause", "press PauseHandling Resume");
		Assert.True(Shown("Controls") && !Shown("PauseDialog"));
		// After parking, panel 3 is the complete dialog and LevelNumber is stored as 1. A
		// RemoveAds pref of 1 hides the video buttons a frame later, and Next loads scene 2.
		Do("hold race", "wait 2", "release race", "press ActivePanel 3");
		Assert.True(Shown("CompleteDialog"));
		Assert.Equal(1, PlayerPrefs.GetInt("LevelNumber"));
		PlayerPrefs.SetInt("RemoveAds", 1);
		Do("wait 0.02");
		Assert.False(Shown("VideoButtons"));
		Do("press ControlsHandling Next");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(1, UHInfiniteLevelSelector.currentlevelvalue);
	}

	[Fact]
	public void WatchVideoWithoutAVideoShowsTheFailurePanel()
	{
		Play(1);
		// Asking for a video when none is available shows the failure dialog, and Restart reloads
		// scene 3.
		Do("hold race", "wait 2", "release race", "press ActivePanel 3", "press ControlsHandling WatchVideo");
		Assert.True(Shown("FailureDialog"));
		Do("press ControlsHandling Restart");
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void MinimapPlacesAnItemWhereAClickHitsAndFlashesOnH()
	{
		Play(3);
		// Standard error is captured so the line logged for the H key can be found. The click at
		// screen point 400,300 must add exactly one minimap item.
		var log = new StringWriter();
		Console.SetError(log);
		Do("wait 2", "click 400 300", "key H");
		Assert.Single(Find("MiniMap").GetComponent<bl_MiniMap>().items);
		Assert.Contains("MiniMap: hit effect", log.ToString());
	}

	[Fact]
	public void SoundOffInTheMenuTurnsTheCarsAudioOff()
	{
		// With sound turned off in the menu, the shop, level select and objective lead to scene 4.
		// There the car's vehicle audio is disabled and the camera audio is muted.
		Fresh();
		Do("press soundbtnclick", "press Playbtnclick", "press Nextbtn", "press Nextbutton", "press Okbtn");
		Assert.Equal(4, Application.loadedLevel);
		Assert.False(Find("Drwaocar").GetComponent<BRIDAVEX.VehicleAudio>().enabled);
		Assert.True(Find("Main Camera").GetComponent<AudioSource>().mute);
	}
}
