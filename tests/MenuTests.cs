/*
 * Plays the menu level through typed commands and checks what it leaves behind: the camera,
 * PlayerPrefs, the ads object, Analytics.hits and the GUI items drawn. xUnit builds a new
 * MenuTests for every test, so the constructor gives each test a freshly reset menu. Game.Shows
 * steps one frame before reading Engine.gui, while Assert.Contains on Engine.gui reads what is
 * already there.
 */
using UnityEngine;
using Xunit;

// Level 0, "menu". Buttons are clicked in the menu's 1280x800 units.
public class MenuTests
{
	public MenuTests() { Game.Load(0); }

	static Transform Camera() { return Game.Find("Main Camera").transform; }

	static void ToViewChoice()
	{
		// Play, the loading wait, the first mode and start race, with no select click, which
		// leaves the menu on the view choice.
		Game.Run("click 500 600", "wait 3", "click 100 300", "click 1100 700");
	}

	[Fact]
	public void ShowroomPinsTheCameraSpinsItAndAsksForTheBannerOnce()
	{
		Game.Run("wait 1");
		Assert.Equal("(0, 1.5, -0.6)", Camera().position.ToString());
		Assert.InRange(Camera().eulerAngles.y, 1.9f, 2.1f);
		// The later range adds up as 2 from this first second, about 1 more at that rate over the
		// 31 drag frames, and the 31 of the drag itself: near 34.
		Game.Run("drag 600 700");
		// 31 frames held at 0 to 100 px from the press: 2/30 * (0 + 1 + ... + 30) = 31 degrees.
		Assert.InRange(Camera().eulerAngles.y, 33.9f, 34.2f);
		Assert.Equal(1, Game.Logged("ads banner shown"));
	}

	[Fact]
	public void OnlyTheFirstPlayShowsLoadingAndAsksForAnInterstitial()
	{
		Ads ads = Game.Find("Ads").GetComponent<Ads>();
		// The first play shows LOADING at once and asks for one interstitial between 0.9 and 1.1 s
		// later; mode select only appears after the loading wait.
		Game.Run("click 500 600");
		Assert.True(Game.Shows("label LOADING..."));
		Game.Run("wait 0.9");
		Assert.Equal(0, ads.interstitials);
		Game.Run("wait 0.2");
		Assert.Equal(1, ads.interstitials);
		Assert.False(Game.Shows("button mode_dr (80,220 343x379)"));
		Game.Run("wait 2");
		Assert.True(Game.Shows("button mode_dr (80,220 343x379)"));
		// Back to the main menu and play again: mode select is drawn on the next frame and three
		// more seconds add no interstitial, though Play_btn is logged both times.
		Game.Run("click 100 50", "click 500 600");
		Assert.True(Game.Shows("button mode_dr (80,220 343x379)"));
		Game.Run("wait 3");
		Assert.Equal(1, ads.interstitials);
		Assert.Equal(2, Analytics.hits.FindAll(h => h == "event Play_btn xxx").Count);

		// A scene with no Ads object still reaches mode select.
		Game.Load(0);
		Game.Find("Ads").SetActive(false);
		Game.Find("Main Camera").GetComponent<MainMenu>().AdsObject = null;
		Game.Run("click 500 600", "wait 3");
		Assert.True(Game.Shows("button mode_dr (80,220 343x379)"));
	}

