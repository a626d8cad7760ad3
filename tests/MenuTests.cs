/*
 * Runs the main menu, scene 0, from a fresh save: its fade-in, labels and music, the exit dialog,
 * achievements, the maps list, language choice, sign-in, the store and the loading overlay. Save
 * files written before the first run command are read as the menu opens, so tests that need
 * progress write them first. Results are read back from the GUI items drawn last, prefs, printed
 * lines and the loaded level.
 */
using System.IO;
using System.Linq;
using AssemblyCSharp;
using Soomla;
using UnityEngine;
using Xunit;

/// <summary>Jobs 1–9: the main menu, scene 0.</summary>
public class MenuTests : GameTest
{
	[Fact]
	public void MenuFadesInWithItsLabelsAndMusicAndEscapeAsksBeforeExit()
	{
		Do("run 0.1");
		Assert.Contains("texture fade (", Gui);
		Do("run 2");
		Assert.Equal("Play", Get<GUIText>("btnPlayBt").text);
		Assert.Equal("Education", Get<GUIText>("btnEducation").text);
		Assert.Equal("Achievements", Get<GUIText>("btnAchive").text);
		Assert.True(Get<AudioSource>("MainMenu").isPlaying);

		Do("key Escape", "run 0.1");
		Assert.Contains("Do you really want to exit?", Gui);
		Do("click Stay", "run 0.1");
		Assert.DoesNotContain("Do you really want to exit?", Gui);
		Assert.True(Shown("btnPlayBt"));
		Do("key Escape", "click Exit");
		Assert.True(Game.Ended);
	}

	[Fact]
	public void AchievementsShowEveryStarAndTheUnlockedOnesFromTheFile()
	{
		WriteSave("achivs20.txt", "", "0", "0", "1");
		Do("run 2", "tap btnAchive", "run 0.1");
		var items = Host.LastGui.ToList();
		Assert.Equal(25, items.Count(i => i.kind == "texture" && i.text.StartsWith("star")));
		int fastHands = items.FindIndex(i => i.text == "Fast hands");
		// The star texture drawn just before each name is that achievement's star.
		Assert.Equal(1f, items[fastHands - 1].alpha);
		Assert.Equal(0.25f, items[items.FindIndex(i => i.text == "First blood") - 1].alpha);
		Assert.False(Shown("btnPlayBt"));

		// The last button drawn closes the list and brings the menu back; Escape does the same.
		Do("click " + items.Last(i => i.button >= 0).button, "run 0.1");
		Assert.True(Shown("btnPlayBt"));
		Do("tap btnAchive", "key Escape", "run 0.1");
		Assert.True(Shown("btnPlayBt"));
	}

	[Fact]
	public void MapsListShowsProgressAndATapOpensTheNextSceneOfTheMap()
	{
		// City's record 1:2:40:95 shows best score 40 and 2/5 among the six maps.
		WriteSave("levels21.txt", "1:2:40:95");
		Do("run 2", "tap btnPlayBt", "run 0.1");
		Assert.Equal(6, Host.LastGui.Count(i => i.text.StartsWith("Best score: ")));
		Assert.Contains("label \"City\"\nlabel \"Best score: 40\"\nlabel \"2/5\"", Gui);

		// Button 6, after the six map buttons, goes back to the menu.
		Do("click 6", "run 0.1");
		Assert.True(Shown("btnPlayBt"));
		Do("tap btnPlayBt", "swipe ads -100 0", "click 0", "run 0.1");
		Assert.Equal(0, Application.loadedLevel);
		Do("click 0");
		Assert.Contains("analytics: screen Map city", Printed.ToString());
		while (Application.loadedLevel == 0) Host.Step(Game.Frame);
		Assert.Contains("Loading: 90%", Gui);
		Assert.Equal(4, Application.loadedLevel);
		Assert.Equal(0, PlayerPrefs.GetInt("coreId"));
		// Escape here pauses instead of leaving, so the level stays 4.
		Do("key Escape", "run 1");
		Assert.Equal(4, Application.loadedLevel);
	}

	[Fact]
	public void AMapWithEveryStarOpensOneOfItsScenes()
	{
		// With all 5 stars of the second map, any of its scenes 7 to 11 may open, and coreId
		// becomes 1.
		WriteSave("levels21.txt", "1:0:0:0", "1:5:40:95");
		Do("run 2", "tap btnPlayBt", "click 1", "run 1");
		Assert.InRange(Application.loadedLevel, 7, 11);
		Assert.Equal(1, PlayerPrefs.GetInt("coreId"));
	}

	[Fact]
	public void EducationLoadsTheTutorial()
	{
		Do("run 2", "tap btnEducation", "run 1");
		Assert.Equal(1, Application.loadedLevel);
		Assert.NotNull(GameObject.Find("Tutorial"));
	}

