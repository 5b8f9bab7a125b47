using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's three scenes, built in code: just the objects that the scripts look up by name or
/// that carry them, with the public fields filled that Unity's inspector would fill. Sprites are
/// blank placeholders named after the field that holds them, or after their object. The table's
/// cushions have their inner edges at x = -6 and 6 and y = -3 and 3; buttons sit off the table.
/// </summary>
public static class Scenes
{
	static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();

	public static void Register()
	{
		Engine.RegisterScene("StartScene", StartScene);
		Engine.RegisterScene("LevelScene", LevelScene);
		Engine.RegisterScene("GameScene", GameScene);
	}

	static void StartScene()
	{
		Add<Initialize>(Make("Initialize", 0, 0));
		Add<StartPractice>(Make("practice", 0, 1.5f, 3, 0.8f));
		Add<StartCampaign>(Make("campaign", 0, 0.3f, 3, 0.8f));
		Add<StartStages>(Make("stages", 0, -0.9f, 3, 0.8f));
		Add<StartSound>(Make("soundon", -7.5f, -4, 1, 1));
		Add<ToRightCorner>(Make("quit", 8, 4.3f, 0.8f, 0.8f));
		Wire();
	}

	static void LevelScene()
	{
		Add<Levels>(Make("Levels", 0, 0));
		Transform canvas = Make("Canvas", 0, 0).transform;
		Sprite locked = new Sprite("locked");
		MethodInfo add = typeof(Scenes).GetMethod("Add", BindingFlags.NonPublic | BindingFlags.Static);
		for (int n = 1; n <= 24; n++)
		{
			float x = -6.25f + 2.5f * ((n - 1) % 6);
			float y = 3 - 2 * ((n - 1) / 6);
			GameObject stage = Make("stage" + n, x, y, 2, 1.2f);
			stage.GetComponent<SpriteRenderer>().sprite = locked;
			add.MakeGenericMethod(typeof(Levels).Assembly.GetType("Load" + n.ToString("00"))).Invoke(null, new object[] { stage });
			Make("Text" + n.ToString("00"), x, y - 0.8f, 0, 0, canvas).AddComponent<Text>();
		}
		Add<ToLeftCorner>(Make("home", -8, 4.3f, 0.8f, 0.8f));
		Add<Escape>(Make("Escape", 0, 0));
		Wire();
	}

	static void GameScene()
	{
		Transform canvas = Make("Canvas", 0, 0).transform;
		Make("TextLevel", 0, 4.5f, 0, 0, canvas).AddComponent<Text>();
		Make("TextScore", -5.5f, 4.5f, 0, 0, canvas).AddComponent<Text>();
		Make("TextHighScore", 5.5f, 4.5f, 0, 0, canvas).AddComponent<Text>();
		Make("TextStars", 3, -4.3f, 0, 0, canvas).AddComponent<Text>();
		Image canGoNext = Make("nextlevel", 0, 0.5f, 0, 0, canvas).AddComponent<Image>();
		Image stageComplete = Make("stagecomplete", 0, -0.5f, 0, 0, canvas).AddComponent<Image>();

		GameObject table = Make("frenchtable", 0, 0, 13, 7);
		Cushion(table, 0, 3.25f, 13, 0.5f);
		Cushion(table, 0, -3.25f, 13, 0.5f);
		Cushion(table, -6.25f, 0, 0.5f, 7);
		Cushion(table, 6.25f, 0, 0.5f, 7);
		// CueBall reads the marks in this order: top, bottom, left, right.
		Transform boundary = Make("BoundaryHolder", 0, 0).transform;
		Make("top", 0, 3, 0, 0, boundary);
		Make("bottom", 0, -3, 0, 0, boundary);
		Make("left", -6, 0, 0, 0, boundary);
		Make("right", 6, 0, 0, 0, boundary);

		GameObject white = Ball("ballwhite", -3, 0);
		GameObject red = Ball("ballred", 3, 0.8f);
		GameObject yellow = Ball("ballyellow", 3, -0.8f);
		CueBall cueBall = Add<CueBall>(white);
		Add<Cue>(white);
		white.AddComponent<LineRenderer>().enabled = false;
		Add<RedBall>(red);
		Add<YellowBall>(yellow);
		// A full-power shot starts at 40 units a second and runs about 27 units before it rests.
		cueBall.speed = 100;
		cueBall.canGoNext = canGoNext;
		cueBall.stageComplete = stageComplete;
		cueBall.redBall = red.GetComponent<Rigidbody2D>();
		cueBall.yellowBall = yellow.GetComponent<Rigidbody2D>();
		cueBall.ballRed = red;
		cueBall.ballYellow = yellow;
		cueBall.BoundaryHolder = boundary;

		Add<PrevLevel>(Make("arrow-left", -2.5f, 4.5f, 0.6f, 0.6f));
		Add<NextLevel>(Make("arrow-right", 2.5f, 4.5f, 0.6f, 0.6f));
		Make("ballone", -1, -4.3f, 0.4f, 0.4f);
		Make("balltwo", -0.4f, -4.3f, 0.4f, 0.4f);
		Make("starytwo", 0.4f, -4.3f, 0.4f, 0.4f);
		Make("starythree", 1, -4.3f, 0.4f, 0.4f);
		Make("staryfour", 1.6f, -4.3f, 0.4f, 0.4f);
		Make("staryfive", 2.2f, -4.3f, 0.4f, 0.4f);

		GameObject powerCue = Make("powercue", 7.7f, 0, 0.6f, 4);
		Add<ShooterCue>(powerCue);
		Add<Shooter>(powerCue);
		Add<ShootWithinScreen>(powerCue);

		GameObject spin = Make("ballwhitespin", -7.7f, 0, 1, 1);
		SpinAim spinAim = Add<SpinAim>(spin);
		GameObject mask = Make("fademask", 0, 0, 0, 0, spin.transform);
		Add<Mask>(mask);
		Make("smallcrossaim", 0, 0, 0.2f, 0.2f, mask.transform);
		Make("ballbigwhite", 0, 0, 4, 4, mask.transform);
		mask.SetActive(false);
		spinAim.smallCross = Make("smallcross", -7.7f, 0, 0.1f, 0.1f);

		Add<ToLeftCorner>(Make("home", -8, 4.3f, 0.8f, 0.8f));
		Add<Escape>(Make("Escape", 0, 0));
		Wire();
	}

