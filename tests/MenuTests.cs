/*
 * Checks the scenes around a level. Each test starts from the splash, uses waits, clicks and saved
 * keys, then reads object state, saved keys and the engine's printed lines. A wait of 6.1 s
 * reaches the main menu, and the saved level key decides whether PLAY loads a game at once or
 * opens the weapon picker. Scene loads are checked through the printed "level" lines, most often
 * the last one.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The scenes around the game: Logo, Main Menu, async, endScene and buyScene.</summary>
public class MenuTests : Play
{
	[Fact]
	public void SplashShowsEachLogoThenLoadsTheMenu()
	{
		// logo1 shows until about 2 s and logo2 after that. The menu has not loaded at 5.9 s and
		// has by 6.1 s, which is the wait the other tests use.
		Run("wait 1.9");
		Assert.True(Get<Renderer>("logo1").enabled);
		Assert.False(Get<Renderer>("logo2").enabled);
		Do("wait 0.2");
		Assert.False(Get<Renderer>("logo1").enabled);
		Assert.True(Get<Renderer>("logo2").enabled);
		Do("wait 3.8");
		Assert.DoesNotContain("level Main Menu", Lines);
		Do("wait 0.2");
		Assert.Contains("level Main Menu", Lines);
	}

	[Fact]
	public void PlayOnAFirstRunStartsADeagleGame()
	{
		// A missing level key reads as 0, so PLAY starts a deagle game directly and saves level 5.
		Run("wait 6.1", "click PLAY");
		Assert.Equal(5, PlayerPrefs.GetInt("level"));
		Assert.Equal("deagle", PlayerPrefs.GetString("GUN"));
		Assert.Equal("level async", Lines.Last());
	}

	[Fact]
	public void PlayLaterShowsThePickerAndTheMoney()
	{
		Run("set level 2", "set Money 700", "wait 6.1", "click PLAY");
		Assert.All(new[] { "guns", "back", "next", "CHOOSE", "settings", "ixtarel", "OtherGames" }, name => Assert.True(On(name)));
		Assert.False(On("PLAY"));
		Assert.Equal("$700", Get<TextMesh>("currentMoneyOBJ").text);
		Assert.DoesNotContain("level async", Lines);
	}

	[Fact]
	public void NextAndBackWalkTheSixWeaponsWithTheirClips()
	{
		// Five next clicks pass through six weapons, and next hides on the last. Back from the
		// first weapon returns to PLAY.
		Menu();
		var guns = Get<Animation>("guns");
		foreach (var clip in new[] { "deaglemp5", "mp5shotgun", "shotgunstw25", "stw25-newrifle", "newrifle-submachine" })
		{
			Do("click next");
			Assert.True(guns.IsPlaying(clip), clip);
		}
		Assert.False(On("next"));
		foreach (var clip in new[] { "submachine-newrifle", "newrifle-stw25", "stw25shotgun", "shotgunmp5", "mp5deagle" })
		{
			Do("click back");
			Assert.True(guns.IsPlaying(clip), clip);
		}
		Assert.True(On("next"));
		Do("click back");
		Assert.True(On("PLAY"));
		Assert.False(On("guns"));
		NoErrors();
	}

	[Fact]
	public void ALockedWeaponShowsTheBlockAndCannotBeChosen()
	{
		// At level 4 the fifth weapon is locked: CHOOSE only logs its name and the level. One back
		// reaches ak47, which loads.
		Run("set level 4", "wait 6.1", "click PLAY", "click next", "click next", "click next", "click next");
		Assert.False(On("block"));
		Do("click next");
		Assert.True(On("block"));
		Do("click CHOOSE");
		Assert.Contains("log submachine | 4", Lines);
		Assert.DoesNotContain("level async", Lines);
		Do("click back");
		Assert.False(On("block"));
		Do("click CHOOSE");
		Assert.Equal("ak47", PlayerPrefs.GetString("GUN"));
		Assert.Equal("level async", Lines.Last());
	}

	[Theory]
	[InlineData(4, "ak47")]
	[InlineData(5, "ump")]
	public void ChooseStoresTheGunAndLoads(int nexts, string gun)
	{
		// Four nexts land on ak47 and five on ump, the guns behind the newrifle and submachine
		// clips.
		Menu(Enumerable.Repeat("click next", nexts).Append("click CHOOSE").ToArray());
		Assert.Equal(gun, PlayerPrefs.GetString("GUN"));
		Assert.Equal("level async", Lines.Last());
	}

	[Fact]
	public void SettingsFlipsTheBlockerAFrameLaterAndStoresQuality()
	{
		// The blocker turns on one frame after the click, and Escape turns it off. With the saved
		// settings key "on", a click leaves it off.
		Menu("click settings");
		Assert.False(On("SettingsBlocker"));
		Do("wait 0.02");
		Assert.True(On("SettingsBlocker"));
		Do("click low");
		Assert.Equal("low", PlayerPrefs.GetString("quality"));
		Do("click high");
		Assert.Equal("high", PlayerPrefs.GetString("quality"));
		Do("key Escape");
		Assert.False(On("SettingsBlocker"));
		Do("set settings on", "click settings", "wait 0.02");
		Assert.Equal("on", PlayerPrefs.GetString("settings"));
		Assert.False(On("SettingsBlocker"));
	}

	[Fact]
	public void MoreGamesShowsOnlyItsPanelAndTheLinksOpen()
	{
		Menu("click OtherGames");
		Assert.True(On("MoreGames"));
		Assert.All(new[] { "guns", "back", "next", "PLAY", "CHOOSE", "settings", "ixtarel", "OtherGames" }, name => Assert.False(On(name)));
		Do("click IxtarelStudios", "click ValmeDor", "click DallaNia", "click link", "click backToMenu", "click ixtarel");
		Assert.Equal(5, Lines.Count(l => l.StartsWith("url ")));
		Assert.Contains("url http://www.twitter.com/examplestudio", Lines);
		Assert.Equal("url https://play.google.com/store/apps/details?id=com.example.latestgame", Lines.Last());
		Assert.False(On("MoreGames"));
		Assert.All(new[] { "guns", "back", "next", "CHOOSE", "settings", "OtherGames" }, name => Assert.True(On(name)));
	}

	[Fact]
	public void ShopWritesPricesAndHidesWhatIsBought()
	{
		// Option i shows i + 1 thousand dollars, from $1000 to $5000. The two bought flags set
		// here turn off rectangles 2 and 4.
		Run("set isBoughtSTW 1", "set isBoughtAK47 1", "wait 6.1");
		for (int i = 0; i < 5; i++)
		{
			Assert.Equal($"${i + 1}000", Get<TextMesh>("buyOption" + i).text);
			Assert.Equal(i != 2 && i != 4, On("buyRect" + i));
		}
	}

	[Fact]
	public void LoadingStepsTheTextTurnsTheSpinnerAndLoadsTheLevel()
	{
		// The loading text gains a dot each second. The level loads just after 3 s, matching the
		// stub's 3 s async load.
		Run("wait 6.1", "click PLAY", "wait 0.02");
		Assert.Equal("Loading", Get<GUIText>("async").text);
		Assert.StartsWith("TIP:", Get<GUIText>("text").text);
		Do("wait 1");
		Assert.Equal("Loading.", Get<GUIText>("async").text);
		Assert.Contains("rotate 306 around (960, 540)", Engine.Drawn);
		Do("wait 1");
		Assert.Equal("Loading..", Get<GUIText>("async").text);
		Do("wait 1");
		Assert.Equal("level project", Lines.Last());
	}

	[Fact]
	public void LoadingPicksTheMissionBelowLevelOneAndTheSecondLevelForExtraWeapons()
	{
		// With no level key, the loading text shows a mission, and ak47 loads project_2.
		Run("set GUN ak47");
		Engine.Load("async");
		Do("wait 0.02");
		Assert.StartsWith("MISSION:", Get<GUIText>("text").text);
		Do("wait 3.1");
		Assert.Contains("level project_2", Lines);
	}

	[Fact]
	public void EndScenePaysOutAndReturns()
	{
		// The payout reads as the start money plus 20000, plus 100 per kill (3 gives 300), less 1
		// per second (40). Kills and time reset to 0. Without the bought key, MainMenu goes to
		// buyScene, and with it to Main Menu.
		Run("set kills 3", "set time 40", "set Money 100");
		Engine.Load("endScene");
		Do("wait 1.1");
		Assert.Equal("Kills: 3", Get<GUIText>("text").text);
		Do("wait 2");
		Assert.Equal("Kills: 3\nTime: 40 seconds", Get<GUIText>("text").text);
		Assert.Equal(100 + 20000 + 300 - 40, PlayerPrefs.GetInt("Money"));
		Assert.Equal(0, PlayerPrefs.GetInt("kills") + PlayerPrefs.GetInt("time"));
		Do("click latestgame", "click MainMenu", "wait 0.1");
		Assert.Contains("url https://play.google.com/store/apps/details?id=com.example.latestgame", Lines);
		Assert.Equal("level buyScene", Lines.Last());
		Engine.Load("endScene");
		Do("set bought 1", "click MainMenu", "wait 0.1");
		Assert.Equal("level Main Menu", Lines.Last());
	}

	[Fact]
	public void BuySceneGoesToTheMenuOrTheOffer()
	{
		// noads loads Vertical and leaves no objects, while MainMenu loads Main Menu.
		Run();
		Engine.Load("buyScene");
		Do("click noads");
		Assert.Equal("level Vertical", Lines.Last());
		Assert.Empty(Engine.Objects);
		Engine.Load("buyScene");
		Do("click MainMenu");
		Assert.Equal("level Main Menu", Lines.Last());
	}
}
