// The engine's part of the example: scene 4, gameplay, built in code for all 20 levels. LevelMngr
// and Game_Manager pick the level and the robot; this builds what they read.
using System;
using System.Linq;
using BRIDAVEX;
using CnControls;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using static Build;

public static partial class Scenes
{
	/// <summary>
	/// Enemies per level, as LevelMngr counts them; on 5, 10, 15 and 20 the one enemy is the boss.
	/// </summary>
	public static readonly int[] EnemyCounts = { 0, 0, 3, 4, 1, 6, 6, 5, 4, 1, 7, 7, 9, 4, 1, 4, 6, 5, 7, 1 };
	/// <summary>
	/// These are 1-based level numbers while EnemyCounts is indexed from 0, so level 10 reads
	/// EnemyCounts[9], which is 1.
	/// </summary>
	public static readonly int[] BossLevels = { 5, 10, 15, 20 };

	static T Add<T>(GameObject go) where T : Component
	{
		return go.AddComponent<T>();
	}

	/// <summary>
	/// A trigger box is centred on the object's origin; a solid box is raised by half its height so
	/// its bottom rests on the origin, so sy 2 gives centre y 1.
	/// </summary>
	static Collider Box(GameObject go, float sx, float sy, float sz, bool trigger = false)
	{
		var c = Add<Collider>(go);
		c.size = new Vector3(sx, sy, sz);
		c.center = new Vector3(0, trigger ? 0 : sy / 2, 0);
		c.isTrigger = trigger;
		return c;
	}

