/*
 * Exercises the menu, shop, level-select and objective scenes through the Game harness. Fresh
 * opens a scene by index, optionally with a robot and level, and Load reopens a scene within the
 * same test. Tests press buttons and check panels, sprites, texts, PlayerPrefs and the loaded
 * scene index.
 */
using System.Linq;
using Heyzap;
using UnityEngine;
using Xunit;
using static Game;

public class MenuTests
{
	[Fact]
	public void PanelsSwitchAndExitQuits()
	{
		Fresh();
		// Exit and Offer each replace the main panel, closing the offer returns to it, and
		// exit_yes quits.
		Do("press Exit");
		Assert.True(Shown("ExitPanel") && !Shown("MainPanel"));
		Do("press exit_no", "press Offer");
		Assert.True(Shown("OfferPanel"));
		Do("press offer_cross");
		Assert.True(Shown("MainPanel") && !Shown("OfferPanel"));
		Do("press settings_close", "press Exit", "press exit_yes");
		Assert.True(Engine.quit);
		// A RemoveAds pref of 1 hides the remove-ads button when the menu loads again.
		PlayerPrefs.SetInt("RemoveAds", 1);
		Load(0);
		Assert.False(Shown("RemoveAds"));
	}

	[Fact]
	public void MusicAndSoundAreStoredAndAppliedInLaterScenes()
	{
		Fresh();
		// Each toggle stores 1 for off, switches its sprite and disables the matching source.
		// Scenes 1 to 3 apply the prefs on load, and a second music press stores 0 and re-enables
		// the source.
		Do("press musicbtnclick", "press soundbtnclick");
		Assert.Equal(1, PlayerPrefs.GetInt("Music"));
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Assert.Equal("music off", Sprite("musicbtnclick"));
		Assert.False(Find("SoundSource").GetComponent<AudioSource>().enabled);
		foreach (var scene in new[] { 1, 2, 3 })
		{
			Load(scene);
			Assert.False(Find("MusicSource").GetComponent<AudioSource>().enabled);
			Assert.False(Find("SoundSource").GetComponent<AudioSource>().enabled);
		}
		Load(0);
		Do("press musicbtnclick");
		Assert.Equal(0, PlayerPrefs.GetInt("Music"));
		Assert.True(Find("MusicSource").GetComponent<AudioSource>().enabled);
	}

	[Fact]
	public void StoreLinksOpenTheirUrls()
	{
		Fresh();
		// Each link is checked through the OpenURL line it leaves in Do's output.
		Assert.Contains("OpenURL market://details?id=com.example.robotcar", Do("press Rateus"));
		Assert.Contains("OpenURL market://search?q=pub:ExampleGames", Do("press MoreApps"));
		Assert.Contains("OpenURL https://", Do("press GameLinks"));
	}

	[Fact]
	public void PlayOpensTheShop()
	{
		Fresh();
		Do("press Playbtnclick");
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(Shown("RobotShop"));
	}

	[Fact]
	public void BrowsingShowsRobotPriceMissilesAndLock()
	{
		Fresh(1);
		// Robot 4 shows alone, turned within half a second, with ten missiles, a 250000 price, the
		// lock and the buy button. Next is hidden, so pressing it yields the no-button message.
		Do("press Robobtnpress 4", "wait 0.5");
		Assert.True(Shown("Robot4") && !Shown("Robot1"));
		Assert.True(Find("Robot4").transform.TransformDirection(Vector3.forward).x > 0.1f);
		Assert.Equal("10", Text("Missiles"));
		Assert.Equal("250000", Text("Amount"));
		Assert.True(Shown("Lock") && Shown("buybtn") && !Shown("Nextbtn"));
		Assert.Contains("no button Nextbtn on screen", Do("press Nextbtn"));
		// Robot 1 is owned, so it shows "0" missiles and Next, with no lock or buy button.
		Do("press Robobtnpress 1", "wait 0.02");
		Assert.Equal("0", Text("Missiles"));
		Assert.True(Shown("Nextbtn") && !Shown("Lock") && !Shown("buybtn"));
	}

