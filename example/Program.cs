/*
 * Drives the game from typed commands read from standard input, with positions given in world
 * coordinates. Launch has to run first: it sets the save folder, registers the scenes, starts the
 * first one and runs one frame. Run then checks each line and sends it to Click, Drag, Wait or
 * Show. Each of these does its work through Engine, pressing and releasing the pointer with frames
 * in between.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays Unity's part: registers the scenes, starts StartScene and runs the frames, fed by typed
/// commands in world coordinates. The first argument is the save folder.
/// </summary>
public static class Program
{
	/// <summary>
	/// Printed to standard error once at start and again after any line that matches no command.
	/// </summary>
	const string Usage = "commands: click X Y | drag X1 Y1 X2 Y2 | key Escape | wait SECONDS | show";
	const int DragFrames = 10;

	public static void Main(string[] args)
	{
		// With no argument, saves go to a "Carom" subfolder of the local application data folder.
		Launch(args.Length > 0 ? args[0] : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Carom"));
		Console.Error.WriteLine(Usage);
		string line;
		// Ends at end of input, or once the game has set Engine.quit.
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			Run(line);
		}
	}

	public static void Launch(string saveFolder)
	{
		Application.persistentDataPath = saveFolder;
		Directory.CreateDirectory(saveFolder);
		Scenes.Register();
		Engine.Start("StartScene");
		Engine.Frame();
	}

	// Each command ends with one more frame, so that a scene a click opens has started.
	public static void Run(string line)
	{
		string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
		{
			return;
		}
		// A word that doesn't parse as an invariant-culture float becomes NaN, so it fails the
		// checks below; "click 1 x" gives [1, NaN] and prints the usage.
		float[] numbers = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float n) ? n : float.NaN).ToArray();
		if (words[0] == "click" && numbers.Length == 2 && !numbers.Any(float.IsNaN))
		{
			Click(numbers[0], numbers[1]);
		}
		else if (words[0] == "drag" && numbers.Length == 4 && !numbers.Any(float.IsNaN))
		{
			Drag(numbers[0], numbers[1], numbers[2], numbers[3]);
		}
		else if (words[0] == "key" && words.Length == 2 && words[1] == "Escape")
		{
			Engine.PressKey(KeyCode.Escape);
			Engine.Frame();
		}
		else if (words[0] == "wait" && numbers.Length == 1 && numbers[0] >= 0)
		{
			Wait(numbers[0]);
		}
		else if (words[0] == "show" && words.Length == 1)
		{
			Console.Write(Show());
		}
		else
		{
			Console.Error.WriteLine(Usage);
			return;
		}
		Engine.Frame();
	}

	public static void Click(float x, float y)
	{
		PointAt(x, y);
		Engine.Press();
		Engine.Frame();
		Engine.Release();
		Engine.Frame();
	}

	// Press, move over a few frames, release.
	public static void Drag(float x1, float y1, float x2, float y2)
	{
		PointAt(x1, y1);
		Engine.Press();
		Engine.Frame();
		for (int i = 1; i <= DragFrames; i++)
		{
			// For "drag 0 0 10 0", the pointer steps through x = 1, 2, ..., 10 and lands exactly
			// on the target in the last frame.
			PointAt(x1 + (x2 - x1) * i / DragFrames, y1 + (y2 - y1) * i / DragFrames);
			Engine.Frame();
		}
		Engine.Release();
		Engine.Frame();
	}

	public static void Wait(float seconds)
	{
		// Rounds to the nearest whole number of fixed steps, and stops early if the game quits.
		for (int i = (int)Math.Round(seconds / Engine.FixedDeltaTime); i > 0 && !Engine.quit; i--)
		{
			Engine.Frame();
		}
	}

	// Every active object with its position, sprite, text and alpha, and the aim line while it is
	// shown.
	public static string Show()
	{
		StringBuilder screen = new StringBuilder("[" + Engine.scene + "]\n");
		foreach (GameObject shown in Engine.ActiveObjects())
		{
			screen.Append(shown.name + " " + (Vector2)shown.transform.position);
			SpriteRenderer renderer = shown.GetComponent<SpriteRenderer>();
			Text text = shown.GetComponent<Text>();
			Image image = shown.GetComponent<Image>();
			LineRenderer line = shown.GetComponent<LineRenderer>();
			if (renderer != null)
			{
				screen.Append(" sprite " + renderer.sprite.name);
			}
			if (text != null)
			{
				screen.Append(" text \"" + text.text + "\"");
			}
			if (image != null)
			{
				// Two decimals in the invariant culture, so the output doesn't depend on the
				// machine's locale.
				screen.Append(" alpha " + image.canvasRenderer.GetAlpha().ToString("0.00", CultureInfo.InvariantCulture));
			}
			if (line != null && line.enabled)
			{
				screen.Append(" aim line " + (Vector2)line.GetPosition(0) + " to " + (Vector2)line.GetPosition(1));
			}
			screen.Append("\n");
		}
		return screen.ToString();
	}

	public static void PointAt(float x, float y)
	{
		// Scripts turn the pointer back into world space with ScreenToWorldPoint, so this
		// conversion goes through the same main camera.
		Engine.PointAt(Camera.main.WorldToScreenPoint(new Vector3(x, y, 0)));
	}
}
