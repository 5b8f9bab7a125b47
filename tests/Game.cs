using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the example does, in a save folder of its own, from the static state that a
/// fresh start of the program has; finds what the player sees, and plays shots.
/// </summary>
static class Game
{
	public static string Launch(string save = null)
	{
		save = save ?? Path.Combine(Path.GetTempPath(), "carom-tests", Guid.NewGuid().ToString());
		CueBall.shootball = false;
		CueBall.ballsStatic = true;
		CueBall.useRandomAngle = true;
		Cue.cueLineVisible = false;
		Program.Launch(save);
		return save;
	}

	// As typed: each command ends with one more frame.
	public static void Click(float x, float y) => Program.Run(FormattableString.Invariant($"click {x} {y}"));

	public static void Drag(float x1, float y1, float x2, float y2) => Program.Run(FormattableString.Invariant($"drag {x1} {y1} {x2} {y2}"));

	public static GameObject Find(string name) => GameObject.Find(name);

	public static string Text(string name) => Find(name).GetComponent<Text>().text;

	public static string Sprite(string name) => Find(name).GetComponent<SpriteRenderer>().sprite.name;

	public static Vector2 At(string name) => Find(name).transform.position;

	public static Rigidbody2D Body(string name) => Find(name).GetComponent<Rigidbody2D>();

	// What the speaker played while the action ran.
	public static string Heard(Action action) => Capture(action, Console.Out, Console.SetOut);

	// What the game logged while the action ran.
	public static string Logged(Action action) => Capture(action, Console.Error, Console.SetError);

	static string Capture(Action action, TextWriter before, Action<TextWriter> set)
	{
		StringWriter written = new StringWriter();
		set(written);
		try
		{
			action();
		}
		finally
		{
			set(before);
		}
		return written.ToString();
	}

	// The next start of the program, from a copy of what the last one saved.
	public static string Restart(string save)
	{
		string copy = save + "-restart";
		Directory.CreateDirectory(copy);
		foreach (string file in Directory.GetFiles(save))
		{
			File.Copy(file, Path.Combine(copy, Path.GetFileName(file)));
		}
		return Launch(copy);
	}

	// Level l's white, red and yellow positions, from line l of levelballdata.
	public static float[] Layout(int level)
	{
		string[] lines = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "levelballdata.txt"));
		return Array.ConvertAll(lines[level].Split(';'), v => float.Parse(v, System.Globalization.CultureInfo.InvariantCulture));
	}

	// Aims from the white ball where it stands along the direction, puts the balls where the shot
	// starts, and pulls the power cue all the way (power 1) or part of it; the shot has left when
	// this returns.
	public static void Shoot(Vector2 white, Vector2 red, Vector2 yellow, Vector2 direction, float power = 1)
	{
		Vector2 at = At("ballwhite");
		Drag(at.x, at.y, at.x + direction.x, at.y + direction.y);
		Find("ballwhite").transform.position = white;
		Find("ballred").transform.position = red;
		Find("ballyellow").transform.position = yellow;
		Drag(7.7f, 1.9f, 7.7f, 1.9f - 3.9f * power);
	}

	// Runs frames until the shot has been scored, at most 10 seconds.
	public static void Settle()
	{
		for (int i = 0; i < 500 && !(CueBall.ballsStatic && !CueBall.shootball && Body("ballwhite").velocity.magnitude == 0); i++)
		{
			Engine.Frame();
		}
		Engine.Frame();
		Engine.Frame();
	}
}

/// <summary>
/// Shots whose paths are known. Carom(n) sends the white ball off n cushions (two at once in a
/// corner) and then into the red and yellow balls, which stand side by side across its path; Miss
/// passes between them.
/// </summary>
static class Shots
{
	const float Side = 0.15f;

	public static void Carom(int cushions, float power = 1)
	{
		Vector2[] start = { new Vector2(0, 0), new Vector2(0, 0), new Vector2(4, 1), new Vector2(0, 0), new Vector2(2, 2) };
		Vector2[] pair = { new Vector2(-3, 0), new Vector2(-3, 0), new Vector2(1, -2), new Vector2(1.2f, -0.8f), new Vector2(-4, 1.2f) };
		Vector2[] across = { new Vector2(0, 0.21f), new Vector2(0, 0.21f), new Vector2(Side, -Side), new Vector2(Side, Side), new Vector2(Side, -Side) };
		Vector2 direction = cushions == 0 ? new Vector2(-1, 0) : cushions == 1 ? new Vector2(1, 0) : new Vector2(1, 1);
		Game.Shoot(start[cushions], pair[cushions] + across[cushions], pair[cushions] - across[cushions], direction, power);
	}

	public static void Miss(float power = 1)
	{
		Game.Shoot(new Vector2(0, 0), new Vector2(-3, 2), new Vector2(-3, -2), new Vector2(1, 0), power);
	}
}