	[Fact]
	public void MusicToggleStopsTheMenuMusicAndSoundToggleSilencesTheNextScene()
	{
		Do("run 2", "tap btnMusic", "run 0.1");
		Assert.Equal(1, PlayerPrefs.GetInt("musicOff"));
		Assert.Equal("btnMusicOff", Get<GUITexture>("btnMusic").texture.name);
		Assert.False(Get<AudioSource>("MainMenu").isPlaying);
		Do("tap btnMusic", "run 0.1");
		Assert.Equal(0, PlayerPrefs.GetInt("musicOff"));
		Assert.True(Get<AudioSource>("MainMenu").isPlaying);

		Do("tap btnSound");
		Assert.Equal(1, PlayerPrefs.GetInt("soundOff"));
		Assert.Equal("btnSoundOff", Get<GUITexture>("btnSound").texture.name);
		Do("load 2", "run 0.1");
		Assert.False(Get<AudioSource>("ambience").isPlaying);
		Assert.False(Get<AudioSource>("EndLevel").isPlaying);
		Assert.True(Get<AudioSource>("music").isPlaying);
	}

	[Fact]
	public void ChoosingALanguageSavesItAndReloadsTheMenuInIt()
	{
		Do("run 2", "click 0", "run 0.1");
		Assert.Equal(new[] { "Select", "English", "Українська", "Deutsch", "Español", "Português", "Русский" },
			Host.LastGui.Where(i => i.button >= 1).Select(i => i.text));
		Do("click Deutsch", "run 2");
		// Deutsch is id 3, its place after Select, English and Українська.
		Assert.Equal(3, PlayerPrefs.GetInt("selectedLangId1"));
		Assert.Contains("label \"Language: Deutsch\"", Gui);
		Assert.Equal("Spielen", Get<GUIText>("btnPlayBt").text);
		Do("tap btnPlayBt", "run 0.1");
		Assert.Contains("label \"Stadt\"", Gui);
		Assert.Contains("label \"Karte wählen\"", Gui);

		// A second Game on the same save shows the choice survives a restart through
		// PlayerPrefs.txt.
		Start().Execute("run 2");
		Assert.Equal("Spielen", Get<GUIText>("btnPlayBt").text);
	}

	[Fact]
	public void SignInAndOutFlipTheLabelAndTopSignsInBeforeTheLeaderboards()
	{
		Do("run 2", "tap btnLogin");
		Assert.Equal("Sign out", Get<GUIText>("btnLogin").text);
		Assert.Equal(1, PlayerPrefs.GetInt("signin_on_login"));
		Do("tap btnLogin");
		Assert.Equal("Sign in", Get<GUIText>("btnLogin").text);
		Assert.Equal(0, PlayerPrefs.GetInt("signin_on_login"));
		Assert.False(Social.localUser.authenticated);

		Do("tap Top");
		Assert.True(Social.localUser.authenticated);
		Assert.Contains("play games: leaderboards", Printed.ToString());

		// A new platform, not signed in, ends signed in after the menu loads again.
		Social.Active = new GooglePlayGames.PlayGamesPlatform();
		Do("load 0", "run 0.1");
		Assert.True(Social.localUser.authenticated);
	}

	[Fact]
	public void RemoveAdsGoesToTheStoreAndOnlyAnOwnedProVersionHidesTheAds()
	{
		Do("run 2", "tap removeAds", "run 0.1");
		Assert.Contains("store: buy pro_version requested", Printed.ToString());
		Assert.True(Shown("ads") && Shown("adsBack") && Shown("removeAds"));

		Do("tap btnMoreApps");
		Assert.Contains("chartboost: more apps page", Printed.ToString());

		// Marking pro_version owned hides the ads at once with no reload, and the level's end menu
		// reads it too.
		StoreInventory.SetOwnedForTest("pro_version");
		Assert.False(Shown("ads") || Shown("adsBack") || Shown("removeAds"));
		Do("load 0", "run 0.1");
		Assert.False(Shown("ads") || Shown("adsBack") || Shown("removeAds"));
		Do("load 2");
		Assert.True(Get<EndLevelMenu>("EndLevel").disableAds);
	}

	[Fact]
	public void LoadingScreenLoadsByIndexOrNameAndStaysOneAcrossScenes()
	{
		Do("run 0.1");
		GameObject overlay = GameObject.Find("LoadingScreen");
		// The overlay shows at once and the scene changes on the next frame; by index or name, the
		// same overlay object survives and is hidden again afterwards.
		LoadingScreen.Load(2);
		Assert.True(overlay.guiTexture.enabled);
		Do("run 0.1");
		Assert.Equal(2, Application.loadedLevel);
		LoadingScreen.Load("Menu");
		Do("run 0.1");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(1, Count("LoadingScreen"));
		Assert.Same(overlay, GameObject.Find("LoadingScreen"));
		Assert.False(overlay.guiTexture.enabled);
	}
}
