// The engine's part of the example: scenes 0 to 3 built in code, with the objects, Inspector
// values and button wiring that their scripts read.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Build;

public static partial class Scenes
{
	/// <summary>
	/// What each level asks for, as the objective screens show it.
	/// </summary>
	public static readonly string[] Objectives =
	{
		"Drive the car into the parking.",
		"Shoot the target five times from the car, then drive into the workshop.",
		"Destroy 3 enemy robots.",
		"Destroy 4 enemy robots.",
		"Blast the building with missiles, then defeat the boss.",
		"Destroy 6 enemy robots.",
		"Destroy 6 enemy robots.",
		"Destroy 5 enemy robots.",
		"Destroy 4 enemy robots.",
		"Blast the building with missiles, then defeat the boss.",
		"Destroy 7 enemy robots.",
		"Destroy 7 enemy robots.",
		"Destroy 9 enemy robots.",
		"Destroy 4 enemy robots.",
		"Blast the building with missiles, then defeat the boss.",
		"Destroy 4 enemy robots.",
		"Destroy 6 enemy robots.",
		"Destroy 5 enemy robots.",
		"Destroy 7 enemy robots.",
		"Blast the building with missiles, then defeat the boss.",
	};

	/// <summary>
	/// Three messages, one for each of robots 2 to 4; the Objective scene and gameplay are both
	/// given this same array.
	/// </summary>
	public static readonly string[] Upgrades =
	{
		"This robot is too weak for this level: upgrade to robot 2 or better.",
		"This robot is too weak for this level: upgrade to robot 3 or better.",
		"This robot is too weak for this level: upgrade to robot 4.",
	};

	public static void MainMenu()
	{
		var root = Obj("MainMenu", null);
		// The menu manager sits on the root object, and every button below calls one of its
		// methods.
		var mm = root.AddComponent<MainMenu_Mang>();
		mm.musicAudioSource = Audio("MusicSource", root);
		mm.soundAudioSource = Audio("SoundSource", root);
		mm.ad = mm.soundAudioSource.GetComponent<AudioSource>();
		mm.btnclicked = new AudioClip("click");
		mm.musicOnSprite = new Sprite("music on");
		mm.musicOffSprite = new Sprite("music off");
		mm.soundOnSprite = new Sprite("sound on");
		mm.soundOffSprite = new Sprite("sound off");
		var canvas = Ui("Canvas", null);
		canvas.AddComponent<Canvas>();
		var main = Ui("MainPanel", canvas);
		// The exit and offer panels start hidden, so the main panel alone is on screen at first.
		var exit = Ui("ExitPanel", canvas, active: false);
		var offer = Ui("OfferPanel", canvas, active: false);
		// The panel order here is main, exit, offer.
		mm.panels = new[] { main, exit, offer };
		Btn("Playbtnclick", main, mm.Playbtnclick, 0, 100);
		// Several buttons share btnEvent, and the string passed in tells the manager which panel
		// action to take.
		Btn("Exit", main, () => mm.btnEvent("Exit"), -300, -200);
		Btn("Offer", main, () => mm.btnEvent("Offer"), 300, 200);
		// RemoveAds is made with Picture rather than Btn, so it carries no Button and Host's press
		// cannot find it.
		mm.removeAdsBtn = Picture("RemoveAds", main, "remove ads", 300, -200).gameObject;
		Btn("Rateus", main, mm.Rateus, -100, -200);
		Btn("MoreApps", main, mm.MoreApps, 100, -200);
		Btn("GameLinks", main, () => mm.GameLinks("https://www.example.com/privacy-policy"), 0, -260);
		var settings = Ui("Settings", main, -300, 200);
		// The manager gets the Images of the music and sound buttons so it can swap their on and
		// off sprites.
		mm.musicbtn = Btn("musicbtnclick", settings, mm.musicbtnclick, 0, 0).GetComponent<Image>();
		mm.soundbtn = Btn("soundbtnclick", settings, mm.soundbtnclick, 80, 0).GetComponent<Image>();
		Btn("settings_close", settings, () => mm.btnEvent("settings_close"), 160, 0);
		Label("Question", exit, "Do you want to quit?");
		Btn("exit_yes", exit, () => mm.btnEvent("exit_yes"), -100, -100);
		Btn("exit_no", exit, () => mm.btnEvent("exit_no"), 100, -100);
		Label("OfferText", offer, "Remove the ads from the game.");
		Btn("offer_cross", offer, () => mm.btnEvent("offer_cross"), 250, 150);
	}

