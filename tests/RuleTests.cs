/*
 * Checks the scoring and level rules that the job tests rest on. Each case is built so that a
 * wrong rule would change a sound, a score or a saved value. The cases cover when a shot is
 * scored, which cushions count, how spin changes a shot, when a table click resets the balls,
 * which wins unlock a level, and how a complete game counts its last level.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that the jobs rest on, where a fault would hide.
/// </summary>
public class RuleTests
{
	[Fact]
	public void TheShotIsScoredOnceOneStepAfterAllBallsStop()
	{
		Game.Launch();
		Game.Click(0, 1.5f);
		// The shot uses a fifth of full power, so the balls stop well within the 500-frame limit.
		Shots.Miss(0.2f);
		string untilStill = Game.Heard(() =>
		{
			for (int i = 0; i < 500 && !CueBall.ballsStatic; i++)
			{
				Engine.Frame();
			}
		});
		Assert.True(CueBall.ballsStatic);
		Assert.Equal("", untilStill);
		// failSound plays on the frame after ballsStatic turns true. A further second adds
		// nothing, so the shot is scored exactly once.
		Assert.Equal("sound: failSound\n", Game.Heard(Engine.Frame));
		Assert.Equal("", Game.Heard(() => Program.Run("wait 1")));
	}

	[Fact]
	public void CushionsAfterTheCarambolaAreNotCounted()
	{
		Game.Launch();
		Game.Click(0, 1.5f);
		// Only ball-hit and wall lines are kept. Carom(0) meets both balls before it touches any
		// cushion.
		string[] hits = Game.Logged(() => { Shots.Carom(0); Game.Settle(); }).Split('\n').Where(l => l.EndsWith("hit") || l == "Hit the wall").ToArray();
		Assert.Equal(new[] { "Red Ball hit", "Yellow Ball hit", "Hit the wall" }, hits.Take(3));
		// The cushion after the carom adds no star, so the shot scores 10 points and starytwo
		// keeps sTwo.
		Assert.Equal(("Score 10", "0"), (Game.Text("TextScore"), Game.Text("TextStars")));
		Assert.Equal("sTwo", Game.Sprite("starytwo"));
	}

	[Fact]
	public void SpinPushesTheWhiteBallAtItsFirstContact()
	{
		Game.Launch();
		Game.Click(0, 1.5f);
		Vector2 white = Game.At("ballwhite"), red = Game.At("ballred"), yellow = Game.At("ballyellow");
		Action shot = () => { Game.Shoot(white, red, yellow, new Vector2(3, 0.35f), 0.5f); Game.Settle(); };
		Assert.Contains("simpleWin", Game.Heard(shot));

		// Top spin pushes the white ball on after the red ball, and it misses the yellow one.
		Game.Drag(-7.7f, 0, 0, 1.5f);
		Assert.Contains("failSound", Game.Heard(shot));
	}

	[Fact]
	public void AClickOnTheTablePutsTheBallsBackOnlyInCampaign()
	{
		Game.Launch();
		Game.Click(0, 0.3f);
		float[] layout = Game.Layout(1);
		Shots.Miss();
		// In Campaign, a click on the table during a missed shot fails it, puts the balls back at
		// the level's layout at rest, and unlocks nothing.
		Assert.Contains("failSound", Game.Heard(() => Game.Click(0, -2)));
		Assert.Equal(new Vector2(layout[0], layout[1]), Game.At("ballwhite"));
		Assert.Equal(new Vector2(layout[4], layout[5]), Game.At("ballyellow"));
		Assert.Equal(0, Game.Body("ballwhite").velocity.magnitude);
		Assert.Equal(1, PlayerPrefs.GetInt("LastLevel"));

		Program.Run("key Escape");
		Game.Click(0, 1.5f);
		Shots.Miss();
		Game.Click(0, -2);
		// In Practice, the same click leaves the shot rolling.
		Assert.True(Game.Body("ballwhite").velocity.magnitude > 0);
	}

	[Fact]
	public void OnlyAWinOnTheNewestLevelUnlocksTheNext()
	{
		Game.Launch();
		PlayerPrefs.SetInt("LastLevel", 2);
		Game.Click(0, 0.3f);
		Shots.Miss();
		Game.Settle();
		Game.Click(-2.5f, 4.5f);
		Shots.Carom(0);
		Game.Settle();
		// A win on level 1 while LastLevel is 2 neither raises LastLevel nor moves on to another
		// level.
		Assert.Equal(2, PlayerPrefs.GetInt("LastLevel"));
		Assert.Equal("Paris - Level 1", Game.Text("TextLevel"));
	}

	[Fact]
	public void ACompleteGameCountsLevel2400AndReplaysTheLastStageFromItsStart()
	{
		string save = Game.Launch();
		PlayerPrefs.SetInt("LastLevel", 2400);
		PlayerPrefs.SetString("GameComplete", "YES");
		string[] stars = Enumerable.Repeat("0", 2401).ToArray();
		stars[2400] = "4";
		File.WriteAllLines(Path.Combine(save, "lines.dat"), stars);
		File.WriteAllText(Path.Combine(save, "gamedata.bin"), "{\"stars\":[" + string.Join(",", stars) + "]}");
		Game.Click(0, -0.9f);
		// With GameComplete set to YES, level 2400 counts. Stage 24 is 99 levels at 10 points plus
		// level 2400's 4 stars at 80, giving 1070. The whole game is 2399 × 10 + 80 = 24070.
		Assert.Equal("Score 1070", Game.Text("Text24"));

		// Stage 24's button opens its first level, 2301, even though LastLevel lies in that stage.
		Game.Click(6.25f, -3);
		Assert.Equal(2301, PlayerPrefs.GetInt("PlayLevel"));
		Assert.Equal(("Rouen - Level 1", "Score 24070", "4"), (Game.Text("TextLevel"), Game.Text("TextScore"), Game.Text("TextStars")));
	}
}
