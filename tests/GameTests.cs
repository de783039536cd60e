/*
 * Tests that play the game as a separate process, each Run piping a list of commands in and
 * cutting the printout into one block per command. Assertions read those blocks: At parses an
 * object's place, yaw and height from a Show line, and Count counts literal text such as drawn
 * textures. Each Run starts a new process, so saved progress and sound settings begin empty in
 * each one. The tests run one at a time.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test plays the game through the example, which does the engine's part, with the
/// commands a player types; taps are in the 1280x800 screen's pixels from the top left.</summary>
public class GameTests {
	const string Play = "tap 500 300", Level1 = "tap 200 300", Level2 = "tap 400 300", Level3 = "tap 600 300";
	const string Music = "tap 300 560", Sound = "tap 600 600", Info = "tap 1000 600", Yes = "tap 500 400", No = "tap 900 400";
	const string LeftArrow = "tap 250 650", RightArrow = "tap 950 650", BackButton = "tap 600 650";
	const string Pause = "tap 60 700", Continue = "tap 1000 500", PauseRetry = "tap 600 500", PauseQuit = "tap 300 500";
	const string OverQuit = "tap 450 480", OverRetry = "tap 750 480";
	const string ClearedQuit = "tap 250 480", ClearedRetry = "tap 600 480", ClearedNext = "tap 950 470";
	const string Hole = "send hole OnCollisionEnter", Hazard = "send hazard OnCollisionEnter";
	const string Press = "send ball OnTriggerEnter", Release = "send ball OnTriggerExit";

	/// <summary>What the game printed: [0] at the start, [i] for the i-th command.</summary>
	static string[] Run(params string[] commands) {
		var start = new ProcessStartInfo("dotnet", "example.dll") {
			RedirectStandardInput = true, RedirectStandardOutput = true, WorkingDirectory = AppContext.BaseDirectory
		};
		using Process game = Process.Start(start);
		// All input is written at once and then closed, so the game stops at end of input unless a
		// quit comes first.
		game.StandardInput.Write(string.Join("\n", commands) + "\n");
		game.StandardInput.Close();
		string output = game.StandardOutput.ReadToEnd();
		game.WaitForExit();
		// Block i begins with the i-th command's text, so a command never read leaves no block.
		return output.Split("\n> ");
	}

	/// <summary>x, y, z, yaw and height (scale y) of an object.</summary>
	static float[] At(string step, string name) {
		// The name goes into the pattern as it stands; an object with no such line gives empty
		// groups, and float.Parse throws on them.
		Match m = Regex.Match(step, name + @" at \((\S+), (\S+), (\S+)\) yaw (\S+) scale \(\S+, (\S+),");
		return Enumerable.Range(1, 5).Select(i => float.Parse(m.Groups[i].Value)).ToArray();
	}

	static int Count(string step, string text) { return Regex.Matches(step, Regex.Escape(text)).Count; }

	[Fact]
	public void MenuPlayOpensTheGridWhosePagesTheArrowsSwitchAndBackReturns() {
		string[] r = Run(Play, RightArrow, LeftArrow, BackButton, Play, "back");
		// Style 10 carrying the text "1" is drawn; the lock counts go 9, then 10 after the right
		// arrow, then 9 again after the left.
		Assert.Contains("button 10 \"1\"", r[1]);
		Assert.Equal(9, Count(r[1], "texture lockScreenTexture"));
		Assert.Equal(10, Count(r[2], "texture lockScreenTexture"));
		Assert.Equal(9, Count(r[3], "texture lockScreenTexture"));
		Assert.Contains("button 6 ", r[4]);
		Assert.DoesNotContain("background1", r[4]);
		Assert.Contains("background1", r[5]);
		Assert.DoesNotContain("background1", r[6]);
	}

	[Fact]
	public void LevelTwoIsLockedUntilLevelOneIsCleared() {
		string[] r = Run(Play, Level2, Level1, Hole, ClearedQuit, Play, Level2);
		// Tapping Level2 before level 1 is cleared loads nothing, and a load prints in the block
		// of the tap that asked for it.
		Assert.DoesNotContain("load:", r[2]);
		Assert.Contains("load: level1", r[3]);
		Assert.Contains("load: mainMenu", r[5]);
		Assert.Contains("button 11 \"2\"", r[6]);
		Assert.Equal(8, Count(r[6], "texture lockScreenTexture"));
		Assert.Contains("load: level2", r[7]);
	}

	[Fact]
	public void MusicAndSoundTogglesSilenceTheGame() {
		string[] on = Run(Play, Level1, Press, Release);
		// The loop is played in block 3, the first frame after level1's load in block 2.
		Assert.Contains("audio: play bdSound (loop)", on[0]);
		Assert.Contains("audio: sound menu_click_sound", on[1]);
		Assert.Contains("audio: play bdSound (loop)", on[3]);
		Assert.Contains("audio: sound hitSound", on[4]);

		string[] off = Run(Music, Sound, Play, Level1, Press, Release, Pause, PauseQuit, Music);
		Assert.Contains("audio: stop bdSound", off[1]);
		Assert.Contains("button 36 ", off[1]);
		Assert.Contains("button 37 ", off[2]);
		// With both toggles off, no audio line appears through the whole level, pause and quit
		// included, and the toggles carry over across scene loads.
		for (int i = 3; i <= 8; i++) Assert.DoesNotContain("audio:", off[i]);
		Assert.Contains("audio: play bdSound (loop)", off[9]);
		Assert.Contains("button 7 ", off[9]);
	}

	[Fact]
	public void InfoPanelAndQuitPrompt() {
		string[] r = Run(Info, "tap 10 10", Info, "back", "back", No, "back", Yes, "wait 1");
		Assert.Contains("button 41 ", r[1]);
		Assert.DoesNotContain("button 41 ", r[2]);
		Assert.Contains("button 41 ", r[3]);
		Assert.DoesNotContain("button 41 ", r[4]);
		Assert.Contains("texture quitttt", r[5]);
		Assert.DoesNotContain("texture quitttt", r[6]);
		Assert.Contains("button 6 ", r[6]);
		Assert.Contains("texture quitttt", r[7]);
		// Nine commands but nine blocks: the Yes tap set quit, so "wait 1" is never read.
		Assert.Equal(9, r.Length);
	}

	[Fact]
	public void MenuAsksForItsAds() {
		string[] r = Run("wait 1", "wait 1", "send ads videoAd", "send ads callUnityAds");
		Assert.Contains("ad: Initialize banner ADMOB_BANNER_ID at top, interstitial ADMOB_INTERSTITIAL_ID, Heyzap HEYZAP_PUBLISHER_ID, "
			+ "Unity Ads UNITY_ADS_ID\nad: ShowAdmobInterstitial\nad: ShowBanner\n", r[0]);
		// The video module is asked for between the first and second second of waiting, not
		// before.
		Assert.DoesNotContain("loadModuleToCache", r[1]);
		Assert.Contains("ad: loadModuleToCache video", r[2]);
		Assert.Contains("ad: ShowLeadboltVideoAd", r[3]);
		Assert.Contains("ad: ShowUnityADS", r[4]);
	}

	[Fact]
	public void HudDrawsStrokesAndTheTimeCountingDownInMinutesAndSeconds() {
		string[] r = Run(Play, Level1, "wait 0.02", "wait 54.88");
		// One frame into level1 the timer reads 01:59; a further 54.88 s, which is 2744 frames,
		// brings it to 01:05.
		Assert.Contains("label \"STROKES\"\n  label \"0\"\n  label \"TIME\"\n  label \"01:59\"", r[3]);
		Assert.Contains("label \"01:05\"", r[4]);
	}

	[Fact]
	public void CameraStaysBehindTheBallAndTurnsWithADragOnTheLeftWhileTheBallRests() {
		string[] r = Run(Play, Level1, "wait 0.02", "drag 300 300 10", "drag 1100 300 10", Press, Release, "drag 300 300 10");
		Assert.Equal(new[] { 0f, 5, -12, 0, 1 }, At(r[3], "camera"));
		// A drag of 10 on the left turns the camera 20 degrees about the ball: (0, -12) becomes
		// (-12 sin 20, -12 cos 20), which is (-4.10, -11.28). The pointer at (0, 2) becomes (0.68,
		// 1.88) the same way.
		Assert.Equal(new[] { -4.1f, 5, -11.28f, 20, 1 }, At(r[4], "camera"));
		Assert.Equal(new[] { .68f, 0, 1.88f, 20, 1 }, At(r[4], "pointer"));
		Assert.Equal(20, At(r[5], "camera")[3]);
		float[] ball = At(r[8], "ball"), camera = At(r[8], "camera");
		Assert.NotEqual(0, ball[2]);
		Assert.Equal(20, camera[3]);
		// While the ball rolls, a left drag does not turn the camera, and the camera keeps 12
		// behind and 5 above the ball.
		Assert.Equal(12, MathF.Sqrt(MathF.Pow(ball[0] - camera[0], 2) + MathF.Pow(ball[2] - camera[2], 2)), .02f);
		Assert.Equal(5, camera[1] - ball[1]);
	}

	[Fact]
	public void ShotChargesTheMeterHitsTheBallAwayFromTheCameraAndStopsIt() {
		string[] r = Run(Play, Level1, "wait 0.02", Press, "wait 0.5", Release, "wait 0.02", "wait 12", "wait 1");
		Assert.True(At(r[5], "slider")[4] > At(r[4], "slider")[4]);
		Assert.Contains("label \"STROKES\"\n  label \"1\"", r[6]);
		// On release the stroke is counted and the pointer is hidden at its starting place.
		Assert.Contains("pointer at (0.00, 0.00, 2.00) yaw 0.0 scale (1.00, 1.00, 1.00) hidden", r[6]);
		Assert.True(At(r[7], "ball")[2] > 0);
		Assert.DoesNotContain("hidden", r[8]);
		// The last second leaves the ball where it was, so it has come to rest.
		Assert.Equal(At(r[8], "ball"), At(r[9], "ball"));
	}

	[Fact]
	public void WeakChargesSnapToTwoStrengths() {
		// Up to 1.3 hits at 0.2 and up to 1.7 at 0.8; in the first step the ball rolls 0.02 x the
		// camera's distance 12 x 1000 x strength / mass 20 x 0.02.
		string[] r = Run(Play, Level1, "wait 0.02", Press, Release, "wait 0.02", "wait 5", Press, "wait 0.04", Release, "wait 0.02");
		// The release message arrives after its frame's physics, so the ball first moves in the
		// following wait 0.02.
		Assert.Equal(.05f, At(r[6], "ball")[2]);
		float rest = At(r[7], "ball")[2];
		// The 0.011 tolerance covers both positions being rounded to two decimals.
		Assert.Equal(rest + .19f, At(r[11], "ball")[2], .011f);
	}

	[Fact]
	public void PauseStopsTheGameUntilContinueAndRetryOrQuitLeaveIt() {
		string[] r = Run(Play, Level1, "wait 1", Pause, Pause, "wait 1", Continue, "back", "back", Pause, PauseRetry, "wait 0.02", Pause, PauseQuit, "wait 0.02");
		Assert.Contains("log: pause button ad\nad: ShowUnityADS\nad: ShowBanner", r[4]);
		Assert.Contains("texture LevelPausedTexture", r[4]);
		Assert.Contains("texture LevelPausedTexture", r[5]);
		// A second of waiting while paused leaves the timer at 01:58.
		Assert.Contains("label \"01:58\"", r[6]);
		Assert.Contains("ad: HideBanner", r[7]);
		Assert.DoesNotContain("LevelPausedTexture", r[7]);
		Assert.Contains("ad: ShowUnityADS\nad: ShowBanner", r[8]);
		Assert.Contains("texture LevelPausedTexture", r[8]);
		Assert.Contains("ad: HideBanner", r[9]);
		Assert.Contains("load: level1", r[11]);
		// Retry restarts the timer at 01:59 after one frame.
		Assert.Contains("label \"01:59\"", r[12]);
		Assert.Contains("load: mainMenu", r[14]);
		Assert.Contains("button 6 ", r[15]);
	}

	[Fact]
	public void GameOverComesWithTheHazardOrTheTimeAndOffersRetryAndQuit() {
		string[] r = Run(Play, Level1, "wait 1", Hazard, "wait 1", "back", OverRetry, "wait 120", OverQuit);
		Assert.Contains("texture gmeOverTexture", r[4]);
		Assert.Equal(1, Count(r[4], "ad: ShowUnityADS"));
		Assert.Equal(1, Count(r[4], "audio: sound levelFailure"));
		// The ad and the failure sound come once: a further second adds neither.
		Assert.DoesNotContain("ad:", r[5]);
		Assert.DoesNotContain("audio:", r[5]);
		Assert.Contains("texture gmeOverTexture", r[6]);
		Assert.DoesNotContain("LevelPausedTexture", r[6]);
		Assert.Contains("load: level1", r[7]);
		// 120 s, or 6000 frames, runs the timer down to 00:00, which also ends the game.
		Assert.Contains("texture gmeOverTexture", r[8]);
		Assert.Contains("label \"00:00\"", r[8]);
		Assert.Contains("load: mainMenu", r[9]);
	}

	[Fact]
	public void LevelClearedScoresKeepsTheBestAndUnlocksTheNextLevel() {
		string[] r = Run(Play, Level1, "wait 10", Hole, "wait 2.5", ClearedRetry, "wait 20", Hole, Pause, PauseQuit, Play, Level2,
			Hole, ClearedNext, Pause, PauseQuit, Play, Level3);
		Assert.Contains("audio: sound holeSound", r[4]);
		Assert.Contains("texture LevelClearedTexture", r[4]);
		Assert.Contains("audio: sound levelCleared2\nlog: levelCleared\nad: ShowHeyzapInterstitial\nad: ShowBanner", r[5]);
		Assert.Contains("label \"SCORE: 109\"\n  label \"HIGHSCORE: 0\"\n  label \"STROKES: 0\"", r[5]);
		Assert.Contains("load: level1", r[6]);
		// The retry waits 20 s instead of 10 before the hole, so the score drops from 109 to 99,
		// while the high score keeps 109.
		Assert.Contains("label \"SCORE: 99\"\n  label \"HIGHSCORE: 109\"", r[8]);
		Assert.Contains("load: level2", r[12]);
		Assert.Contains("load: level3", r[14]);
		// Clearing level2 unlocks level3 for the menu.
		Assert.Contains("load: level3", r[18]);

		string[] all = Run(new[] { Play, Level1 }.Concat(Enumerable.Repeat(new[] { Hole, ClearedNext }, 20).SelectMany(c => c)).ToArray());
		// Block 40 is the 19th ClearedNext, which loads level20; the 20th, in block 42, returns to
		// the menu.
		Assert.Contains("load: level20", all[40]);
		Assert.Contains("load: mainMenu", all[42]);
	}

	[Fact]
	public void MovingScriptTurnsTheAimArrowAboutTheBall() {
		string[] r = Run(Play, Level1, "wait 0.02", "drag 1100 300 15", "mouse 1100 300 15");
		// A drag of 15 on the right turns the arrow 30 degrees about the ball: (0, 2) becomes (1,
		// 1.73). A mouse drag of 15 then takes it to 60 degrees, and the camera stays at 0.
		Assert.Equal(new[] { 1f, 0, 1.73f, 30, 1 }, At(r[4], "arrow"));
		Assert.Equal(0, At(r[4], "camera")[3]);
		Assert.Equal(60, At(r[5], "arrow")[3]);
	}
}