	/// <summary>
	/// Index i is robot i + 1's price, and robot 1 costs 0.
	/// </summary>
	static readonly int[] Prices = { 0, 100000, 180000, 250000 };

	public static void RobotShop()
	{
		var root = Obj("RobotShop", null);
		var rs = root.AddComponent<RoboselectionMang>();
		rs.musicAudioSource = Audio("MusicSource", root);
		rs.soundAudioSource = Audio("SoundSource", root);
		rs.ad = rs.soundAudioSource.GetComponent<AudioSource>();
		rs.btnclicked = new AudioClip("click");
		var robots = Obj("Robots", root, 0, 0, 5);
		// The four robots Robot1 to Robot4 are shown at z 5.
		rs.Roboarray = Enumerable.Range(1, 4).Select(i => Obj("Robot" + i, robots)).ToArray();
		var canvas = Ui("Canvas", null);
		rs.my_canvas = canvas.AddComponent<Canvas>();
		rs.Totalcash = Label("Cash", canvas, "0", 300, 250);
		rs.RoboMissile = Label("Missiles", canvas, "0", 300, -100);
		rs.RoboPrice = new GameObject[4];
		rs.RoboProperties = new GameObject[4];
		// Every price and property label uses the same spot on screen, one per robot.
		for (int i = 0; i < 4; i++)
		{
			rs.RoboPrice[i] = Ui("Price" + (i + 1), canvas, 300, -50);
			Label("Amount", rs.RoboPrice[i], Prices[i].ToString());
			rs.RoboProperties[i] = Label("Properties" + (i + 1), canvas, "Armour " + (i + 1) + ", gun power " + (i + 1), 300, 0).gameObject;
			// A for loop shares one variable across its passes, so lambdas capturing i would all
			// see 4 after the loop; the copy gives each button its own 1 to 4.
			var index = i + 1;
			// The four robot buttons sit at x -300, -200, -100 and 0.
			Btn("Robobtnpress " + index, canvas, () => rs.Robobtnpress(index), -300 + 100 * i, -250);
		}
		rs.Lockimage = Picture("Lock", canvas, "lock", 0, 0).gameObject;
		// Buy and Next occupy the same position.
		rs.Buybtn = Btn("buybtn", canvas, rs.buybtn, 300, -200);
		rs.Nextbutton = Btn("Nextbtn", canvas, rs.Nextbtn, 300, -200);
		Btn("backbtn", canvas, rs.backbtn, -350, 250);
		Btn("freeCash", canvas, rs.freeCash, 150, 250);
		// fail_to_load starts active, while notEnoughtCash starts hidden.
		rs.fail_to_load = Ui("fail_to_load", canvas);
		Label("Message", rs.fail_to_load, "Video failed to load.");
		Btn("lvlFailToLoadOkBtn", rs.fail_to_load, rs.lvlFailToLoadOkBtn, 0, -100);
		rs.notEnoughtCash = Ui("notEnoughtCash", canvas, active: false);
		Label("Message", rs.notEnoughtCash, "Not enough cash.");
		Btn("Ok_btlClicked", rs.notEnoughtCash, rs.Ok_btlClicked, 0, -100);
	}

