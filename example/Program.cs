// The start: plays Unity's part for the game's first scene, the main menu, and prints what happens.
using System;
using GoogleMobileAds.Api;
using UnityEngine;

// Creates a named GameObject, sets whether it is active, and parents it. With no parent, the
// null-conditional passes null to SetParent and leaves the object at the root.
GameObject Make(string name, GameObject parent = null, bool active = true)
{
	GameObject g = new GameObject(name);
	g.SetActive(active);
	g.transform.SetParent(parent?.transform);
	return g;
}

Player.Scenes.AddRange(new[] { "Main Menu", "SplashStory", "LevelSelection" });
// Prints every scene load, with the build index Application reports at that moment.
Player.SceneLoaded = name => Console.WriteLine($"Level loaded: \"{name}\" (build index {Application.loadedLevel})");

Console.WriteLine("== Building the main menu scene: the DMAD ads object, the music object and the menu ==");
// The ads object starts inactive and is switched on only after every child and field below is set.
// Unity runs Awake and OnEnable on activation, so its components start with their IDs and child
// objects already in place.
GameObject ads = Make("DMAD", active: false);
RemoteAds remote = ads.AddComponent<RemoteAds>();
// Each custom-ad child starts hidden, since RemoteAds shows one by activating it.
remote.CustomBanner = Make("CustomBanner", ads, false);
remote.CustomIcon = Make("CustomIcon", ads, false);
remote.CustomCP = Make("CustomCP", ads, false);
remote.Loading = Make("Loading", ads, false);
DMAD dmad = ads.AddComponent<DMAD>();
dmad.gPappId = "ca-app-pub-0000000000000000~0000000000";
dmad.gPBannerID = "ca-app-pub-0000000000000000/1111111111";
dmad.gPInterstitialID = "ca-app-pub-0000000000000000/2222222222";
dmad.gPRewardedID = "ca-app-pub-0000000000000000/3333333333";
dmad.bundleIdentifier = "com.example.kidsdoctor";
dmad.EnableCustomIcon = true;
ads.SetActive(true);

GameObject music = Make("Music");
music.AddComponent<AudioSource>();
music.AddComponent<DontDestoryObject>();

MainMenu menu = Make("MainMenu").AddComponent<MainMenu>();
menu.exitMenu = Make("exitMenu", active: false);
menu.MusicOnBtn = Make("MusicOnBtn");
menu.MusicOffBtn = Make("MusicOffBtn");
menu.Playbtn = Make("Playbtn");
// These are start positions for the menu pieces, and the first second of frames prints where they
// end up.
menu.Playbtn.transform.position = new Vector3(-6f, -3f, 0f);
menu.Buttons = Make("Buttons");
menu.Buttons.transform.position = new Vector3(5f, 0f, 0f);

Console.WriteLine("== One second of frames ==");
// Runs frames covering one second of game time, so the menu's start-up work shows in the lines
// printed next.
Player.Run(1f);
Console.WriteLine($"Buttons moved to x {menu.Buttons.transform.position.x:0.00}, Playbtn to x {menu.Playbtn.transform.position.x:0.00}");
Console.WriteLine($"Music playing: {music.GetComponent<AudioSource>().isPlaying}; music off button shown: {menu.MusicOffBtn.activeSelf}");
Console.WriteLine($"Custom more-fun icon shown: {remote.CustomIcon.activeSelf}");
Console.WriteLine("Analytics events logged: " + string.Join(", ", Firebase.Analytics.FirebaseAnalytics.Events));
Console.WriteLine("Ads SDK calls: " + string.Join("; ", MobileAds.Calls));

Console.WriteLine("== Escape pressed ==");
// Scripts see a key press only during a frame, so one frame runs before the dialog is checked.
Player.PressKey(KeyCode.Escape);
Player.Frame();
Console.WriteLine($"Exit dialog shown: {menu.exitMenu.activeSelf}; time scale {Time.timeScale}");

Console.WriteLine("== No pressed in the exit dialog ==");
menu.NoExit();
Console.WriteLine($"Exit dialog shown: {menu.exitMenu.activeSelf}; time scale {Time.timeScale}");

Console.WriteLine("== Play pressed ==");
menu.Play();
// One frame lets the scene load asked for by Play take place.
Player.Frame();
// Casting a Unity object to bool gives false once it has been destroyed, so these values show
// which objects the scene change left alive.
Console.WriteLine($"Now in level \"{Application.loadedLevelName}\"; music object kept: {(bool)music}; ads object kept: {(bool)ads}; menu gone: {!menu}");