	/// <summary>
	/// PlayerPrefs.GetInt returns 0 when no "Robot" key was saved, and the clamp further down turns
	/// that into robot 1.
	/// </summary>
	public static void Gameplay()
	{
		var robotChoice = PlayerPrefs.GetInt("Robot");
		// In this order they start: LevelMngr shows the chosen robot, GPButtonsMang finds it, and
		// Game_Manager then sets up the level's body.
		var lm = Add<LevelMngr>(Obj("LevelMngr", null));
		var gp = Add<GPButtonsMang>(Obj("GPButtonsMang", null));
		var gm = Add<Game_Manager>(Obj("Game_Manager", null));
		var rcm = Add<RobotCarManager>(Obj("RobotCarManager", null));
		var om = Add<Objective_Manager>(Obj("Objective_Manager", null));
		var gmd = Add<GameManager>(Obj("GameManager", null));
		lm.G_M = gm;
		gm.musicAudioSource = Audio("MusicSource", gm.gameObject);
		gm.soundAudioSource = Audio("SoundSource", gm.gameObject);
		// This one AudioSource, on the SoundSource object, is handed on to GPButtonsMang,
		// RobotCarManager, the aiming script and every PlayerHealthManager, so all their sounds
		// play through it.
		gm.ad = gm.soundAudioSource.GetComponent<AudioSource>();
		gm.ad1 = Audio("TaskSound", gm.gameObject).GetComponent<AudioSource>();
		gm.transformsound = new AudioClip("transform");
		gm.taskcompletesound = new AudioClip("task complete");
		gm.taskfailedsound = new AudioClip("task failed");
		// Reward for level n is 10000 times n: level 1 pays 10000 and level 20 pays 200000.
		gm.levelRewardCash = Enumerable.Range(1, 20).Select(i => 10000 * i).ToArray();
		gp.ad = rcm.adSource = gm.ad;
		gp.Btnclickedsound = rcm.shotSound = new AudioClip("shot");

		// The player's bodies: child 2 of a robot is the camera's target, child 5 its gun, child 6 the
		// slot its car rides in; child 6 of a car is the robot's slot, child 8 its gun.
		var main = Obj("MainParent", null);
		main.tag = "MainParent";
		gm.Mainparent = gm.CarandrobotMainObj = main;
		// Index i of each of these three arrays belongs to robot number i + 1.
		gm.robos = new GameObject[4];
		gm.roboCars = new GameObject[4];
		gm.animatedRobo = new GameObject[4];
		var guns = new GameObject[4];
		var animated = Obj("AnimatedRobots", main);
		Add<Animator>(animated);
		for (int i = 0; i < 4; i++)
		{
			// Children are added in this order: Body 0, Head 1, CameraTarget 2, ArmLeft 3,
			// ArmRight 4, Gun 5, CarSlot 6, which gives the indexes the comment above relies on.
			var robot = gm.robos[i] = Obj("Robot" + (i + 1), main, active: false);
			robot.tag = "Robot";
			Add<CharacterController>(robot);
			Add<Animator>(robot);
			Add<AudioSource>(robot);
			var mc = Add<MoveController>(robot);
			mc.walksound = new AudioClip("footsteps");
			foreach (var part in new[] { "Body", "Head" })
			{
				Obj(part, robot);
			}
			Obj("CameraTarget", robot, 0, 1.5f);
			Obj("ArmLeft", robot, -0.6f, 1.3f);
			Obj("ArmRight", robot, 0.6f, 1.3f);
			// Each gun's child 0 is its MuzzleFlash, which the aiming script reads as its bullet
			// particle.
			guns[i] = Obj("Gun", robot, 0.6f, 1.2f, 0.5f);
			Obj("MuzzleFlash", guns[i]);
			Obj("CarSlot", robot);

			var car = gm.roboCars[i] = Obj("Car" + (i + 1), main, active: false);
			MakeCar(car);
			// Car children run Body 0, the four wheels 1 to 4, Seat 5, then RobotSlot 6, Lights 7
			// and CarGun 8.
			foreach (var part in new[] { "Body", "WheelFL", "WheelFR", "WheelRL", "WheelRR", "Seat" })
			{
				Obj(part, car);
			}
			Obj("RobotSlot", car);
			Obj("Lights", car, 0, 0.8f, 2);
			Obj("Muzzle", Add<CarRayCastscript>(Obj("CarGun", car, 0, 1, 2.1f)).gameObject);

			var anim = gm.animatedRobo[i] = Obj("AnimatedRobot" + (i + 1), animated, active: false);
			Add<CharacterController>(anim);
			Add<moveit>(anim);
		}
		// Drwaocar is outside roboCars, so rcm.cars has five entries and index 4 is Drwaocar.
		gm.Drwaocar = lm.DrwaoCar = Obj("Drwaocar", null, active: false);
		MakeCar(gm.Drwaocar);
		rcm.cars = gm.roboCars.Append(gm.Drwaocar).ToArray();
		lm.AllRobos = gm.robos;

		var cameraObj = Obj("Main Camera", null, 0, 5, -8);
		cameraObj.tag = "MainCamera";
		Add<Camera>(cameraObj);
		Add<AudioSource>(cameraObj);
		gm.sm = Add<SmoothFollow>(cameraObj);
		// The aiming ray starts ahead of the camera and points level along the robot's view.
		var aim = gm.raycastobj = Obj("Aim", cameraObj, 0, -0.19f, 3.75f);
		aim.transform.localRotation = Quaternion.Euler(-68.2f, 0, 0);
		var rs = Add<raycastscript>(aim);
		rs.G_M = gm;
		rs.allrobos = gm.robos;
		rs.bulletpositions = guns;
		// bulletpositions holds all four guns, while the single gun, particle and robot start as
		// robot 1's.
		rs.bulletPosition = guns[0].transform;
		rs.bullet_Particle = guns[0].transform.GetChild(0).gameObject;
		rs.robot = gm.robos[0];
		// Picks the chosen robot's Animator: 0 or an unset choice gives robot 1, 3 gives robot 3,
		// and 7 is clamped to 4.
		rs.anim = gm.robos[Math.Clamp(robotChoice, 1, 4) - 1].GetComponent<Animator>();
		rs.ad = gm.ad;
		rs.bulletfiresound = rs.bullethitsound = rs.MissileSOund = new AudioClip("shot");
		// Prefabs is inactive, so the bullet, flare and missile templates kept under it stay
		// hidden.
		var prefabs = Obj("Prefabs", null, active: false);
		rs.bullet = Obj("Bullet", prefabs);
		rs.flareparticle = Obj("HitFlare", prefabs);
		rs.Missile = Obj("Missile", prefabs);

		// The levels: a start for each, and what each holds under its own child.
		lm.levels = Obj("Levels", null);
		lm.CarPositions = Obj("CarPositions", null);
		lm.BossRobo = new GameObject[4];
		// Levels gets exactly twenty children, so child i of Levels is level i + 1, which the
		// GetChild calls at the end use.
		for (int i = 0; i < 20; i++)
		{
			Obj("Start" + (i + 1), lm.CarPositions);
			var level = Obj("Level" + (i + 1), lm.levels, active: false);
			if (i == 0)
			{
				var parkingPlace = Obj("Parking", level, 0, 0, 20);
				Add<parking>(parkingPlace).G_M = gm;
				Box(parkingPlace, 4, 3, 4, true);
			}
			else if (i == 1)
			{
				// The shooting target starts inactive and is reachable only through
				// lm.Shootingtarget; its solid box sits on the ground.
				lm.Shootingtarget = Obj("ShootingTarget", level, 0, 0, 10, false);
				lm.Shootingtarget.tag = "ClipBoard";
				Box(lm.Shootingtarget, 2, 2, 1);
				var shop = Obj("WorkShop", level, 0, 0, 25);
				Add<WorkShop_Trigger>(shop).G_M = gm;
				Box(shop, 6, 3, 4, true);
			}
			else
			{
				// On level 3 the transforming enemy is the last of them.
				var count = EnemyCounts[i] - (i == 2 ? 1 : 0);
				for (int k = 0; k < count; k++)
				{
					// The first stands straight ahead, the others 20 degrees apart on either side.
					var angle = ((k + 1) / 2) * (k % 2 == 1 ? 20f : -20f) * (float)Math.PI / 180;
					var enemy = Enemy("Enemy" + (k + 1), level, 14 * (float)Math.Sin(angle), 14 * (float)Math.Cos(angle), k % 2 == 1);
					// Each boss level has a count of 1, so only k 0 becomes the boss. It is moved
					// from z 14 to z 12 in world space, takes 8 hits instead of 4, and is hidden.
					// It is stored by its level's place in BossLevels, so level 15 goes to
					// BossRobo[2].
					if (BossLevels.Contains(i + 1))
					{
						enemy.name = "Boss";
						enemy.transform.position = new Vector3(0, 0, 12);
						enemy.GetComponent<EnemyHealthManager>().Totalhits = 8;
						enemy.SetActive(false);
						lm.BossRobo[Array.IndexOf(BossLevels, i + 1)] = enemy;
					}
				}
			}
		}

		// The building of levels 5, 10, 15 and 20: child 1 holds its pieces.
		var building = rs.DestroyBuild = Obj("DestroyBuild", null, 0, 0, 15);
		building.tag = "DestroyBuild";
		Box(building, 8, 10, 2);
		Obj("Base", building);
		var pieces = Obj("Pieces", building);
		for (int p = 0; p < 4; p++)
		{
			// The four kinematic pieces are stacked at heights 2, 4, 6 and 8.
			Add<Rigidbody>(Obj("Piece" + (p + 1), pieces, 0, 2 + 2 * p)).isKinematic = true;
		}
		rs.BlastObj = Obj("Blast1", building, active: false);
		rs.BlastObj1 = Obj("Blast2", building, active: false);
		rs.BlastObj2 = Obj("Blast3", building, active: false);
		rs.BlastObj3 = Obj("Blast4", building, active: false);

		var map = Obj("MiniMap", null);
		// One minimap component is shared by Game_Manager and LevelMngr.
		gm.bl_m = lm.blm = Add<bl_MiniMap>(map);
		Add<bl_MMExampleManager>(map).miniMap = gm.bl_m;
		Add<bl_CreateItemExample>(map);

		// The screen: GameManager's Controls (child 0 the robot's, child 1 the car's, whose children
		// 3 and 4 are the steering buttons and 5 the wheel) and Dialogues (0 pause, 1 video, 2 video
		// failure, 3 level complete).
		var canvas = Ui("Canvas", null);
		Add<Canvas>(canvas);
		// Game_Manager and the aiming script share one fade object, which TransformingEnemy also
		// receives at the end.
		gm.fadeobj = rs.fadeobj = Picture("Fade", canvas, "fade", active: false).gameObject;
		gm.health_container = Picture("HealthBar", canvas, "health", -300, 270);
		gm.robo_helth_sprites = Sprites("robot {0} health", 4);
		gm.powerbarimage = Picture("PowerBar", canvas, "power", -300, 250);
		gm.crossair = rs.crossair = Picture("Crosshair", canvas, "crosshair");
		gp.anim = Add<Animator>(gm.crossair.gameObject);
		lm.TotalMissileforlevels = Label("MissileCount", canvas, "0", 300, 270);
		gm.shotbtn = Btn("shootbtnclicked", canvas, rcm.shootbtnclicked, 350, -100);
		gp.Pausebtn = Btn("Pausebtnclick", canvas, gp.Pausebtnclick, 350, 270);
		Btn("PauseHandling Pause", canvas, () => gmd.PauseHandling("Pause"), 250, 270);
		gm.transformcartorobot = Btn("transformationcartoRobot", canvas, lm.transformationcartoRobot, 350, 100);
		// TransformPanel holds the transform button, and car_robotbtn is that button's Image, so
		// swapping it between cartorobotbtn and robottocarbtn changes what the button shows.
		gm.trnasformationofcarandrobot = Ui("TransformPanel", canvas, 350, 100);
		gm.Transformbtn = Btn("transformrobot_tocar", gm.trnasformationofcarandrobot, gm.transformrobot_tocar);
		gm.car_robotbtn = gm.Transformbtn.GetComponent<Image>();
		gm.cartorobotbtn = new Sprite("car to robot");
		gm.robottocarbtn = new Sprite("robot to car");

		var controls = Ui("Controls", canvas);
		var robo = gm.robocontrols = Ui("RobotControls", controls);
		// RobotControls' children are Joystick 0, fire 1, the two missile buttons 2 and 3,
		// downfire 4, jump 5 and the lock button 6.
		gm.joystick = Ui("Joystick", robo, -300, -200);
		rs.simpleJS = Add<SimpleJoystick>(gm.joystick);
		Ui("Base", gm.joystick);
		Ui("Knob", gm.joystick);
		Held("fire", robo, gp.FirebuttonDown, gp.FirebuttonUp, 300, -200);
		gp.MissileBtn = lm.MissileBtn = Btn("Missilebuttondown", robo, gp.Missilebuttondown, 200, -200);
		Btn("Missile2buttondown", robo, gp.Missile2buttondown, 200, -120);
		gm.sitStandBtn = Btn("downfire", robo, gp.downfire, 300, -120);
		gp.sitdownbtn = gm.sitStandBtn.GetComponent<Image>();
		gp.sitbtnsprite = new Sprite("sit");
		gp.StandbtnSprite = new Sprite("stand");
		Btn("jump", robo, gp.jump, 300, -40);
		// The lock button starts hidden, and its Image swaps between lockSprite and UnlockSprite.
		rs.lockbutton = Btn("Onlockbuttonclick", robo, rs.Onlockbuttonclick, 0, -200, false);
		rs.LockBtn = rs.lockbutton.GetComponent<Image>();
		rs.lockSprite = new Sprite("lock");
		rs.UnlockSprite = new Sprite("unlock");
		// True only when robot 2 was chosen; the two arms below are robot 2's children 3 and 4,
		// ArmLeft and ArmRight.
		gp.issecondrebot = robotChoice == 2;
		gp.Armone = gm.robos[1].transform.GetChild(3).gameObject;
		gp.Armtwo = gm.robos[1].transform.GetChild(4).gameObject;
		gp.animator = gm.robos[0].GetComponent<Animator>();

		var carControls = gm.carcontrols = Ui("CarControls", controls);
		// Race release passes 0; brake passes 1 on press and 0 on release.
		Held("race", carControls, rcm.racebuttondown, () => rcm.racebuttonup(0), 300, -200);
		Held("brake", carControls, () => rcm.Brakedown(1), () => rcm.Brakeup(0), 200, -200);
		rcm.gearimage = Btn("Gearbuttonclick", carControls, rcm.Gearbuttonclick, 200, -120).GetComponent<Image>();
		rcm.forward = new Sprite("forward");
		rcm.reverse = new Sprite("reverse");
		Picture("SteerLeft", carControls, "left", -350, -200);
		Picture("SteerRight", carControls, "right", -250, -200);
		// Host's wheel command finds this Steering and sets its wheelAngle directly.
		rcm.st = Add<Steering>(Picture("SteeringWheel", carControls, "wheel", -300, -200).gameObject);

		var dialogues = Ui("Dialogues", canvas);
		var pause = Ui("PauseDialog", dialogues, active: false);
		// A foreach variable is new on each pass in C#, so each lambda keeps its own choice: the
		// Tilt button calls PauseHandling("Tilt").
		foreach (var choice in new[] { "Buttons", "Tilt", "Steering", "Resume" })
		{
			Btn("PauseHandling " + choice, pause, () => gmd.PauseHandling(choice));
		}
		var video = Ui("VideoDialog", dialogues, active: false);
		Btn("ControlsHandling WatchVideo", video, () => gmd.ControlsHandling("WatchVideo"));
		Btn("ControlsHandling CancelVideo", video, () => gmd.ControlsHandling("CancelVideo"));
		// Each of these dialogs gets VideoButtons as child 0, holding WatchVideo, followed by
		// Restart, MainMenu and Next as children 1 to 3.
		foreach (var name in new[] { "FailureDialog", "CompleteDialog" })
		{
			var dialog = Ui(name, dialogues, active: false);
			Btn("ControlsHandling WatchVideo", Ui("VideoButtons", dialog), () => gmd.ControlsHandling("WatchVideo"));
			foreach (var choice in new[] { "Restart", "MainMenu", "Next" })
			{
				Btn("ControlsHandling " + choice, dialog, () => gmd.ControlsHandling(choice));
			}
		}

		gp.Pausescreen = Ui("PauseScreen", canvas, active: false);
		Btn("ResumeBtnclick", gp.Pausescreen, gp.ResumeBtnclick);
		Btn("Restartbtnclick", gp.Pausescreen, gp.Restartbtnclick);
		Btn("MainmenuBtnclick", gp.Pausescreen, gp.MainmenuBtnclick);
		Btn("NextBtnclick", gp.Pausescreen, gp.NextBtnclick);
		Btn("rateUs", gp.Pausescreen, gp.rateUs);
		Btn("gameLinks", gp.Pausescreen, () => rcm.gameLinks("https://www.example.com/more-games"));

		// One dialog and one text label are shared, so whichever of these managers writes
		// Objectivetext changes the same label.
		lm.ObjectiveDialog = rs.ObjectiveDialog = om.ObjectiveDialog = Ui("ObjectiveDialog", canvas, active: false);
		lm.Objectivetext = rs.Objectivetext = Label("ObjectiveText", lm.ObjectiveDialog, "");
		lm.Objective_text = new[] { "The building is down: defeat the boss!" };
		rs.Objective_text = new[] { "Target done: drive into the workshop." };
		Btn("okbtnclicked", lm.ObjectiveDialog, om.okbtnclicked, 0, -100);
		om.InstructionDialog = Ui("InstructionDialog", canvas, active: false);
		om.Objectivetext = Label("InstructionText", om.InstructionDialog, "");
		// This is the same three-message array that the Objective scene gives ObjectiveMang.
		om.InstructionText = Upgrades;
		Btn("okbtnclicked", om.InstructionDialog, om.okbtnclicked, -100, -100);
		Btn("Upgratebtnclicked", om.InstructionDialog, om.Upgratebtnclicked, 100, -100);

		gm.LevelComplete = Ui("LevelComplete", canvas, active: false);
		gm.lvlCompCash = Label("RewardCash", gm.LevelComplete, "0");
		Btn("makeDoubleCash", gm.LevelComplete, gm.makeDoubleCash, -100, -100);
		Btn("ActivePanel 3", gm.LevelComplete, () => gmd.ActivePanel(3), 100, -100);
		Btn("NextBtnclick", gm.LevelComplete, gp.NextBtnclick, 0, -200);
		gm.LastLevelComplete = Ui("LastLevelComplete", canvas, active: false);
		Label("Message", gm.LastLevelComplete, "All 20 levels done!");
		Btn("MainmenuBtnclick", gm.LastLevelComplete, gp.MainmenuBtnclick);
		gm.LevelFailed = Ui("LevelFailed", canvas, active: false);
		Btn("Restartbtnclick", gm.LevelFailed, gp.Restartbtnclick);
		Btn("MainmenuBtnclick", gm.LevelFailed, gp.MainmenuBtnclick);
		// Unlike the other panels here, RevivePanel and videoNotAvail are created active.
		gm.rewardedVideoDailouge = Ui("RevivePanel", canvas);
		Btn("ShowReward", gm.rewardedVideoDailouge, gm.ShowReward);
		Btn("Restartbtnclick", gm.rewardedVideoDailouge, gp.Restartbtnclick);
		gm.videoNotAvail = Ui("videoNotAvail", canvas);
		Btn("videoNotAvailOkBtn", gm.videoNotAvail, gm.videoNotAvailOkBtn);
		gm.Rateus_Dialog = Ui("Rateus_Dialog", canvas, active: false);
		Btn("rateus_btn", gm.Rateus_Dialog, gm.rateus_btn);
		Btn("dismiss", gm.Rateus_Dialog, gm.dismiss);

		// This covers nine bodies: four robots, four cars and Drwaocar. Each takes 10 hits and
		// fills the same power bar, and each already has an Animator from the robot loop or
		// MakeCar.
		foreach (var body in gm.robos.Concat(gm.roboCars).Append(gm.Drwaocar))
		{
			var health = Add<PlayerHealthManager>(body);
			health.Totalhits = 10;
			health.G_m = gm;
			health.powerfillbar = gm.powerbarimage;
			health.Anim = body.GetComponent<Animator>();
			health.ad = gm.ad;
			health.Deathsound = new AudioClip("death");
		}
		// Child 2 of Levels is level 3, whose enemy loop left one place free for this enemy; child
		// 3 is level 4, which gets the roaming bot.
		TransformingEnemy(lm.levels.transform.GetChild(2).gameObject, gm.fadeobj);
		var bot = Obj("RoamingBot", lm.levels.transform.GetChild(3).gameObject, 10, 0, 5);
		Add<NavMeshAgent>(bot);
		Add<bl_RandomBot>(bot);
	}

