/*
 * Drives each job of the game from end to end. Every test launches through Game.Launch into a new
 * save folder, then clicks, drags, presses keys or runs frames. It checks the scene, the
 * PlayerPrefs keys, the save files, and the sounds and log lines that were written. The screen
 * positions are fixed button places: (0, 1.5) opens Practice, (0, 0.3) opens Campaign, (0, -0.9)
 * opens the stage list, and (SoundX, SoundY) is the sound button. The tests share static engine
 * and game state, so they depend on Launch resetting that state and on the assembly running its
 * tests one at a time.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job of the game, played through the example's scenes and the frame loop.
/// </summary>
public class JobTests
{
	const float SoundX = -7.5f, SoundY = -4;

	/// <summary>
	/// Stage buttons sit in rows of six, 2.5 units apart across and 2 units apart down, starting
	/// from (-6.25, 3). So stage 4 is at (1.25, 3), stage 7 starts the second row at (-6.25, 1),
	/// and stage 24 is at (6.25, -3).
	/// </summary>
	static void ClickStage(int n)
	{
		Game.Click(-6.25f + 2.5f * ((n - 1) % 6), 3 - 2 * ((n - 1) / 6));
	}

	[Fact]
	public void FirstLaunchWritesTheDefaultsAndTheNextLaunchKeepsWhatWasSaved()
	{
		string save = Game.Launch();
		Assert.All(new[] { "Sound", "Mode", "HighScore", "PlayLevel", "LastLevel", "GameComplete" }, key => Assert.True(PlayerPrefs.HasKey(key)));
		Assert.Equal(("On", "Campaign", "NO"), (PlayerPrefs.GetString("Sound"), PlayerPrefs.GetString("Mode"), PlayerPrefs.GetString("GameComplete")));
		Assert.Equal((0, 1, 1), (PlayerPrefs.GetInt("HighScore"), PlayerPrefs.GetInt("PlayLevel"), PlayerPrefs.GetInt("LastLevel")));
		Assert.Equal("soundOn", Game.Sprite("soundon"));

		Game.Click(SoundX, SoundY);
		Game.Click(0, 1.5f);
		// Restart copies the save folder, so this launch reads the Sound and Mode that the two
		// clicks above wrote, not the first launch's defaults.
		Game.Restart(save);
		Assert.Equal(("Off", "Practice"), (PlayerPrefs.GetString("Sound"), PlayerPrefs.GetString("Mode")));
		Assert.Equal("soundOff", Game.Sprite("soundon"));
	}

	[Fact]
	public void SoundButtonFlipsSoundAndItsIconAndNothingPlaysWhileOff()
	{
		Game.Launch();
		// Heard captures Console.Out, where each sound that plays shows up as one "sound: name"
		// line.
		Assert.Equal("sound: tic\n", Game.Heard(() => Game.Click(SoundX, SoundY)));
		Assert.Equal(("Off", "soundOff"), (PlayerPrefs.GetString("Sound"), Game.Sprite("soundon")));

		// The tic before sound is turned on is silent; the second one is heard.
		Assert.Equal("sound: tic\n", Game.Heard(() => Game.Click(SoundX, SoundY)));
		Assert.Equal(("On", "soundOn"), (PlayerPrefs.GetString("Sound"), Game.Sprite("soundon")));

		Game.Click(SoundX, SoundY);
		// With sound off, opening Practice and playing a whole missed shot, failSound included,
		// must print nothing.
		Assert.Equal("", Game.Heard(() => { Game.Click(0, 1.5f); Shots.Miss(); Game.Settle(); }));
	}

	[Fact]
	public void PracticeOpensTheChallengeWithTheSavedHighScore()
	{
		Game.Launch();
		// The high score is set before entering Practice, and the new scene must show that value.
		PlayerPrefs.SetInt("HighScore", 120);
		Game.Click(0, 1.5f);
		Assert.Equal(("GameScene", "Practice"), (Engine.scene, PlayerPrefs.GetString("Mode")));
		Assert.Equal("Challenge", Game.Text("TextLevel"));
		Assert.Equal("Score 0", Game.Text("TextScore"));
		Assert.Equal("High Score 120", Game.Text("TextHighScore"));
		Assert.Null(Game.Find("arrow-left"));
		Assert.Null(Game.Find("arrow-right"));
	}

	[Fact]
	public void CampaignOpensTheLastLevelWithItsLayoutLabelArrowsAndTotals()
	{
		Game.Launch();
		// Campaign opens at LastLevel, so PlayLevel becomes 150. Stages hold 100 levels each, so
		// level 150 is level 50 of the second stage, Marseille.
		PlayerPrefs.SetInt("LastLevel", 150);
		Game.Click(0, 0.3f);
		float[] layout = Game.Layout(150);
		Assert.Equal(("GameScene", 150), (Engine.scene, PlayerPrefs.GetInt("PlayLevel")));
		Assert.Equal(new Vector2(layout[0], layout[1]), Game.At("ballwhite"));
		Assert.Equal(new Vector2(layout[2], layout[3]), Game.At("ballred"));
		Assert.Equal(new Vector2(layout[4], layout[5]), Game.At("ballyellow"));
		Assert.Equal("Marseille - Level 50", Game.Text("TextLevel"));
		// Levels 1 to 149 are won with no star: 10 points each.
		Assert.Equal(("Score 1490", "0"), (Game.Text("TextScore"), Game.Text("TextStars")));
		Assert.NotNull(Game.Find("arrow-left"));
		// There is no right arrow because 150 is the newest level reached.
		Assert.Null(Game.Find("arrow-right"));
		Assert.Null(Game.Find("TextHighScore"));
	}

	[Fact]
	public void StagesShowTheUnlockedStagesAndTheirScores()
	{
		string save = Game.Launch();
		PlayerPrefs.SetInt("LastLevel", 150);
		// A short file: the levels past its end count as no star.
		string[] stars = Enumerable.Repeat("0", 102).ToArray();
		stars[1] = "4";
		stars[101] = "2";
		// lines.dat holds one star count per line, indexed by level number, so index 1 is level 1
		// and index 101 is level 101.
		File.WriteAllLines(Path.Combine(save, "lines.dat"), stars);
		Game.Click(0, -0.9f);
		Assert.Equal(("LevelScene", "Campaign"), (Engine.scene, PlayerPrefs.GetString("Mode")));
		Assert.Equal(new[] { "unlocked", "unlocked", "locked" }, new[] { 1, 2, 3 }.Select(n => Game.Sprite("stage" + n)));
		// Stage 1 counts all 100 of its levels: 99 with no star at 10 points each, plus level 1
		// with 4 stars at 80, so 990 + 80 = 1070. Stage 2 counts only the won levels 101 to 149:
		// 48 at 10 points, plus level 101 with 2 stars at 30, so 480 + 30 = 510.
		Assert.Equal("Score 1070", Game.Text("Text01"));
		Assert.Equal("Score 510", Game.Text("Text02"));
		// Stage 3 is past LastLevel, so it is locked and shows no score.
		Assert.Equal("", Game.Text("Text03"));
	}

	[Fact]
	public void StageButtonsStartTheirStageOnlyOnceUnlocked()
	{
		Game.Launch();
		PlayerPrefs.SetInt("LastLevel", 550);
		Game.Click(0, -0.9f);
		// Stage 7 covers levels 601 to 700, which is past LastLevel 550, so the click plays no tic
		// and the scene does not change.
		Assert.Equal("", Game.Heard(() => ClickStage(7)));
		Assert.Equal("LevelScene", Engine.scene);

		// A stage below the one holding LastLevel opens at its first level, here 301.
		Assert.Equal("sound: tic\n", Game.Heard(() => ClickStage(4)));
		Assert.Equal(("GameScene", "Campaign", 301), (Engine.scene, PlayerPrefs.GetString("Mode"), PlayerPrefs.GetInt("PlayLevel")));
		Assert.Equal("Toulouse - Level 1", Game.Text("TextLevel"));

		Program.Run("key Escape");
		Game.Click(0, -0.9f);
		ClickStage(6);
		// The stage that holds LastLevel opens at LastLevel itself rather than at its first level.
		Assert.Equal(550, PlayerPrefs.GetInt("PlayLevel"));
	}

	[Fact]
	public void DragFromTheWhiteBallAimsAndThePowerCueShootsThatWay()
	{
		Game.Launch();
		Game.Click(0, 1.5f);
		// A drag that starts on the white ball, at (-3, 0) in the Practice layout, aims the cue. A
		// drag straight up gives an angle of 0.
		Game.Drag(-3, 0, -3, 2);
		LineRenderer line = Game.Find("ballwhite").GetComponent<LineRenderer>();
		Assert.True(Cue.cueLineVisible && line.enabled);
		Assert.Equal((new Vector2(-3, 0), new Vector2(-3, 2)), ((Vector2)line.GetPosition(0), (Vector2)line.GetPosition(1)));
		Assert.Equal(0, Cue.angle, 3);

		// This power drag runs 3.9 units down from (7.7, 1.9), the full pull that Game.Shoot uses
		// for power 1.
		Assert.Equal("sound: cueHit\n", Game.Heard(() => Game.Drag(7.7f, 1.9f, 7.7f, -2)));
		Assert.False(line.enabled);
		Assert.Equal(0, Game.Body("ballwhite").velocity.x, 3);
		Assert.True(Game.Body("ballwhite").velocity.y > 30);

		// Without aim the shot goes in a random direction.
		Game.Settle();
		Game.Drag(7.7f, 1.9f, 7.7f, -2);
		Assert.NotEqual(Cue.angle, Game.Find("ballwhite").GetComponent<CueBall>().theta);
		Assert.True(Game.Body("ballwhite").velocity.magnitude > 30);
	}

	[Fact]
	public void SpinDragShowsTheOverlayMovesTheCrossAndSetsTheSpin()
	{
		Game.Launch();
		Game.Click(0, 1.5f);
		CueBall cueBall = Game.Find("ballwhite").GetComponent<CueBall>();
		// The press lands on the spin control at (-7.7, 0). A frame runs before the pointer moves,
		// so the press is seen first.
		Program.PointAt(-7.7f, 0);
		Engine.Press();
		Engine.Frame();
		Program.PointAt(1, 0);
		Engine.Frame();
		Assert.NotNull(Game.Find("fademask"));
		Assert.Equal(new Vector2(1, 0), Game.At("smallcrossaim"));
		// Right of centre, at 1 of the 1.8 units that full spin takes.
		Assert.Equal(90, cueBall.spinAngle, 2);
		Assert.Equal(1 / 1.8f, cueBall.spinLevel, 3);

		Engine.Release();
		Engine.Frame();
		Assert.Null(Game.Find("fademask"));
		// The expected x scales the spin level by 0.45: 0.45 × (1 / 1.8) = 0.25, so the small
		// cross ends at -7.45.
		Assert.Equal(-7.7f + 0.45f / 1.8f, Game.At("smallcross").x, 3);
	}

	[Fact]
	public void PracticeShotsScoreByTheCushionsBeforeTheCarambola()
	{
		Game.Launch();
		PlayerPrefs.SetInt("HighScore", 60);
		Game.Click(0, 1.5f);
		Assert.Contains("failSound", Game.Heard(() => { Shots.Miss(); Game.Settle(); }));
		Assert.Equal(("Score 0", "0"), (Game.Text("TextScore"), Game.Text("TextStars")));

		// Each carom earns one more star per cushion. Its points are 10, 20, 30 and 40 for 0 to 3
		// stars, and 80 for 4 stars. The running totals are therefore 10, 30, 60, 100 and 180,
		// with stars 0, 1, 3, 6 and 10.
		string[] sounds = { "simpleWin", "bonusWin", "bonusWin", "bonusWin", "extraBonusWin" };
		string[] scores = { "Score 10", "Score 30", "Score 60", "Score 100", "Score 180" };
		string[] stars = { "0", "1", "3", "6", "10" };
		for (int cushions = 0; cushions <= 4; cushions++)
		{
			Assert.Contains(sounds[cushions], Game.Heard(() => { Shots.Carom(cushions); Game.Settle(); }));
			Assert.Equal((scores[cushions], stars[cushions]), (Game.Text("TextScore"), Game.Text("TextStars")));
			if (cushions == 2)
			{
				Assert.Equal(new[] { "ballone", "balltwo", "starytwo", "starythree", "staryfour" }.Select(Game.Sprite), new[] { "rBall", "yBall", "sYellow", "sYellow", "sFour" });
				Assert.Equal(("High Score 60", 60), (Game.Text("TextHighScore"), PlayerPrefs.GetInt("HighScore")));
			}
		}
		Assert.Equal(("High Score 180", 180), (Game.Text("TextHighScore"), PlayerPrefs.GetInt("HighScore")));
	}

	[Fact]
	public void TheRedBallSoundsWhenItRunsIntoTheYellowBall()
	{
		Game.Launch();
		Game.Click(0, 1.5f);
		Game.Drag(-3, 0, 3, 1.15f);
		string heard = null;
		// Logged wraps Heard, so a single shot yields both the sounds on Console.Out and the
		// game's log lines on Console.Error.
		string[] logged = Game.Logged(() => heard = Game.Heard(() => { Game.Drag(7.7f, 1.9f, 7.7f, -2); Game.Settle(); })).Split('\n');
		// The white ball's two hits and the red ball's own.
		Assert.Equal(3, heard.Split('\n').Count(l => l == "sound: ballsHit"));
		Assert.Equal((1, 1), (logged.Count(l => l == "Red Ball hit"), logged.Count(l => l == "Yellow Ball hit")));
	}

	[Fact]
	public void CampaignWinOnTheNewestLevelUnlocksTheNextAndIsSaved()
	{
		string save = Game.Launch();
		// Level 100 is both the newest level and the last level of stage 1. A 3-cushion carom
		// there unlocks 101 and shows the next-level and stage-complete images at full alpha.
		PlayerPrefs.SetInt("LastLevel", 100);
		Game.Click(0, 0.3f);
		Shots.Carom(3);
		Game.Settle();
		Assert.Equal(101, PlayerPrefs.GetInt("LastLevel"));
		Assert.NotNull(Game.Find("arrow-right"));
		Assert.Equal(1f, Game.Find("nextlevel").GetComponent<UnityEngine.UI.Image>().canvasRenderer.GetAlpha());
		Assert.Equal(1f, Game.Find("stagecomplete").GetComponent<UnityEngine.UI.Image>().canvasRenderer.GetAlpha());
		// A weaker replay of the level keeps its stars.
		Shots.Miss();
		Game.Settle();
		Assert.Equal("3", File.ReadAllLines(Path.Combine(save, "lines.dat"))[100]);
		Assert.True(File.Exists(Path.Combine(save, "gamedata.bin")));
		// Every attempt starts again from the level's layout.
		Assert.Equal(new Vector2(Game.Layout(100)[0], Game.Layout(100)[1]), Game.At("ballwhite"));

		Game.Restart(save);
		Game.Click(0, 0.3f);
		Assert.Equal("Marseille - Level 1", Game.Text("TextLevel"));
		// After the restart, Campaign opens level 101. Its total counts levels 1 to 100: 99 at 10
		// points, plus level 100's 3 stars at 40, so 990 + 40 = 1030.
		Assert.Equal(("Score 1030", "3"), (Game.Text("TextScore"), Game.Text("TextStars")));

		Program.Run("key Escape");
		// A win on level 2400 ends the game: endOfGame plays, GameComplete becomes YES, and
		// LastLevel stays at 2400.
		PlayerPrefs.SetInt("LastLevel", 2400);
		Game.Click(0, 0.3f);
		Assert.Contains("endOfGame", Game.Heard(() => { Shots.Carom(0); Game.Settle(); }));
		Assert.Equal(("YES", 2400), (PlayerPrefs.GetString("GameComplete"), PlayerPrefs.GetInt("LastLevel")));
	}

	[Fact]
	public void LevelArrowsMoveBetweenReachedLevelsWhileTheBallsAreStill()
	{
		Game.Launch();
		PlayerPrefs.SetInt("LastLevel", 3);
		Game.Click(0, 0.3f);
		// With levels 1 to 3 reached, the arrows at (-2.5, 4.5) and (2.5, 4.5) step down and up.
		// The right arrow goes away on the newest level.
		Game.Click(-2.5f, 4.5f);
		Assert.Equal("Paris - Level 2", Game.Text("TextLevel"));
		Assert.Equal(new Vector2(Game.Layout(2)[2], Game.Layout(2)[3]), Game.At("ballred"));
		Assert.NotNull(Game.Find("arrow-right"));
		Game.Click(2.5f, 4.5f);
		Assert.Equal("Paris - Level 3", Game.Text("TextLevel"));
		Assert.Null(Game.Find("arrow-right"));

		// The shot has no Settle, so the balls are still rolling and the left arrow click is
		// ignored.
		Shots.Miss();
		Game.Click(-2.5f, 4.5f);
		Assert.Equal("Paris - Level 3", Game.Text("TextLevel"));
	}

	[Fact]
	public void HomeAndEscapeReturnToTheStartAndQuitEndsTheGame()
	{
		Game.Launch();
		Game.Click(0, 1.5f);
		// (-8.29, 4.3) is the home button. Escape from the stage list or from Campaign also leads
		// back to StartScene.
		Game.Click(-8.29f, 4.3f);
		Assert.Equal("StartScene", Engine.scene);
		Game.Click(0, -0.9f);
		Program.Run("key Escape");
		Assert.Equal("StartScene", Engine.scene);
		Game.Click(0, 0.3f);
		Program.Run("key Escape");
		Assert.Equal("StartScene", Engine.scene);

		// The quit button at (8.29, 4.3) does not quit within the one frame a click runs; it does
		// after a waited second.
		Game.Click(8.29f, 4.3f);
		Assert.False(Engine.quit);
		Program.Run("wait 1");
		Assert.True(Engine.quit);

		Game.Launch();
		// Escape on the start scene quits at once.
		Program.Run("key Escape");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void PlayerMovementMovesAnObjectOnlyWhenThePressBeganOnIt()
	{
		Game.Launch();
		// The piece is built after the launch, so one frame runs before the drags to give its
		// behaviour its first messages.
		GameObject piece = new GameObject("piece");
		piece.transform.position = new Vector3(4, 2, 0);
		piece.AddComponent<SpriteRenderer>().size = new Vector3(1, 1, 0);
		piece.AddComponent<PlayerMovement>();
		Engine.Frame();
		// The press at (5, -3) is off the piece, so the piece stays where it is.
		Game.Drag(5, -3, 6, -2);
		Assert.Equal(new Vector2(4, 2), Game.At("piece"));
		// The press at (4.2, 2.1) lies inside the 1 by 1 sprite at (4, 2). The piece ends at the
		// release point itself, not offset by where it was grabbed.
		Game.Drag(4.2f, 2.1f, 6, 3);
		Assert.Equal(new Vector2(6, 3), Game.At("piece"));
	}
}