	[Fact]
	public void SoundButtonStoresTheChoiceAndSetsTheListener()
	{
		// The first press stores sound 1 and mutes the listener; the second stores 0 and gives
		// full volume back.
		Game.Run("click 1200 700");
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Assert.Equal(0, AudioListener.volume);
		Game.Run("click 1200 700");
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));
		Assert.Equal(1, AudioListener.volume);
	}

	[Fact]
	public void InfoOpensTheCanvasAndStopsDrawingUntilShowPPFalse()
	{
		// The info corner opens ppCanvas, and 0.1 s later nothing at all is drawn; only a showPP
		// false message brings the menu back and closes the canvas.
		Game.Run("click 1210 10", "wait 0.1");
		Assert.True(Game.Find("ppCanvas").activeSelf);
		Assert.Empty(Engine.gui);
		Game.Run("send \"Main Camera\" showPP false");
		Assert.True(Game.Shows("button play (470,580 341x99)"));
		Assert.False(Game.Find("ppCanvas").activeSelf);
	}

	[Fact]
	public void ModesStoreTheModeSetTheGunsAndTweenToTheFirstSlot()
	{
		Game.Run("click 500 600", "wait 3");
		Game.Find("guns1").SetActive(false);
		Game.Run("click 100 300", "wait 0.5");
		// Half a second in, the range holds 3.25, the midpoint of a linear move from x 0 to the
		// first slot's 6.5.
		Assert.InRange(Camera().position.x, 3, 3.5f);
		Game.Run("wait 0.5");
		Assert.Equal(1, PlayerPrefs.GetInt("mode"));
		Assert.True(Game.Find("guns1").activeSelf);
		Assert.Equal("(6.5, 0.8, -1.1)", Camera().position.ToString());
		Game.Run("click 100 700", "click 500 300");
		Assert.Equal(2, PlayerPrefs.GetInt("mode"));
		Assert.False(Game.Find("guns5").activeSelf);
		Game.Run("click 100 700", "click 900 300");
		Assert.Equal(3, PlayerPrefs.GetInt("mode"));
		Game.Run("click 100 700", "click 100 50");
		Assert.True(Game.Shows("button play (470,580 341x99)"));
		// The exact list shows the screen reported once and no event logged for back clicks.
		Assert.Equal(new[] { "screen Main_Menu", "event Play_btn xxx", "event DeathRace-Mode_btn xxx", "event TimeAttack-Mode_btn xxx", "event SprintRace-Mode_btn xxx" }, Analytics.hits);
	}

	[Fact]
	public void CarSelectTweensBetweenSlotsAndPlaysOnlyTheShownCar()
	{
		Game.Run("click 500 600", "wait 3", "click 100 300");
		Assert.False(Game.Shows("button PrevCarButtonStyle (20,339 117x123)"));
		Game.Run("click 1200 400", "wait 1");
		Assert.Equal("(-0.25, 0.8, -1.1)", Camera().position.ToString());
		Assert.False(Game.Find("CarAudio2").GetComponent<AudioSource>().mute);
		Assert.True(Game.Find("CarAudio1").GetComponent<AudioSource>().mute);
		Assert.Equal(0.2f, Game.Find("Main Camera").GetComponent<AudioSource>().volume);
		// Three more next clicks with no wait between them end on the last car, facing 180
		// degrees, where the next arrow is hidden.
		Game.Run("click 1200 400", "click 1200 400", "click 1200 400", "wait 1");
		Assert.Equal("(-0.25, 0.8, -3.6)", Camera().position.ToString());
		Assert.Equal(180, Camera().eulerAngles.y);
		Assert.False(Game.Shows("button NextCarButtonStyle (1143,339 117x123)"));
		Game.Run("click 50 400", "wait 1");
		Assert.Equal("(6.5, 0.8, -3.6)", Camera().position.ToString());
		// Back and a mode again show the first car, and the arrows go on from it.
		Game.Run("click 100 700", "click 100 300", "wait 1", "click 1200 400", "wait 1");
		Assert.Equal("(-0.25, 0.8, -1.1)", Camera().position.ToString());
		Assert.False(Game.Find("CarAudio2").GetComponent<AudioSource>().mute);
		Game.Run("click 600 650");
		Assert.True(Game.Shows("texture selected"));
		Game.Run("click 1100 700");
		Assert.True(Game.Shows("button sMode (660,460 350x200)"));
		Assert.Contains("event StartRace_btn xxx", Analytics.hits);
	}

	[Fact]
	public void NormalViewShowsTheLoadStagesStoresTheCarAndLoadsTheRace()
	{
		Game.Run("click 500 600", "wait 3", "click 100 300", "click 1200 400", "click 600 650", "click 1100 700");
		Game.Run("click 700 500");
		// The default of -1 makes a 0 here a written value, not a missing key.
		Assert.Equal(0, PlayerPrefs.GetInt("VRMode", -1));
		Assert.False(Game.Find("Ads").GetComponent<Ads>().bannerUp);
		// Stages by time from the normal-view click: LOADING CARS at once, carnum stored and
		// LOADING RACE TRACK by 1.4 s, STARTING GAME by 1.7 s, the race level by 2.1 s.
		Assert.True(Game.Shows("label LOADING CARS..."));
		Game.Run("wait 1.4");
		Assert.Equal(3, PlayerPrefs.GetInt("carnum"));
		Assert.True(Game.Shows("label LOADING RACE TRACK..."));
		Game.Run("wait 0.3");
		Assert.True(Game.Shows("label STARTING GAME"));
		Game.Run("wait 0.4");
		Assert.Equal("MyProject", Application.loadedLevelName);
	}

	[Fact]
	public void VrNeedsAControllerChoiceAndAGamepadMustBeConnected()
	{
		ToViewChoice();
		// VR, then the gamepad choice with no joystick connected: the warning texture is gone
		// within 1.5 s and the choice stays open.
		Game.Run("click 300 500", "click 700 500");
		Assert.True(Game.Shows("texture cbcTxt"));
		Game.Run("wait 1.5");
		Assert.False(Game.Shows("texture cbcTxt"));
		Assert.True(Game.Shows("button gamepadController (660,460 350x200)"));
		Game.Run("pad Gamepad", "click 700 500");
		Assert.True(Game.Shows("texture vrLoading"));
		Assert.Equal(1, PlayerPrefs.GetInt("VRMode"));
		Assert.Equal(1, PlayerPrefs.GetInt("ctrl"));
		Game.Run("wait 2.1");
		Assert.Equal("MyProject", Application.loadedLevelName);

		Game.Load(0);
		ToViewChoice();
		// ctrl is set to 1 first, so reading 0 after the second 300 500 click proves that button
		// writes it.
		PlayerPrefs.SetInt("ctrl", 1);
		Game.Run("click 300 500", "click 300 500");
		Assert.Equal(1, PlayerPrefs.GetInt("VRMode"));
		Assert.Equal(0, PlayerPrefs.GetInt("ctrl"));
	}

	[Fact]
	public void EscapeWalksBackAndTheQuitPopupAnswers()
	{
		ToViewChoice();
		Game.Run("click 300 500");
		// Each Escape goes back one screen, from the controller choice through view choice, car
		// select, mode select and the main menu to the quit popup, which the next Escape closes
		// and the one after opens again.
		string[] screens = { "texture selMode", "button startrace (1040,690 240x94)", "button mode_dr (80,220 343x379)", "button play (470,580 341x99)", "texture quit_title", "button play (470,580 341x99)", "texture quit_title" };
		foreach (string screen in screens)
		{
			Game.Run("key Escape");
			Assert.Contains(screen, Engine.gui);
		}
		Game.Run("click 1000 500");
		Assert.True(Game.Shows("button play (470,580 341x99)"));
		Game.Run("key Escape", "click 800 500");
		Assert.True(Engine.quit);
		Assert.Contains("event Quit_btn xxx", Analytics.hits);
	}

	[Fact]
	public void EachSceneReportsItsOwnScreen()
	{
		Assert.Equal(new[] { "screen Main_Menu" }, Analytics.hits);
		Game.Load(1);
		Assert.Equal(new[] { "screen GamePlay" }, Analytics.hits);
		// This level holds only an analytics_telterel, and Engine.LoadLevel does not clear hits,
		// so any report from it would show as a second entry.
		Engine.AddLevel("other", () => new GameObject("analytics").AddComponent<analytics_telterel>());
		Engine.LoadLevel(2);
		Engine.Frame();
		Assert.Equal(new[] { "screen GamePlay" }, Analytics.hits);
	}
}