	static GameObject Make(string name, float x, float y, float width = 0, float height = 0, Transform parent = null)
	{
		GameObject made = new GameObject(name);
		made.transform.position = new Vector3(x, y, 0);
		made.transform.parent = parent;
		if (width > 0)
		{
			SpriteRenderer renderer = made.AddComponent<SpriteRenderer>();
			renderer.sprite = new Sprite(name);
			renderer.size = new Vector3(width, height, 0);
		}
		return made;
	}

	static GameObject Ball(string name, float x, float y)
	{
		GameObject ball = Make(name, x, y, 0.4f, 0.4f);
		ball.AddComponent<Rigidbody2D>().drag = 1.5f;
		ball.AddComponent<CircleCollider2D>().radius = 0.2f;
		return ball;
	}

	static void Cushion(GameObject table, float x, float y, float width, float height)
	{
		BoxCollider2D cushion = table.AddComponent<BoxCollider2D>();
		cushion.offset = new Vector2(x, y);
		cushion.size = new Vector2(width, height);
	}

	static T Add<T>(GameObject target) where T : MonoBehaviour, new()
	{
		T script = target.AddComponent<T>();
		scripts.Add(script);
		return script;
	}

	// The inspector's part: each scene has one AudioManager, with an AudioSource for each of its
	// sounds, and every script's audioManager points at it, every cueBall at the white ball's
	// CueBall; each Sprite field gets a placeholder.
	static void Wire()
	{
		GameObject sounds = Make("AudioManager", 0, 0);
		AudioManager audio = Add<AudioManager>(sounds);
		foreach (FieldInfo field in typeof(AudioManager).GetFields().Where(f => f.FieldType == typeof(AudioSource)))
		{
			AudioSource source = sounds.AddComponent<AudioSource>();
			source.clip = new AudioClip(field.Name);
			field.SetValue(audio, source);
		}
		CueBall cueBall = scripts.OfType<CueBall>().SingleOrDefault();
		foreach (MonoBehaviour script in scripts)
		{
			foreach (FieldInfo field in script.GetType().GetFields())
			{
				if (field.FieldType == typeof(AudioManager))
				{
					field.SetValue(script, audio);
				}
				if (field.FieldType == typeof(CueBall))
				{
					field.SetValue(script, cueBall);
				}
				if (field.FieldType == typeof(Sprite))
				{
					field.SetValue(script, new Sprite(field.Name));
				}
			}
		}
		scripts.Clear();
	}
}
