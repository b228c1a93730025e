/*
 * Covers the main menu, scene navigation, store links, the story splash, the level map and the
 * persistent music object. Ads builds the DMAD object and keeps its RemoteAds in the remote field.
 * Menu builds MainMenu with its buttons and stores the music object in the music field. Tests that
 * load scenes list the loadable names in Player.Scenes and observe loads through
 * Player.SceneLoaded, which receives each loaded name. Saved progress is read back with
 * PlayerPrefs "Level".
 */
using System.Collections.Generic;
using System.Linq;
using Firebase.Analytics;
using UnityEngine;
using Xunit;

public class MenuTests : World
{
	GameObject music;
	RemoteAds remote;

	DMAD Ads()
	{
		GameObject ads = Obj("DMAD", null, 0f, 0f, typeof(RemoteAds), typeof(DMAD));
		remote = ads.GetComponent<RemoteAds>();
		remote.CustomIcon = Obj("CustomIcon", ads);
		remote.Loading = Obj("Loading", ads);
		return ads.GetComponent<DMAD>();
	}

	MainMenu Menu()
	{
		music = Obj("Music", null, 0f, 0f, typeof(AudioSource), typeof(DontDestoryObject));
		MainMenu menu = Obj("MainMenu").AddComponent<MainMenu>();
		menu.exitMenu = Obj("exitMenu");
		menu.exitMenu.SetActive(false);
		menu.MusicOnBtn = Obj("MusicOnBtn");
		menu.MusicOffBtn = Obj("MusicOffBtn");
		menu.Playbtn = Obj("Playbtn", null, -6f, -3f);
		menu.Buttons = Obj("Buttons", null, 5f);
		return menu;
	}

	/// <summary>
	/// Inactive on purpose: Unity gives components added to an inactive object no Awake, OnEnable
	/// or Start, so only the method each test calls runs.
	/// </summary>
	GameObject Scripts()
	{
		GameObject scripts = Obj("Scripts");
		scripts.SetActive(false);
		return scripts;
	}