	/// <summary>
	/// The 2 by 1.5 by 4 solid box is raised by 0.75 so it stands on the car's origin; the
	/// Rigidbody is kinematic.
	/// </summary>
	static void MakeCar(GameObject car)
	{
		car.tag = "Car";
		Add<VehicleController>(car);
		Add<VehicleAudio>(car);
		Add<Rigidbody>(car).isKinematic = true;
		Add<Animator>(car);
		Box(car, 2, 1.5f, 4);
	}

	/// <summary>
	/// An enemy facing the player's start: children 2, 3 and 7 are hidden on death, 5 is its
	/// trigger, 6 the slot a car rides in, 8 its health bar, 9 its gun, and the last two the gun's
	/// fire effects.
	/// </summary>
	static GameObject Enemy(string name, GameObject parent, float x, float z, bool fastGun, string tag = "Enemy")
	{
		var enemy = Obj(name, parent, x, 0, z);
		enemy.tag = tag;
		// LookRotation turns the enemy toward the world origin; an enemy at the origin keeps
		// identity rotation, since a zero vector has no direction.
		if (x != 0 || z != 0)
		{
			enemy.transform.rotation = Quaternion.LookRotation(new Vector3(-x, 0, -z));
		}
		Box(enemy, 1, 2, 1);
		var animator = Add<Animator>(enemy);
		// The agent starts disabled, with speed 1 set ready for when it is switched on.
		Add<NavMeshAgent>(enemy).enabled = false;
		enemy.GetComponent<NavMeshAgent>().speed = 1;
		var health = Add<EnemyHealthManager>(enemy);
		health.Totalhits = 4;
		health.anim = animator;
		health.ad = Add<AudioSource>(enemy);
		health.DeathSound = new AudioClip("enemy death");
		foreach (var part in new[] { "Body", "Head", "ArmLeft", "ArmRight", "Legs" })
		{
			Obj(part, enemy);
		}
		// Children 0 to 4 are the parts above; Trigger 5 carries EnemyAI and a 12 by 4 by 12
		// trigger centred on it.
		Box(Add<EnemyAI>(Obj("Trigger", enemy)).gameObject, 12, 4, 12, true);
		Obj("CarSlot", enemy);
		Obj("Weapon", enemy);
		Obj("Bar", enemy, 0, 2.5f);
		// Only the "Enemy" tag gets a Gun, so on an "EnemyCar" Fire1 and Fire2 become children 9
		// and 10 rather than 10 and 11.
		if (tag == "Enemy")
		{
			var gun = Obj("Gun", enemy, 0, 1, 0);
			if (fastGun)
			{
				Add<Raycastscrpt1>(gun).Spark = Obj("Spark", gun);
			}
			else
			{
				Add<Raycastscrpt>(gun).anim = animator;
			}
		}
		Obj("Fire1", enemy);
		Obj("Fire2", enemy);
		return enemy;
	}