	[Theory]
	[InlineData(2, 100000)]
	[InlineData(3, 180000)]
	[InlineData(4, 250000)]
	public void BuyingNeedsThePriceAndLowersTheCash(int robot, int price)
	{
		Fresh();
		// At one below the price the purchase fails and the pref stays 0. At the price plus 20000
		// it succeeds: for robot 3, 200000 minus 180000 leaves 20000, and the price then reads 0.
		PlayerPrefs.SetInt("Cash", price - 1);
		Load(1);
		Do("press Robobtnpress " + robot, "press buybtn");
		Assert.True(Shown("notEnoughtCash"));
		Assert.Equal(0, PlayerPrefs.GetInt("robot" + robot + "buy"));
		Do("press Ok_btlClicked");
		Assert.False(Shown("notEnoughtCash"));
		PlayerPrefs.SetInt("Cash", price + 20000);
		Load(1);
		Do("press Robobtnpress " + robot, "press buybtn");
		Assert.Equal(1, PlayerPrefs.GetInt("robot" + robot + "buy"));
		Assert.Equal("20000", Text("Cash"));
		Assert.True(Shown("Nextbtn") && !Shown("Lock"));
		Assert.Equal("0", Text("Amount"));
	}

	[Fact]
	public void FreeCashNeedsACompletedVideo()
	{
		Fresh(1);
		// Without a video, free cash shows the failure dialog. With a video available, the reward
		// sets cash to 50000.
		Do("press freeCash");
		Assert.True(Shown("fail_to_load"));
		Do("press lvlFailToLoadOkBtn");
		Assert.False(Shown("fail_to_load"));
		HZIncentivizedAd.SetAvailableForTest(true);
		Do("press freeCash");
		Assert.Equal(50000, PlayerPrefs.GetInt("Cash"));
		Assert.Equal("50000", Text("Cash"));
	}