	[Fact]
	public void MainMenuOpensWithMusicAndSlidingButtons()
	{
		// The custom icon is enabled but its object is hidden, so the test shows the menu start-up
		// turning it on.
		Ads().EnableCustomIcon = true;
		remote.CustomIcon.SetActive(false);
		GameManager.Instance.isMute = false;
		MainMenu menu = Menu();
		Player.Run(0.5f);
		// Half a second in, Play has slid from -6 to -2.22 while the other buttons, moving from 5,
		// are still right of 1. By 1 s they reach 0.22.
		Assert.Equal(-2.22f, menu.Playbtn.transform.position.x, 3);
		Assert.True(menu.Buttons.transform.position.x > 1f);
		Player.Run(0.5f);
		Assert.Equal(0.22f, menu.Buttons.transform.position.x, 3);
		Assert.Contains("MainMenu", FirebaseAnalytics.Events);
		Assert.True(remote.CustomIcon.activeSelf);
		// Not muted: the off button shows and the music plays.
		Assert.True(menu.MusicOffBtn.activeSelf && !menu.MusicOnBtn.activeSelf);
		Assert.True(music.GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void MusicButtonsSwitchTheMusic()
	{
		MainMenu menu = Menu();
		menu.MusicOff();
		Assert.True(GameManager.Instance.isMute && menu.MusicOnBtn.activeSelf && !menu.MusicOffBtn.activeSelf);
		Assert.False(music.GetComponent<AudioSource>().isPlaying);
		menu.MusicOn();
		Assert.True(!GameManager.Instance.isMute && menu.MusicOffBtn.activeSelf && !menu.MusicOnBtn.activeSelf);
		Assert.True(music.GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void EscapeOpensAndClosesTheExitDialog()
	{
		Ads();
		MainMenu menu = Menu();
		// A first frame before Escape lets the menu start up.
		Player.Frame();
		Player.PressKey(KeyCode.Escape);
		Player.Frame();
		Assert.True(menu.exitMenu.activeSelf);
		// Opening the exit dialog pauses the game with timeScale 0, and closing it restores 1.
		Assert.Equal(0f, Time.timeScale);
		Player.PressKey(KeyCode.Escape);
		Player.Frame();
		Assert.False(menu.exitMenu.activeSelf);
		Assert.Equal(1f, Time.timeScale);
		Player.PressKey(KeyCode.Escape);
		Player.Frame();
		// NoExit closes the dialog the same way, and YesExit sets Application.quitted.
		menu.NoExit();
		Assert.False(menu.exitMenu.activeSelf);
		Assert.Equal(1f, Time.timeScale);
		menu.YesExit();
		Assert.True(Application.quitted);
	}

	[Fact]
	public void ButtonsLoadTheirScenes()
	{
		Ads();
		Player.Scenes.AddRange(new[] { "Main Menu", "SplashStory", "LevelSelection", "DressUp" });
		List<string> loaded = new List<string>();
		Player.SceneLoaded = loaded.Add;
		GameObject scripts = Scripts();
		SplashStory splash = scripts.AddComponent<SplashStory>();
		LevelSelection map = scripts.AddComponent<LevelSelection>();
		DressUpScene dress = scripts.AddComponent<DressUpScene>();
		Testinga testing = scripts.AddComponent<Testinga>();
		void Click(System.Action click) { click(); Player.Frame(); }
		// Sets all four clothing flags so the test can show that leaving the dress-up scene clears
		// them.
		void Dressed() => GameManager.Instance.isGolf = GameManager.Instance.isSleev = GameManager.Instance.isSkin = GameManager.Instance.isVest = true;
		// Expected loads in order: Play goes to SplashStory, splash next to LevelSelection, the
		// DressUp level click to DressUp, dress-up back to LevelSelection, map home to Main Menu,
		// Testinga next to SplashStory, splash back to Main Menu, check-up back to LevelSelection,
		// Testinga back to SplashStory, vaccination back to LevelSelection, and dress-up home to
		// Main Menu.
		Click(scripts.AddComponent<MainMenu>().Play);
		Click(splash.onNextClick);
		Click(() => map.onLevelClick(Obj("DressUp")));
		Dressed();
		Click(dress.onBackClick);
		Click(map.onHomeClick);
		Click(testing.nextLevel);
		Click(splash.onBackClick);
		Click(scripts.AddComponent<CheckUpScript>().onBackClick);
		Click(testing.backLevel);
		Click(scripts.AddComponent<VaccinationScene>().onBackClick);
		Dressed();
		Click(dress.onHomeClick);
		Assert.Equal(new[] { "SplashStory", "LevelSelection", "DressUp", "LevelSelection", "Main Menu", "SplashStory", "Main Menu",
			"LevelSelection", "SplashStory", "LevelSelection", "Main Menu" }, loaded);
		// Checked after the home button, which follows a second Dressed call, so that exit clears
		// the flags too.
		Assert.False(GameManager.Instance.isGolf || GameManager.Instance.isSleev || GameManager.Instance.isSkin || GameManager.Instance.isVest);
	}

	[Fact]
	public void LinksOpenTheStoreAndTheStudioPage()
	{
		DMAD ads = Ads();
		ads.bundleIdentifier = "com.example.doctor";
		ads.gameAccount = GameAccount.NORBEVIO;
		GameObject scripts = Scripts();
		MainMenu menu = scripts.AddComponent<MainMenu>();
		DressUpScene dress = scripts.AddComponent<DressUpScene>();
		menu.RateUs();
		Assert.Equal("market://details?id=com.example.doctor", Application.openedURL);
		menu.MoreFun();
		Assert.Equal("market://search?q=NorbeVio&c=apps", Application.openedURL);
		menu.OpenFB();
		Assert.Equal("https://www.facebook.com/examplestudio", Application.openedURL);
		// Store search links follow gameAccount, so changing it changes the next search link,
		// while rate links use bundleIdentifier.
		ads.gameAccount = GameAccount.OXOAPPS;
		dress.OnMoreGameClick();
		Assert.Equal("market://search?q=oxoapps&c=apps", Application.openedURL);
		dress.onRateUsClick();
		Assert.Equal("market://details?id=com.example.doctor", Application.openedURL);
		// Menu and dress-up buttons log the same event names, in call order.
		Assert.Equal(new[] { "RateUsBtnPressed", "MoreFunBtnPressed", "MoreFunBtnPressed", "RateUsBtnPressed" },
			FirebaseAnalytics.Events.Where(e => e.EndsWith("Pressed")));
	}

	[Fact]
	public void StorySplashZoomsUntilNextShows()
	{
		Ads();
		SplashStory splash = Obj("Splash").AddComponent<SplashStory>();
		splash.mycam = Obj("Camera", null, 0f, 0f, typeof(tk2dCamera));
		splash.Next = Obj("Next");
		splash.Next.SetActive(false);
		// At 3 s the camera zoom is 1.036 and Next is still hidden; by 4 s the zoom is 1.04 and
		// Next shows.
		Player.Run(3f);
		Assert.Contains("SplashStory", FirebaseAnalytics.Events);
		Assert.Equal(1.036f, splash.mycam.GetComponent<tk2dCamera>().ZoomFactor, 3);
		Assert.False(splash.Next.activeSelf);
		Player.Run(1f);
		Assert.True(splash.Next.activeSelf);
		Assert.Equal(1.04f, splash.mycam.GetComponent<tk2dCamera>().ZoomFactor, 3);
	}

	/// <summary>
	/// Builds four locked levels: button disabled, Open (child 0) hidden, Lock (child 1) shown.
	/// Open() reports a level unlocked only when all three are reversed.
	/// </summary>
	GameObject Levels()
	{
		LevelSelection map = Obj("Map").AddComponent<LevelSelection>();
		map.Levels = Obj("Levels");
		for (int i = 0; i < 4; i++)
		{
			GameObject level = Obj(i.ToString(), map.Levels, 0f, 0f, typeof(tk2dButton));
			level.GetComponent<tk2dButton>().enabled = false;
			Obj("Open", level).SetActive(false);
			Obj("Lock", level);
		}
		return map.Levels;
	}

	static bool Open(GameObject levels, int i)
	{
		Transform level = levels.transform.GetChild(i);
		return level.GetComponent<tk2dButton>().enabled && level.GetChild(0).gameObject.activeSelf && !level.GetChild(1).gameObject.activeSelf;
	}

	[Fact]
	public void CheckUpDoneOpensTheLevelMapUpToLevelTwo()
	{
		Ads();
		Player.Scenes.AddRange(new[] { "CheckUp", "LevelSelection" });
		GameObject levels = null;
		// The map is built only when LevelSelection loads, so it sees the level saved by
		// onNextClick.
		Player.SceneLoaded = name => levels = Levels();
		Scripts().AddComponent<CheckUpScript>().onNextClick();
		Player.Run(0.1f);
		Assert.Equal(2, PlayerPrefs.GetInt("Level"));
		// With 2 saved, indices 0 to 2 open and 3 stays locked. With nothing saved, only index 0
		// opens, as the next test shows.
		Assert.True(Open(levels, 0) && Open(levels, 1) && Open(levels, 2));
		Assert.False(Open(levels, 3));
		Assert.Contains("AdRequested_Scene_1", FirebaseAnalytics.Events);
	}

	[Fact]
	public void LevelMapWithNoSavedLevelOpensOnlyTheFirst()
	{
		Ads();
		GameObject levels = Levels();
		Player.Frame();
		Assert.True(Open(levels, 0));
		Assert.False(Open(levels, 1));
	}

	[Fact]
	public void NextNeverLowersTheSavedLevel()
	{
		Player.Scenes.Add("LevelSelection");
		GameObject scripts = Scripts();
		// Vaccination saves 3. The check-up call afterwards, which saved 2 in the test above,
		// leaves it at 3.
		scripts.AddComponent<VaccinationScene>().onNextClick();
		Assert.Equal(3, PlayerPrefs.GetInt("Level"));
		scripts.AddComponent<CheckUpScript>().onNextClick();
		Assert.Equal(3, PlayerPrefs.GetInt("Level"));
	}

	[Fact]
	public void FirstMusicObjectLastsAndASecondIsDestroyed()
	{
		Player.Scenes.Add("Main Menu");
		GameObject first = Obj("Music", null, 0f, 0f, typeof(DontDestoryObject)), second = null;
		Player.SceneLoaded = name => second = Obj("Music", null, 0f, 0f, typeof(DontDestoryObject));
		Application.LoadLevel("Main Menu");
		Player.Run(0.1f);
		Assert.True(first);
		// The cast to object checks that the second music object was created at all, since Unity's
		// null check would also report a destroyed object as null. Assert.False then uses Unity's
		// check to see that it was destroyed.
		Assert.NotNull((object)second);
		Assert.False(second);
	}
}