	/// <summary>
	/// An enemy robot that turns into its car when the player crosses the trigger on the way.
	/// </summary>
	static void TransformingEnemy(GameObject level, GameObject fade)
	{
		// The robot stands at x 8, z 12 under EnemyParent.
		var parent = Obj("EnemyParent", level);
		var et = Add<EnemyTranformation>(parent);
		et.Mainparent = parent;
		et.enemyrobot = Enemy("TransformingEnemy", parent, 8, 12, false);
		// The car goes into the robot's child 6, CarSlot. Its "EnemyCar" tag gives it no gun, and
		// its zero x and z skip the facing turn.
		et.enemycar = Enemy("EnemyCar", et.enemyrobot.transform.GetChild(6).gameObject, 0, 0, false, "EnemyCar");
		// These two lines set the car exactly on the slot's origin and orientation.
		et.enemycar.transform.localPosition = Vector3.zero;
		et.enemycar.transform.localRotation = Quaternion.identity;
		var animator = Obj("AnimatedEnemy", parent);
		et.anim = Add<Animator>(animator);
		et.AnimEnemyRobot = Obj("AnimatedEnemyRobot", animator);
		et.fadeobj = fade;
		// The trigger lies at z 4, between the player's start and the enemy at z 12. At 10 wide
		// and 1 deep it spans the approach, so walking toward the enemy crosses it.
		var trigger = Obj("TransformTrigger", level, 0, 0, 4);
		Add<Transformationrobot>(trigger).emt = et;
		Box(trigger, 10, 4, 1, true);
	}
}
