/*
 * Drives the "nuts" scene through simulated taps and frame runs, checking the menus, the classic
 * and timed rounds, pausing, the audio toggles and the stored best scores. Each test starts from
 * the state the Game constructor resets, with the same seed, and then loads the scene. Choose
 * moves between screens by tapping a menu nut and waiting out its crack. Smash waits until a
 * thrown nut stands clear on screen and then taps it, so the score and round-end checks follow the
 * scene's own throws.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class NutTests : Game
{
	public NutTests() => Host.Load("nuts");

	/// <summary>
	/// Looked up on every access rather than cached, so steps after a Host.Load read the NutHit of
	/// the scene just loaded.
	/// </summary>
	static NutHit hit => Find("NutHit").GetComponent<NutHit>();

	/// <summary>
	/// A square test, not a circle: the x gap and the y gap must each be under the distance, so
	/// points 1.0 apart on both axes count as near at 1.1.
	/// </summary>
	static bool Near(GameObject a, GameObject b, float distance) =>
		System.Math.Abs(a.transform.position.x - b.transform.position.x) < distance && System.Math.Abs(a.transform.position.y - b.transform.position.y) < distance;

	/// <summary>A thrown nut of that tag and kind well inside the screen, with no other box in front of it, or null.</summary>
	static GameObject Thrown<T>(string tag) => GameObject.FindGameObjectsWithTag(tag).FirstOrDefault(o => o.GetComponent<T>() != null
		&& System.Math.Abs(o.transform.position.x) < 7 && System.Math.Abs(o.transform.position.y) < 4 && Host.Objects.Count(b => b.GetComponent<BoxCollider>() != null && Near(o, b, 1.1f)) == 1);

	/// <summary>
	/// The 1.5 seconds cover the hand-over the first test shows: after a menu tap, the next screen
	/// is open 1.5 seconds later.
	/// </summary>
	void Choose(string menuNut)
	{
		Tap(menuNut);
		Host.Run(1.5f);
	}

	/// <summary>
	/// Returns the object even though it has left the scene, so callers can still compare against
	/// it.
	/// </summary>
	static GameObject Smash<T>(string tag)
	{
		Assert.True(Until(() => Thrown<T>(tag) != null, 10), tag);
		// Thrown is asked again because Until only reports whether a match existed, not which one.
		var nut = Thrown<T>(tag);
		TapOn(nut);
		Assert.DoesNotContain(nut, Host.Objects);
		return nut;
	}

	[Fact]
	public void MenuNutsCrackComeBackAndOpenTheirScreens()
	{
		var walnut = Find("mwalnut");
		Tap("mwalnut");
		// A menu tap hides that nut and spawns a crack copy. The nut comes back after another 1.5
		// seconds, three in all.
		Assert.False(walnut.activeSelf);
		Assert.Contains(Host.Objects, o => o.name == "crack(Clone)");
		Host.Run(1.5f);
		Assert.True(hit.submenu.activeInHierarchy);
		Assert.False(hit.mainmenu.activeInHierarchy);
		Host.Run(1.5f);
		Assert.True(walnut.activeSelf);

		// The hazelnut on the submenu goes back to the main menu instead of starting a round.
		Choose("shazelnut");
		Assert.True(hit.mainmenu.activeInHierarchy && !hit.submenu.activeInHierarchy);
		Choose("malmond");
		Assert.Contains("open https://play.google.com/store/apps/developer?id=Sample+Studio", Host.Printed);
		Choose("mwalnut");
		Choose("swalnut");
		Assert.True(hit.classicLevel.activeInHierarchy && hit.classicLevelActive && hit.PauseGame.enabled);
		Assert.False(hit.ads.activeInHierarchy || hit.gameLogo.activeInHierarchy);

		// Each mode is entered from a freshly loaded scene, so what one round leaves behind cannot
		// affect the next check.
		Host.Load("nuts");
		Choose("mwalnut");
		Choose("salmond");
		Assert.True(hit.timeLevel.activeInHierarchy && hit.timeLevelActive && hit.timePauseGame.enabled);
		Host.Load("nuts");
		Choose("mhazelnut");
		Assert.True(Host.quit);
	}

	[Fact]
	public void ClassicTapsScoreAChestnutEndsTheRoundAndWalnutRetries()
	{
		Choose("mwalnut");
		Choose("swalnut");
		Smash<enemyHelth>("Classicenemy");
		// Scoring 1 beats the best of 0 that the constructor stored, so the best text rises with
		// it.
		Assert.Equal("1", hit.scoregui.text);
		Assert.Equal("Best :   1", hit.GUIHighScore.text);
		Assert.Contains(Host.Objects, o => o.name == "crack(Clone)");

		// Any component matches, so every chestnut-tagged nut on screen qualifies. Smashing one
		// ends the round at once.
		Smash<Component>("chestnut");
		Assert.False(hit.classicLevelActive || hit.classicLevel.activeInHierarchy);
		Assert.True(hit.GameOverGUI.enabled);
		// The end screen appears only after a delay. By the fourth second the crack copies have
		// also gone.
		Host.Run(4);
		Assert.True(hit.ClassicgameOver.activeInHierarchy && hit.newBest.activeInHierarchy);
		Assert.Equal("1", hit.classicEndScore.text);
		Assert.DoesNotContain(Host.Objects, o => o.name == "crack(Clone)");

		// Retrying with the walnut resets the shown score to 0 and clears both end panels.
		Choose("cwalnut");
		Assert.True(hit.classicLevel.activeInHierarchy && hit.classicLevelActive);
		Assert.False(hit.ClassicgameOver.activeInHierarchy || hit.newBest.activeInHierarchy);
		Assert.Equal("0", hit.scoregui.text);
	}

	[Fact]
	public void ClassicMissesCostALifeLightEachAndTheThirdEndsTheRound()
	{
		Choose("mwalnut");
		Choose("swalnut");
		var lights = new[] { hit.life1, hit.life2, hit.life3 };
		foreach (var life in new[] { 2, 1, 0 })
		{
			// Waits up to 20 seconds per missed nut. For life 1 the lights must read green, red,
			// red.
			Assert.True(Until(() => hit.life == life, 20));
			Assert.Equal(new[] { "lifeGreen", "lifeGreen", "lifeGreen" }.Select((g, i) => i < life ? g : "lifeRed"), lights.Select(l => l.texture.name));
		}
		Assert.Contains("sound: nutLoose", Host.Printed);
		Assert.False(hit.classicLevelActive);
		Assert.True(hit.GameOverGUI.enabled && hit.classicLevel.activeInHierarchy);
		// The level stays visible briefly after the third miss and is gone within a second. The
		// end panel shows within three seconds.
		Host.Run(1);
		Assert.False(hit.classicLevel.activeInHierarchy);
		Host.Run(2);
		Assert.True(hit.ClassicgameOver.activeInHierarchy);
		// No new best here: the score stayed 0, which does not beat the stored 0.
		Assert.False(hit.newBest.activeInHierarchy);
		Assert.Equal("0", hit.classicEndScore.text);

		Choose("chazelnut");
		Assert.True(hit.mainmenu.activeInHierarchy && hit.gameLogo.activeInHierarchy);
		Assert.False(hit.ClassicgameOver.activeInHierarchy);
	}

	[Fact]
	public void TimedClockCountsDownNutsScoreAndTimeUpEndsTheRound()
	{
		Choose("mwalnut");
		Choose("salmond");
		Assert.Equal("1 : 30", hit.time.text);
		Smash<enemyHelth>("Timeenemy");
		Assert.Equal("1", hit.timeScoregui.text);
		// Checks the minute rollover: 1 : 30 reaches 0 : 59 within 31 seconds.
		Assert.True(Until(() => hit.time.text == "0 : 59", 31));
		Assert.True(Until(() => !hit.timeLevelActive, 60));
		Assert.Equal("0 : 00", hit.time.text);
		Assert.True(hit.GameOverGUI.enabled && !hit.timeLevel.activeInHierarchy);
		Host.Run(4);
		Assert.True(hit.TimegameOver.activeInHierarchy);
		Assert.Equal("1", hit.timeEndScore.text);

		Choose("twalnut");
		Assert.True(hit.timeLevel.activeInHierarchy && hit.timeLevelActive);
		Assert.Equal("0", hit.timeScoregui.text);
		// The clock text shows 1 : 30 again only after one frame runs.
		Host.Run(0.02f);
		Assert.Equal("1 : 30", hit.time.text);
	}

	[Theory]
	[InlineData("swalnut", "Classicenemy")]
	[InlineData("salmond", "Timeenemy")]
	public void PauseFreezesTheRoundAndResumeRestartAndQuitWork(string mode, string tag)
	{
		Choose("mwalnut");
		Choose(mode);
		Assert.True(Until(() => Thrown<enemyHelth>(tag) != null, 5));
		Tap("pause");
		Assert.Equal(0, Time.timeScale);
		var nut = Thrown<enemyHelth>(tag);
		// Snapshots the nut's position, the clock text and the tagged nut count. Three seconds of
		// frames at time scale 0 must leave all three unchanged.
		var (where, clock, count) = (nut.transform.position, hit.time.text, GameObject.FindGameObjectsWithTag(tag).Length);
		Host.Run(3);
		Assert.Equal(where, nut.transform.position);
		Assert.Equal((clock, count), (hit.time.text, GameObject.FindGameObjectsWithTag(tag).Length));

		Tap("resume");
		Assert.Equal(1, Time.timeScale);
		Host.Run(0.1f);
		Assert.NotEqual(where, nut.transform.position);
		Assert.True(hit.classicLevelActive || hit.timeLevelActive);

		Tap("pause");
		Tap("restart");
		Assert.Equal(1, Time.timeScale);
		Assert.Empty(GameObject.FindGameObjectsWithTag(tag));
		Assert.True(hit.PauseGame.enabled || hit.timePauseGame.enabled);
		// Restart clears both static scores, whichever mode was paused.
		Assert.Equal(0, NutHit.score + NutHit.timeScore);

		Host.Run(2);
		Tap("pause");
		Tap("quit");
		// Quitting removes both the mode's thrown nuts and any chestnuts.
		Assert.Empty(GameObject.FindGameObjectsWithTag(tag).Concat(GameObject.FindGameObjectsWithTag("chestnut")));
		Assert.True(hit.mainmenu.activeInHierarchy);
		Assert.False(hit.classicLevel.activeInHierarchy || hit.timeLevel.activeInHierarchy || hit.PauseGame.enabled || hit.timePauseGame.enabled);

		Choose("mwalnut");
		Choose(mode);
		// Pausing right after re-entering shows the pause control still works after a quit.
		Tap("pause");
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void MusicAndSoundButtonsMuteAndUnmuteWithTheirIcons()
	{
		// Music is the AudioSource on the NutHit object. Sound is the global AudioListener pause.
		var music = Find("NutHit").audio;
		Tap("music");
		Assert.True(music.mute);
		Assert.Equal("musicOff", hit.musicButton.texture.name);
		Tap("sound");
		Assert.True(AudioListener.pause);
		Assert.Equal("soundOff", hit.soundsButton.texture.name);
		Choose("mwalnut");
		Choose("swalnut");
		Host.Run(2);
		// With sound off, two seconds of classic play print no throw sound.
		Assert.DoesNotContain("sound: throw", Host.Printed);

		// The same buttons toggle back from the pause screen and restore both icons.
		Tap("pause");
		Tap("music");
		Tap("sound");
		Assert.False(music.mute || AudioListener.pause);
		Assert.Equal(("musicOn", "soundOn"), (hit.musicButton.texture.name, hit.soundsButton.texture.name));
		Tap("resume");
		Host.Run(2);
		Assert.Contains("sound: throw", Host.Printed);
	}

	[Fact]
	public void TheBirdBestDoesNotShowAsTheClassicBest()
	{
		// The bird scene keeps its best under "HighScore", a key apart from "ClassicHighScore".
		Host.Load("s");
		FlyToTheFirstGate(Find("bird").GetComponent<birdController>());
		Assert.Equal(1, PlayerPrefs.GetInt("HighScore"));
		Host.Load("nuts");
		Choose("mwalnut");
		Choose("swalnut");
		Assert.Equal("Best :   0", hit.GUIHighScore.text);
		Smash<enemyHelth>("Classicenemy");
		Assert.Equal(1, PlayerPrefs.GetInt("ClassicHighScore"));
		Assert.Equal("Best :   1", hit.GUIHighScore.text);
		Assert.True(hit.ifnewBest);
	}
}