	public static void LevelSelection()
	{
		var root = Obj("LevelSelection", null);
		var canvas = Ui("Canvas", null);
		canvas.AddComponent<Canvas>();
		var ls = Obj("LevelSelector", root).AddComponent<UHInfiniteLevelSelector>();
		ls.musicAudioSource = Audio("MusicSource", root);
		ls.soundAudioSource = Audio("SoundSource", root);
		ls.ad = ls.soundAudioSource.GetComponent<AudioSource>();
		ls.btnclicked = new AudioClip("click");
		// Twenty sprites each: level 1 to level 20, and the same names with locked.
		ls.imageSprites = Sprites("level {0}", 20);
		ls.lockedImageSprites = Sprites("level {0} locked", 20);
		ls.speed = 30;
		ls.imageWidth = 280;
		ls.spacing = 20;
		ls.tempList = new List<GameObject>();
		var slots = Ui("Slots", canvas, 0, 150);
		// Slots sit at x -600, -300, 0, 300 and 600. Their sprite numbers come from (i + 18) % 20
		// + 1: 19, 20, 1, 2, 3, so level 1 is centred with 19 and 20 to its left.
		ls.imageObjects = Enumerable.Range(0, 5).Select(i => Picture("Slot" + (i + 1), slots, "level " + ((i + 18) % 20 + 1), -600 + 300 * i, 0).gameObject).ToList();
		ls.levelnumber = Label("LevelNumber", canvas, "1", 0, 280);
		Btn("move -1", canvas, () => ls.move(-1), -350, 150);
		Btn("move 1", canvas, () => ls.move(1), 350, 150);
		Btn("Nextbutton", canvas, ls.Nextbutton, 0, 40);
		Btn("backbtnclicked", canvas, ls.backbtnclicked, -350, 280);

		var cards = Ui("Cards", canvas, 0, -60);
		var my = cards.AddComponent<MyLevelSelection>();
		my.lvl_container = Ui("CardContainer", cards);
		for (int i = 0; i < 20; i++)
		{
			// Cards are named "1" to "20". Card 1 is at x 0, card 2 at 271, and every later card
			// at -271.
			Ui((i + 1).ToString(), my.lvl_container, i == 0 ? 0 : i == 1 ? 271 : -271).AddComponent<LevelDetail>();
		}
		Btn("left", cards, my.left, -350, 0);
		Btn("right", cards, my.right, 350, 0);

		var strip = Ui("Strip", canvas, 0, -220);
		var lv = strip.AddComponent<lvlselection>();
		lv.container = strip;
		lv.allsprite = Sprites("level {0}", 20);
		// Five images at x -460, -230, 0, 230 and 460 start on levels 1 to 5.
		lv.images = Enumerable.Range(0, 5).Select(i => Picture("Image" + (i + 1), strip, "level " + (i + 1), -460 + 230 * i, 0)).ToArray();
		Btn("backbtnpress", canvas, lv.backbtnpress, -350, -220);
		Btn("nextbtnpress", canvas, lv.nextbtnpress, 350, -220);
	}

	public static void Objective()
	{
		var root = Obj("Objective", null);
		var om = root.AddComponent<ObjectiveMang>();
		om.musicAudioSource = Audio("MusicSource", root);
		om.soundAudioSource = Audio("SoundSource", root);
		om.ad = om.soundAudioSource.GetComponent<AudioSource>();
		om.btnclickedsound = new AudioClip("click");
		// The objective texts are the twenty Objectives, one per level, in level order.
		om.objtext = Objectives;
		om.InstructionText = Upgrades;
		var canvas = Ui("Canvas", null);
		canvas.AddComponent<Canvas>();
		// Both images are placed at the centre, and the ok and upgrade buttons share position (0,
		// -200).
		om.objectivetextimg = Picture("ObjectiveImage", canvas, "objective").gameObject;
		om.Instructiontextimg = Picture("InstructionImage", canvas, "upgrade").gameObject;
		om.Objectivetext = Label("ObjectiveText", canvas, "");
		om.okbtn = Btn("Okbtn", canvas, om.Okbtn, 0, -200);
		om.UpgradeRoboBtn = Btn("Upgratebtn", canvas, om.Upgratebtn, 0, -200);
		om.Loading = Picture("Loading", canvas, "loading");
		// The Loading object stays active with only its Image switched off, so Host's show prints
		// it with "(Image off)".
		om.Loading.enabled = false;
	}
}