	[Fact]
	public void BackAndNextChangeScene()
	{
		Fresh(1);
		Do("press backbtn");
		Assert.Equal(0, Application.loadedLevel);
		Load(1);
		Do("press Nextbtn");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void SlotsLockAndWrapAndOnlyUnlockedLevelsPlay()
	{
		Fresh(2);
		// Five slots sit 300 apart with the current level in the middle one. Level 2 is locked, so
		// Next there stays in scene 2.
		Assert.Equal(new[] { -600f, -300f, 0f, 300f, 600f }, new[] { 1, 2, 3, 4, 5 }.Select(i => Find("Slot" + i).transform.localPosition.x));
		Assert.Equal("level 1", Sprite("Slot3"));
		Assert.Equal("level 2 locked", Sprite("Slot4"));
		Do("press move 1", "wait 0.5", "press Nextbutton");
		Assert.Equal(2, Application.loadedLevel);
		// Two steps left from level 2 wrap to 20. One step right returns to level 1, which starts
		// with level value 0, one less than the shown number.
		Do("press move -1", "wait 0.5", "press move -1", "wait 0.5");
		Assert.Equal("20", Text("LevelNumber"));
		Do("press move 1", "wait 0.5", "press Nextbutton");
		Assert.Equal(3, Application.loadedLevel);
		Assert.Equal(0, UHInfiniteLevelSelector.currentlevelvalue);
		Load(2);
		Do("press backbtnclicked");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void ReachedLevelUnlocksUpToItAndWrapsPastTwenty()
	{
		Fresh();
		// With reachedLevel 5 the slots show levels 4 to 8 and unlock up to 6, one past
		// reachedLevel.
		PersistentData.reachedLevel = 5;
		Load(2);
		Assert.Equal(new[] { "level 4", "level 5", "level 6", "level 7 locked", "level 8 locked" }, new[] { 1, 2, 3, 4, 5 }.Select(i => Sprite("Slot" + i)));
		Do("press move 1", "wait 0.5", "press Nextbutton");
		Assert.Equal(2, Application.loadedLevel);
		// With 19, the step after level 20 wraps to 1. Stepping back to 20 and playing gives level
		// value 19.
		PersistentData.reachedLevel = 19;
		Load(2);
		Do("press move 1", "wait 0.5");
		Assert.Equal("1", Text("LevelNumber"));
		Do("press move -1", "wait 0.5", "press Nextbutton");
		Assert.Equal(19, UHInfiniteLevelSelector.currentlevelvalue);
	}

	[Fact]
	public void CardsMoveBetweenTheSlotsAndKeepGoingPastTheLast()
	{
		Fresh(2);
		// A right press places cards 1 to 3 at -271, 0 and 271. After twenty more presses they sit
		// there again with card 20 at -271, and a left press sets level_no to 0.
		Do("press right");
		Assert.Equal(new[] { -271f, 0f, 271f }, new[] { "1", "2", "3" }.Select(n => Find(n).transform.localPosition.x));
		for (int i = 0; i < 20; i++)
		{
			Do("press right");
		}
		Assert.Equal(new[] { -271f, 0f, 271f, -271f }, new[] { "1", "2", "3", "20" }.Select(n => Find(n).transform.localPosition.x));
		Do("press left");
		Assert.Equal(0, Find("Cards").GetComponent<MyLevelSelection>().level_no);
	}

	[Fact]
	public void StripScrollsAndSwapsSpritesAtTheWrap()
	{
		Fresh(2);
		// Two forward presses move Image1 to -575 and then wrap it to 620 with the level 5 sprite.
		// A back press puts it at 630.5, and the loop only runs twenty forward and fifty back
		// presses.
		Do("press nextbtnpress");
		Assert.Equal(-575f, Find("Image1").transform.localPosition.x);
		Do("press nextbtnpress");
		Assert.Equal(620f, Find("Image1").transform.localPosition.x);
		Assert.Equal("level 5", Sprite("Image1"));
		Do("press backbtnpress");
		Assert.Equal(630.5f, Find("Image1").transform.localPosition.x);
		for (int i = 0; i < 70; i++)
		{
			Do(i < 20 ? "press nextbtnpress" : "press backbtnpress");
		}
	}

	[Fact]
	public void ObjectiveStartsTheLevelAndUpgradeOpensTheShop()
	{
		Fresh(3);
		Assert.Equal(Scenes.Objectives[0], Text("ObjectiveText"));
		var loading = Find("Loading").GetComponent<UnityEngine.UI.Image>();
		// OK shows the loading image and loads game scene 4.
		Do("press Okbtn");
		Assert.True(loading.enabled);
		Assert.Equal(4, Application.loadedLevel);
		// Robot 1 on level 5 gets the first upgrade text, the instruction image and no OK, and
		// Upgrade opens the shop.
		Fresh(3, 1, 5);
		Assert.Equal(Scenes.Upgrades[0], Text("ObjectiveText"));
		Assert.True(Shown("InstructionImage") && !Shown("Okbtn"));
		Do("press Upgratebtn");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Theory]
	[InlineData(1, 4, false)]
	[InlineData(1, 5, true)]
	[InlineData(2, 5, false)]
	[InlineData(2, 10, true)]
	[InlineData(3, 10, false)]
	[InlineData(3, 15, true)]
	[InlineData(4, 19, false)]
	public void UpgradeIsAskedOnlyOfWeakRobots(int robot, int level, bool upgrade)
	{
		// Each case sits just at or below a cut: robot 1 is asked at level 5 but not 4, robot 2 at
		// 10 but not 5, and robot 3 at 15 but not 10. Robot 4 is not asked even at 19, and an
		// unasked level shows its own objective.
		Fresh(3, robot, level);
		Assert.Equal(upgrade, Shown("Upgratebtn"));
		Assert.Equal(upgrade ? Scenes.Upgrades[robot - 1] : Scenes.Objectives[level], Text("ObjectiveText"));
	}
}
