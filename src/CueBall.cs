/*
 * Runs a three-ball carom table from the white ball's script. It places the white, red and yellow
 * balls from per-level coordinates, applies the shot force, adds a spin correction on contact, and
 * counts which balls and cushions the white ball touches. FixedUpdate drives everything: when
 * shootball is set it clears the last shot's tallies and fires, and once all three balls drop
 * below a small speed it scores the shot. Practice mode adds to a running score, while Campaign
 * mode unlocks the next level, keeps the best star count per level, writes it to disk and puts the
 * balls back. Shared state lives in public static fields that any class can read or set.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;
using System.IO;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// Attached to the white ball; Start fetches its own Rigidbody2D and Collider2D, so the object
/// needs both.
/// </summary>
public class CueBall : MonoBehaviour
{
	/// <summary>
	/// Indexed by level number, 1 to endLevel; slot 0 stays zero because the loading loop starts at
	/// 1.
	/// </summary>
	BallPosition[] ballLevelPositions;
	/// <summary>
	/// Best star count per level, 0 to 4, indexed by level number; Start sizes it endLevel + 1 so
	/// index 2400 is valid.
	/// </summary>
	public int[] levelStars;
	public float speed;
	private Rigidbody2D rb2d; 
	/// <summary>
	/// Shot strength; ShootBall multiplies it by the aim direction and speed, and
	/// OnCollisionEnter2D reuses it to size the spin kick.
	/// </summary>
	public static float force = 0f;
	/// <summary>
	/// Copied from the white ball's position every FixedUpdate, so other scripts can read it
	/// without a reference to this object.
	/// </summary>
	public static float cueBallX;
	public static float cueBallY;
    public static Collider2D wbCollider;
	/// <summary>
	/// When set true, the next FixedUpdate fires the shot, and ShootBall sets it back to false.
	/// </summary>
	public static bool shootball = false;
	/// <summary>
	/// Recomputed every FixedUpdate from the three per-ball flags below.
	/// </summary>
	public static bool ballsStatic = true; // all balls stop
	public static bool whiteStatic = true; // white ball stop
	public static bool redStatic = true;   // etc
	public static bool yellowStatic = true;
	/// <summary>
	/// Marks that ballsStatic differed between the two previous physics steps; scoring runs only on
	/// a resting step with this set, so it fires once, one step after the balls come to rest.
	/// </summary>
	public static bool stateChanged = false;
	/// <summary>
	/// Holds ballsStatic as it was when the previous FixedUpdate began.
	/// </summary>
	public bool previousState = true;
    public Image canGoNext;
    public Image stageComplete;
	/// <summary>
	/// Level currently on the table; Campaign reads it from PlayerPrefs, and the arrow methods move
	/// it by one.
	/// </summary>
	private int level = 1;
	/// <summary>
	/// Highest unlocked campaign level; GoToNextLevel and the right arrow stop at it.
	/// </summary>
	private int lastLevel = 1;
	/// <summary>
	/// Final campaign level; arrays are sized endLevel + 1 so level numbers index them directly.
	/// </summary>
	private int endLevel = 2400;
	/// <summary>
	/// xBias and yBias are the sine and cosine of the aim angle, so an angle of 0 points along +y.
	/// </summary>
	public float xBias;
	public float yBias;
	public float theta;
	/// <summary>
	/// When true, the next ShootBall ignores the cue angle, fires at a random angle, and clears the
	/// flag, so this happens once.
	/// </summary>
	public static bool useRandomAngle = true;
	public Sprite greyBall;
	public Sprite yBall;
	public Sprite rBall;	
	public Sprite sTwo;
	public Sprite sThree;
	public Sprite sFour;
	public Sprite sEight;
	public Sprite sYellow;
	/// <summary>
	/// Set once the white ball has touched both the red and the yellow ball in the current shot;
	/// after that, cushions no longer add to cushionHits.
	/// </summary>
	bool carambola = false;
	/// <summary>
	/// Cushions touched before the carambola; this is the count that earns stars.
	/// </summary>
	int cushionHits = 0;
	int wallHits = 0; // every cushion of the shot, before and after the carambola
	int redBallHits = 0;
	int yellowBallHits = 0;
	/// <summary>
	/// Copy of cushionHits taken at each contact from the carambola on; FixedUpdate scores from
	/// this value.
	/// </summary>
	int scoreCushionsHit = 0;
	public AudioManager audioManager;
	public Rigidbody2D redBall; 
	public Rigidbody2D yellowBall; 
	/// <summary>
	/// Direction in degrees from +x and speed of the white ball, refreshed every FixedUpdate, so a
	/// collision sees the velocity the ball had going into the contact.
	/// </summary>
	float angleVel;
	float magVel;
	public float spinAngle = 0f; // set by swipe movement happening while mouse button is still down
    /// <summary>
    /// Multiplies the spin kick in OnCollisionEnter2D; 0 gives no spin force.
    /// </summary>
    public float spinLevel = 0f;
    /// <summary>
    /// Counts every contact of the white ball in a shot; the first contact always enters the spin
    /// block.
    /// </summary>
    int whiteBallHits = 0;
    public GameObject arLeft;
    public GameObject arRight;
    public GameObject highScore;
	public GameObject canvasObj;
	public GameObject ballRed;
	public GameObject ballYellow;
	/// <summary>
	/// In Practice these are running totals for the session; in Campaign calculateScoreStarsTotal
	/// rebuilds them from levelStars.
	/// </summary>
	private int score;
	private int stars;
	public Transform BoundaryHolder;
    /// <summary>
    /// Table area in world units, read from BoundaryHolder in Start; Update uses it to accept
    /// clicks only inside the table.
    /// </summary>
    private Boundary cueBoundary;

	/// <summary>
	/// One level's starting positions for the three balls, in world units.
	/// </summary>
	struct BallPosition
	{
			public float whiteX;
			public float whiteY;
			public float redX;
			public float redY;
			public float yellowX;
			public float yellowY;
	}

    /// <summary>
    /// Up and Down are y values, Left and Right are x values.
    /// </summary>
    struct Boundary  
    { 
        public float Up, Down, Left, Right;
 		public Boundary(float up, float down, float left, float right) {
	    	Up = up;
    		Down = down;
    		Left = left;
    		Right = right;
    	}
    };

	void Awake()
	{
	}

	/// <summary>
	/// Updates the label and, in Practice only, raises the stored HighScore when x beats it; GetInt
	/// returns 0 for a missing key, so the first positive score becomes the high score.
	/// </summary>
	void setScore(int x) // Score is based on number of hits gained in a shot
	{
		canvasObj = GameObject.Find("Canvas").transform.Find("TextScore").gameObject;
		canvasObj.GetComponentInChildren<Text>().text = "Score " + x;
		if (PlayerPrefs.GetString("Mode") == "Practice" && x > PlayerPrefs.GetInt("HighScore"))
		{
			PlayerPrefs.SetInt("HighScore", x);
			canvasObj = GameObject.Find("Canvas").transform.Find("TextHighScore").gameObject;
			canvasObj.GetComponentInChildren<Text>().text = "High Score " + PlayerPrefs.GetInt("HighScore"); 
		}
	}
	
	void setStars(int x) // Stars substitute for the number of hits in a level
	{
		canvasObj = GameObject.Find("Canvas").transform.Find("TextStars").gameObject;
		canvasObj.GetComponentInChildren<Text>().text = x + "";
	}

	/// <summary>
	/// Labels the level: 0 shows Challenge, and each block of 100 levels gets its own stage name,
	/// with the level counted from 1 inside the block. For example, level 205 shows as level 5 of
	/// the third name. x only selects the range and the shown number comes from the level field, so
	/// callers set level first. Values outside 0 to 2400 leave the text unchanged.
	/// </summary>
	void setLevel(int x)
	{
		canvasObj = GameObject.Find("Canvas").transform.Find("TextLevel").gameObject;
		Text textLevel = canvasObj.GetComponentInChildren<Text>();
		if (x == 0)
		{
			textLevel.text = "Challenge";
		}
		if ((x >= 1) && (x <= 100))
		{	
			textLevel.text = "Paris - Level " + level;
		}
		if ((x >= 101) && (x <= 200))
		{
			textLevel.text = "Marseille - Level " + (level-100);
		}
		if ((x >= 201) && (x <= 300))
		{
			textLevel.text = "Nice - Level " + (level-200);
		}
		if ((x >= 301) && (x <= 400))
		{
			textLevel.text = "Toulouse - Level " + (level-300);
		}
		if ((x >= 401) && (x <= 500))
		{	
			textLevel.text = "Lyon - Level " + (level-400);
		}
		if ((x >= 501) && (x <= 600))
		{
			textLevel.text = "Bordeaux - Level " + (level-500);
		}
		if ((x >= 601) && (x <= 700))
		{
			textLevel.text = "Strasbourg - Level " + (level-600);
		}
		if ((x >= 701) && (x <= 800))
		{
			textLevel.text = "Montpellier - Level " + (level-700);
		}
		if ((x >= 801) && (x <= 900))
		{	
			textLevel.text = "Grenoble - Level " + (level-800);
		}
		if ((x >= 901) && (x <= 1000))
		{
			textLevel.text = "Lille - Level " + (level-900);
		}
		if ((x >= 1001) && (x <= 1100))
		{
			textLevel.text = "Avignon - Level " + (level-1000);
		}
		if ((x >= 1101) && (x <= 1200))
		{	
			textLevel.text = "Dijon - Level " + (level-1100);
		}
		if ((x >= 1201) && (x <= 1300))
		{
			textLevel.text = "Orleans - Level " + (level-1200);
		}
		if ((x >= 1301) && (x <= 1400))
		{
			textLevel.text = "Cannes - Level " + (level-1300);
		}
		if ((x >= 1401) && (x <= 1500))
		{
			textLevel.text = "Reims - Level " + (level-1400);
		}
		if ((x >= 1501) && (x <= 1600))
		{
			textLevel.text = "Limoges - Level " + (level-1500);
		}
		if ((x >= 1601) && (x <= 1700))
		{
			textLevel.text = "Tours - Level " + (level-1600);
		}
		if ((x >= 1701) && (x <= 1800))
		{
			textLevel.text = "Calais - Level " + (level-1700);
		}
		if ((x >= 1801) && (x <= 1900))
		{
			textLevel.text = "Metz - Level " + (level-1800);
		}
		if ((x >= 1901) && (x <= 2000))
		{
			textLevel.text = "Antibes - Level " + (level-1900);
		}
		if ((x >= 2001) && (x <= 2100))
		{
			textLevel.text = "Le Mans - Level " + (level-2000);
		}
		if ((x >= 2101) && (x <= 2200))
		{
			textLevel.text = "Bourges - Level " + (level-2100);
		}
		if ((x >= 2201) && (x <= 2300))
		{
			textLevel.text = "Nantes - Level " + (level-2200);
		}
		if ((x >= 2301) && (x <= 2400))
		{
			textLevel.text = "Rouen - Level " + (level-2300);
		}

	}

	/// <summary>
	/// Activates the image at alpha 0, fades it in over 1.5 s, waits 3 s, then fades it out over
	/// 1.5 s.
	/// </summary>
	IEnumerator nextLevelFadeInOut() // Display "Next Level" for 3 seconds then fade away
	{
        canGoNext.gameObject.SetActive(true);
        canGoNext.canvasRenderer.SetAlpha(0.0f);
        canGoNext.CrossFadeAlpha(1.0f, 1.5f, false);
        yield return new WaitForSeconds(3.0f);     
        canGoNext.CrossFadeAlpha(0.0f, 1.5f, false);
        yield return new WaitForSeconds(2.0f);
	}

	/// <summary>
	/// Same sequence as nextLevelFadeInOut, with a 4 s hold.
	/// </summary>
	IEnumerator stageCompleteFadeInOut() // Display "Stage Complete" for 4 seconds then fade away
	{
        stageComplete.gameObject.SetActive(true);
        stageComplete.canvasRenderer.SetAlpha(0.0f);
        stageComplete.CrossFadeAlpha(1.0f, 1.5f, false);
        yield return new WaitForSeconds(4.0f);     
        stageComplete.CrossFadeAlpha(0.0f, 1.5f, false);
        yield return new WaitForSeconds(2.0f);
	}

	/// <summary>
	/// Steps run in this order because the Campaign block at the end needs both levelStars and
	/// ballLevelPositions filled.
	/// </summary>
	void Start()
	{ 
		Cue.cueLineVisible = false;
        canGoNext.gameObject.SetActive(false);
        stageComplete.gameObject.SetActive(false);
		// Children 0 to 3 of BoundaryHolder must be the top, bottom, left and right markers, in
		// that order; only y is read from the first two and only x from the last two.
		cueBoundary = new Boundary(BoundaryHolder.GetChild(0).position.y, BoundaryHolder.GetChild(1).position.y, BoundaryHolder.GetChild(2).position.x, BoundaryHolder.GetChild(3).position.x);
		rb2d = GetComponent<Rigidbody2D>();  
        wbCollider = GetComponent<Collider2D>();
		arLeft = GameObject.Find("arrow-left").gameObject;
		arRight = GameObject.Find("arrow-right").gameObject;
		arLeft.SetActive(false); // arrows are not visible unless needed
		arRight.SetActive(false);

		// Practice shows the stored high score and starts score, stars and the label at zero;
		// level keeps its default of 1.
		if (PlayerPrefs.GetString("Mode") == "Practice")
		{
			canvasObj = GameObject.Find("Canvas").transform.Find("TextHighScore").gameObject;
			canvasObj.GetComponentInChildren<Text>().text = "High Score " + PlayerPrefs.GetInt("HighScore");
			setLevel(0); // Challenge mode
			setScore(0);
			setStars(0);
		}

		// Without a save file, every level starts at 0 stars from the new array.
		String path = Application.persistentDataPath + "/gamedata.bin";
		levelStars = new int[endLevel + 1];
		if (File.Exists(path)) // if player has already played game, load the stars he's earned for each level
		{
			PlayerData data = SaveSystem.LoadPlayer(this);
			Debug.Log ("LOADED STARS from .bin");
			// Copies indices 0 to 2400, so data.stars must hold at least 2401 entries.
			for (int i = 0; i < 2401; i++)
			{
				levelStars[i] = data.stars[i];
				if (i <= 10)
				{
					Debug.Log (i + ": " + levelStars[i]);
				}
			}
		}
	
		// The loop skips the first and last lines of the text, so text line l fills level l; each
		// line holds six semicolon-separated numbers in the order whiteX, whiteY, redX, redY,
		// yellowX, yellowY.
		ballLevelPositions = new BallPosition[endLevel + 1]; // Load coordinates from a file
		// Copy value from file into an array
		var levelData = Resources.Load<TextAsset>("levelballdata").text;
		var lines = levelData.Split('\n');
		for (int l = 1; l < lines.Length-1; l++)
			{
				string[] values = lines[l].Split(';');
				// Lines beyond level 2400 are ignored so the array bound is never exceeded.
				if (l < 2401)
				{
					// Invariant culture makes a decimal point parse the same on every device
					// locale; a field that fails to parse leaves 0.
					float.TryParse(values[0], NumberStyles.Float | NumberStyles.AllowExponent, CultureInfo.InvariantCulture, out ballLevelPositions[l].whiteX); 
					float.TryParse(values[1], NumberStyles.Float | NumberStyles.AllowExponent, CultureInfo.InvariantCulture, out ballLevelPositions[l].whiteY); 
					float.TryParse(values[2], NumberStyles.Float | NumberStyles.AllowExponent, CultureInfo.InvariantCulture, out ballLevelPositions[l].redX); 
					float.TryParse(values[3], NumberStyles.Float | NumberStyles.AllowExponent, CultureInfo.InvariantCulture, out ballLevelPositions[l].redY); 
					float.TryParse(values[4], NumberStyles.Float | NumberStyles.AllowExponent, CultureInfo.InvariantCulture, out ballLevelPositions[l].yellowX); 
					float.TryParse(values[5], NumberStyles.Float | NumberStyles.AllowExponent, CultureInfo.InvariantCulture, out ballLevelPositions[l].yellowY); 
				}
			}

		lastLevel = PlayerPrefs.GetInt("LastLevel"); // how much campaign you've played
		if (PlayerPrefs.GetString("Mode") == "Campaign")
		{
        	Debug.Log("Now in Campaign Mode in Game Scene");
			// PlayLevel indexes ballLevelPositions directly, so it must lie between 1 and
			// endLevel.
			level = PlayerPrefs.GetInt("PlayLevel"); // which campaign level you want to play
			highScore = GameObject.Find("TextHighScore").gameObject; // score is unimportant in campaign
			highScore.SetActive(false);
			Vector3 whitePos = new Vector3(ballLevelPositions[level].whiteX, ballLevelPositions[level].whiteY, 0);
			Debug.Log("Level = " + level);
			Debug.Log("White Position set to " + ballLevelPositions[level].whiteX + ballLevelPositions[level].whiteY);
			rb2d.transform.position = whitePos;
			Vector3 redPos = new Vector3(ballLevelPositions[level].redX, ballLevelPositions[level].redY, 0);
			ballRed.transform.position = redPos;
			Vector3 yellowPos = new Vector3(ballLevelPositions[level].yellowX, ballLevelPositions[level].yellowY, 0);
			ballYellow.transform.position = yellowPos;
			// The left arrow appears above level 1; the right arrow appears below the last
			// unlocked level.
			if (level > 1)
			{
				arLeft.SetActive(true);
			}
			if (level < lastLevel)
			{
				arRight.SetActive(true);
			}
			setLevel(level);
			// Totals are rebuilt before display because score and stars are still 0 at this point.
			calculateScoreStarsTotal();
			setScore(score);
			setStars(stars);
			displayStars();
		}
	}

	/// <summary>
	/// Campaign totals: each level before lastLevel adds 10 points plus 10 per star, except 4
	/// stars, which give 80; stars add their count. For example, levels with 0, 2 and 4 stars give
	/// 10 + 30 + 80 = 120 points and 6 stars. The newest unlocked level, lastLevel itself, is not
	/// counted.
	/// </summary>
	void calculateScoreStarsTotal()
	{
		score = 0;
		stars = 0;
		if (PlayerPrefs.GetString("GameComplete") == "YES")
		{
			// With 2401 the loop's last index is 2400, so every level is included.
			lastLevel = 2401; // That way, you can still check Stars of all the levels after the game ends
		}
		for (int j = 1 ; j < lastLevel; j++)
		{
			if (levelStars[j] == 0) 
			{
				score += 10;
			}
			if (levelStars[j] == 1) 
			{
				score += 20; 
				stars++;
			}
			if (levelStars[j] == 2)
			{
				score += 30;
				stars += 2;
			}
			if (levelStars[j] == 3)
			{
				score += 40;
				stars += 3;
			}
			if (levelStars[j] == 4) 
			{
				score += 80;
				stars += 4;
			}
		}
		if (PlayerPrefs.GetString("GameComplete") == "YES") // go back to the actual last level that should be displayed
		{
			lastLevel = endLevel;
		}
	}

	/// <summary>
	/// Lights the first N of the four star sprites for the current level's saved count N and resets
	/// the rest to their base sprites; a count outside 0 to 4 changes nothing.
	/// </summary>
	void displayStars() // in game scene
	{
		GameObject ystar = GameObject.Find("starytwo");
		GameObject ystar2 = GameObject.Find("starythree");
		GameObject ystar3 = GameObject.Find("staryfour");
		GameObject ystar4 = GameObject.Find("staryfive");	
		if (levelStars[level] == 0)
		{
			ystar.GetComponent<SpriteRenderer>().sprite = sTwo;
			ystar2.GetComponent<SpriteRenderer>().sprite = sThree;
			ystar3.GetComponent<SpriteRenderer>().sprite = sFour;
			ystar4.GetComponent<SpriteRenderer>().sprite = sEight;
		}
		if (levelStars[level] == 1)
		{
			ystar.GetComponent<SpriteRenderer>().sprite = sYellow;
			ystar2.GetComponent<SpriteRenderer>().sprite = sThree;
			ystar3.GetComponent<SpriteRenderer>().sprite = sFour;
			ystar4.GetComponent<SpriteRenderer>().sprite = sEight;
		}
		if (levelStars[level] == 2)
		{
			ystar.GetComponent<SpriteRenderer>().sprite = sYellow;
			ystar2.GetComponent<SpriteRenderer>().sprite = sYellow;
			ystar3.GetComponent<SpriteRenderer>().sprite = sFour;
			ystar4.GetComponent<SpriteRenderer>().sprite = sEight;
		}
		if (levelStars[level] == 3)
		{
			ystar.GetComponent<SpriteRenderer>().sprite = sYellow;
			ystar2.GetComponent<SpriteRenderer>().sprite = sYellow;
			ystar3.GetComponent<SpriteRenderer>().sprite = sYellow;
			ystar4.GetComponent<SpriteRenderer>().sprite = sEight;
		}
		if (levelStars[level] == 4)
		{
			ystar.GetComponent<SpriteRenderer>().sprite = sYellow;
			ystar2.GetComponent<SpriteRenderer>().sprite = sYellow;
			ystar3.GetComponent<SpriteRenderer>().sprite = sYellow;
			ystar4.GetComponent<SpriteRenderer>().sprite = sYellow;
		}
	}

	/// <summary>
	/// Moves only while every ball is at rest, so balls in motion are never relocated. It then
	/// restores the new level's layout, refreshes labels and totals, and greys the two small ball
	/// icons.
	/// </summary>
	public void GoToPreviousLevel() // Emulate UI arrows
	{
		Cue.cueLineVisible = false;
		if (level > 1 && ballsStatic == true)
		{
			level -= 1;
			Vector3 whitePos = new Vector3(ballLevelPositions[level].whiteX, ballLevelPositions[level].whiteY, 0);
			rb2d.transform.position = whitePos;
			Vector3 redPos = new Vector3(ballLevelPositions[level].redX, ballLevelPositions[level].redY, 0);
			ballRed.transform.position = redPos;
			Vector3 yellowPos = new Vector3(ballLevelPositions[level].yellowX, ballLevelPositions[level].yellowY, 0);
			ballYellow.transform.position = yellowPos;
			if (level > 1)
			{
				arLeft.SetActive(true);
			}
			if (level < lastLevel)
			{
				arRight.SetActive(true);
			}
			audioManager.PlayTic();
			setLevel(level);
			calculateScoreStarsTotal();
			setScore(score);
			setStars(stars);
			displayStars();
			GameObject r = GameObject.Find("ballone");
			GameObject y = GameObject.Find("balltwo");
			r.GetComponent<SpriteRenderer>().sprite = greyBall;
			y.GetComponent<SpriteRenderer>().sprite = greyBall;
		}
		// At level 1 the left arrow is hidden; the right arrow was turned on above, because the
		// previous level was higher.
		if (level == 1)
		{
			arLeft.SetActive(false);
		}
	}

	/// <summary>
	/// Mirror of GoToPreviousLevel, capped at lastLevel so locked levels stay unreachable.
	/// </summary>
	public void GoToNextLevel()
	{
		Cue.cueLineVisible = false;
		if (level < lastLevel && ballsStatic == true)
		{
			level += 1;
			Vector3 whitePos = new Vector3(ballLevelPositions[level].whiteX, ballLevelPositions[level].whiteY, 0);
			rb2d.transform.position = whitePos;
			Vector3 redPos = new Vector3(ballLevelPositions[level].redX, ballLevelPositions[level].redY, 0);
			ballRed.transform.position = redPos;
			Vector3 yellowPos = new Vector3(ballLevelPositions[level].yellowX, ballLevelPositions[level].yellowY, 0);
			ballYellow.transform.position = yellowPos;	
			if (level > 1)
			{
				arLeft.SetActive(true);
			}
			if (level < lastLevel)
			{
				arRight.SetActive(true);
			}
			audioManager.PlayTic();
			setLevel(level);
			calculateScoreStarsTotal();
			setScore(score);
			setStars(stars);		
			displayStars();
			GameObject r = GameObject.Find("ballone");
			GameObject y = GameObject.Find("balltwo");
			r.GetComponent<SpriteRenderer>().sprite = greyBall;
			y.GetComponent<SpriteRenderer>().sprite = greyBall;
		}
		// At the last unlocked level the right arrow is hidden.
		if (level == lastLevel)
		{
			arRight.SetActive(false);
		}
	}

	/// <summary>
	/// Zeroes all three velocities; in Campaign it also restores the level layout so the shot can
	/// be retried, while Practice leaves the balls where they stopped.
	/// </summary>
	public void StopAllBalls()
	{
		rb2d.velocity = Vector3.zero;
		redBall.velocity = Vector3.zero;
		yellowBall.velocity = Vector3.zero;
		if (PlayerPrefs.GetString("Mode") == "Campaign") // Put them back on their starting positions
		{
			Vector3 whitePos = new Vector3(ballLevelPositions[level].whiteX, ballLevelPositions[level].whiteY, 0);
			rb2d.transform.position = whitePos;
			Vector3 redPos = new Vector3(ballLevelPositions[level].redX, ballLevelPositions[level].redY, 0);
			ballRed.transform.position = redPos;
			Vector3 yellowPos = new Vector3(ballLevelPositions[level].yellowX, ballLevelPositions[level].yellowY, 0);
			ballYellow.transform.position = yellowPos;
		}
	}

	/// <summary>
	/// The check runs in Update rather than FixedUpdate because GetMouseButtonDown is true only for
	/// the frame of the press.
	/// </summary>
	void Update()
	{
		Vector2 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		if (Input.GetMouseButtonDown(0) && mousePos.x > cueBoundary.Left && mousePos.x < cueBoundary.Right && mousePos.y < cueBoundary.Up && mousePos.y > cueBoundary.Down && PlayerPrefs.GetString("Mode") == "Campaign")
		{
			StopAllBalls();
		}
	}

	/// <summary>
	/// Each physics step records the white ball's velocity and position, fires a pending shot,
	/// updates the resting flags, and scores the shot on the step after all balls come to rest.
	/// </summary>
	void FixedUpdate()
	{
		// Atan2 gives degrees counterclockwise from +x; a ball at rest gives 0.
		angleVel = Mathf.Atan2(rb2d.velocity.y, rb2d.velocity.x) * 180 / Mathf.PI; 
		magVel =  rb2d.velocity.magnitude;
		Vector2 directionVelocity = new Vector2(rb2d.velocity.x, rb2d.velocity.y).normalized;
		cueBallX = rb2d.transform.position.x;
		cueBallY = rb2d.transform.position.y;

		if (shootball == true)
		{
			Debug.Log ("Balls started moving");
			// Tallies are cleared before ShootBall so the new shot starts from zero.
			ClearAchievements();
			ShootBall();
		}

		if (previousState != ballsStatic)
		{
			stateChanged = true;
		}

		previousState = ballsStatic;

		// Speeds under 0.04 units per second count as stopped and are snapped to zero, so slow
		// drift cannot keep a shot from ending.
		float stopValue = 0.04f;
		if (rb2d.velocity.magnitude < stopValue)
		{	
			whiteStatic = true;
			rb2d.velocity = new Vector3(0.0f, 0.0f, 0.0f);
		}
		else
		{
			whiteStatic = false;
		}

		if (redBall.velocity.magnitude < stopValue)
		{
			redStatic = true;
			redBall.velocity = new Vector3(0.0f, 0.0f, 0.0f);
		}
		else
		{
			redStatic = false;
		}

		if (yellowBall.velocity.magnitude < stopValue)
		{
			yellowStatic = true;
			yellowBall.velocity = new Vector3(0.0f, 0.0f, 0.0f);
		}
		else
		{
			yellowStatic = false;
		}

		if (whiteStatic == true && redStatic == true && yellowStatic == true)
		{
			ballsStatic = true;
			if (stateChanged == true)
			{
				Debug.Log ("Balls are stopped");
				int hitsGained = 0;
				int starsWon = 0;
				// The four checks run in order and a later match overwrites an earlier one.
				// Missing either object ball scores 0; hitting both with no cushion first gives
				// 10; 1 to 3 cushions give 10 per cushion plus 10, with that many stars, so 2
				// cushions give 30 points and 2 stars; 4 or more give 80 and 4 stars.
				if ((redBallHits <= 0) || (yellowBallHits <= 0))
				{
					audioManager.PlayFailSound();
					hitsGained = 0;
					starsWon = 0;
				}
				if ((redBallHits > 0) && (yellowBallHits > 0) && (scoreCushionsHit == 0))
				{
					audioManager.PlaySimpleWin();
					hitsGained = 10;
					starsWon = 0;
				}
				if ((redBallHits > 0) && (yellowBallHits > 0) && (cushionHits >= 1) && (scoreCushionsHit <= 3))
				{
					audioManager.PlayBonusWin();
					hitsGained = 10 * (scoreCushionsHit + 1);
					starsWon = scoreCushionsHit;
				}
				if ((redBallHits > 0) && (yellowBallHits > 0) && (cushionHits >= 1) && (scoreCushionsHit >= 4))
				{
					audioManager.PlayExtraBonusWin();
					hitsGained = 80;
					starsWon = 4;
				}
				if  (PlayerPrefs.GetString("Mode") == "Practice")
				{
					score += hitsGained;
					stars += starsWon;
					setScore(score);
					setStars(stars);
				}
				if  (PlayerPrefs.GetString("Mode") == "Campaign")
				{
					// Unlocks the next level only when the shot scored at least 10 on the newest
					// unlocked level, so replaying an older level never unlocks anything. When the
					// new level is the first of a 100-level block, the stage banner also shows.
					if (hitsGained >= 10 && level < endLevel && level == lastLevel) // auto increase "last played level" in PlayerPrefs
					{
						lastLevel += 1;
						PlayerPrefs.SetInt("LastLevel", lastLevel);
						arRight.SetActive(true);
						StartCoroutine(nextLevelFadeInOut());
						if (lastLevel == 101 || lastLevel == 201 || lastLevel == 301 || lastLevel == 401 || lastLevel == 501 || lastLevel == 601 || lastLevel == 701 || lastLevel == 801 || lastLevel == 901 || lastLevel == 1001 || lastLevel == 1101 || lastLevel == 1201 || lastLevel == 1301 || lastLevel == 1401 || lastLevel == 1501 || lastLevel == 1601 || lastLevel == 1701 || lastLevel == 1801 || lastLevel == 1901 || lastLevel == 2001 || lastLevel == 2101 || lastLevel == 2201 || lastLevel == 2301) {
							StartCoroutine(stageCompleteFadeInOut());
						}
					}
					// A winning shot on the final level sets GameComplete, which makes
					// calculateScoreStarsTotal count every level.
					if (hitsGained >= 10 && level == endLevel)
					{
						PlayerPrefs.SetString("GameComplete", "YES");
						StartCoroutine(stageCompleteFadeInOut());
						audioManager.PlayEndOfGame();
					}
					// Only a better count replaces the saved one, so a weaker replay keeps the stars.
					if (starsWon > levelStars[level])
					{
						levelStars[level] = starsWon;
					}

					// Start reads saved stars back through SaveSystem.LoadPlayer.
					SaveSystem.SavePlayer(this); // data is uploaded on file and reloaded at game load

					string[] levelStarsData = new string[2401]; // save stars in a file after you won, if you did !
					for (var i=0; i < 2401; i++)
					{
						levelStarsData[i] = levelStars[i].ToString();
					}
					// Writes one star count per line, for indices 0 to 2400.
					File.WriteAllLines(Application.persistentDataPath + "/lines.dat", levelStarsData);

					// Totals come from levelStars, so the shown score reflects best results per
					// level rather than this shot alone.
					calculateScoreStarsTotal();
					setScore(score);
					setStars(stars);

					// Every Campaign shot ends with the layout restored, so each attempt starts
					// from the same positions.
					Vector3 whitePos = new Vector3(ballLevelPositions[level].whiteX, ballLevelPositions[level].whiteY, 0);
					rb2d.transform.position = whitePos;
					Vector3 redPos = new Vector3(ballLevelPositions[level].redX, ballLevelPositions[level].redY, 0);
					ballRed.transform.position = redPos;
					Vector3 yellowPos = new Vector3(ballLevelPositions[level].yellowX, ballLevelPositions[level].yellowY, 0);
					ballYellow.transform.position = yellowPos;
				}
			}
		// Cleared here so scoring runs once per stop.
		stateChanged = false;
		}
		else
		{
			ballsStatic = false;
			stateChanged = false;
		}
	}

	/// <summary>
	/// Cue.angle is used as radians measured from +y toward +x, since x takes the sine and y the
	/// cosine. For example, theta = π/2 gives xBias 1 and yBias 0, a push along +x. The force is
	/// scaled by force and speed and applied once.
	/// </summary>
	public void ShootBall()
	{
		audioManager.PlayCueHit();
		theta = Cue.angle;

		if (useRandomAngle == true)
		{
			// ±3.1415 covers nearly the full circle.
			theta = UnityEngine.Random.Range(-3.1415f, 3.1415f);
            useRandomAngle = false;
		}
		
		xBias = Mathf.Sin(theta);
		yBias = Mathf.Cos(theta);

		float yForce;
		float xForce;
		xForce = force * xBias;
		yForce = force * yBias;
		Vector2 boost = new Vector2(xForce, yForce);
		rb2d.AddForce(boost * speed);
		
		shootball = false;
	}

	/// <summary>
	/// Counts contacts by the other object's name: frenchtable is the cushion, and ballred and
	/// ballyellow are the object balls. A cushion adds to cushionHits only before the carambola.
	/// The first contact of a shot and the first cushion contact get a spin kick, and the icons and
	/// stars are then updated.
	/// </summary>
	void OnCollisionEnter2D(Collision2D col)
	{	
		if (col.gameObject.name == "frenchtable")
		{
			Debug.Log ("Hit the wall");
			wallHits++;
			if (carambola == false)
			{
				cushionHits++;
			}
		}
		whiteBallHits++;
		Debug.Log ("Velocity angle on collision" + angleVel); // angle of the ball's velocity
		// The spin values are saved here and restored after the kick, so the adjustment below
		// affects only this contact.
		float saveAngle = spinAngle;
		float saveSpin = spinLevel;

        if (whiteBallHits == 1 || (col.gameObject.name == "frenchtable" && wallHits <= 1)) // If white ball hits the wall, adapt spin so that it goes in the desired direction                 
        { 
			Debug.Log ("SPIN APPLIED NOW");
			if (col.gameObject.name != "frenchtable" && spinLevel != 0f)  // do not risk that spin-based angle becomes opposite of what it should be based on mouse swipe
			{
				// For example, spinAngle 60 gives cos 0.5, so the kick becomes 0° with strength
				// 0.5; spinAngle 120 gives -0.5, so the kick becomes 180° with strength 0.5.
				spinLevel = Mathf.Cos(spinAngle * Mathf.PI / 180);
				if (spinLevel >= 0f) // if it's a + cosine, spin remains as it was withing [0°, 180°[, so between East and West of the ball
				{
					spinAngle = 0f; // force spin to appear only on top of the ball. it's a way to allow bias on the x axis but not on the y axis
				}
				if (spinLevel <= 0f) // if cosine is -, spin temporarily falls into [180°, 360°[, so going to negatibe radians
				{
					spinAngle = 180f;
					spinLevel = -spinLevel; // we need the actual positive value of spin, so cos becomes positive here.
				}
			}

        	// angleVel counts from +x counterclockwise, while the sine/cosine pair counts from +y
        	// toward +x, so 90 - angleVel gives the travel direction. Adding 0 pushes along the
        	// pre-impact travel direction and adding 180 pushes against it.
        	float angle = 90 - angleVel + spinAngle;
			xBias = Mathf.Sin(angle * Mathf.PI / 180);
			yBias = Mathf.Cos(angle * Mathf.PI / 180);
			float yForce;
			float xForce;
			xForce = force * xBias;
			yForce = force * yBias;
			Vector2 boost = new Vector2(xForce, yForce);
			// The kick scales with spin strength, pre-impact speed over 28, and a quarter of
			// speed; for example, magVel 14 with spinLevel 0.5 gives force * speed / 16.
			rb2d.AddForce(boost * spinLevel * (magVel/28) * speed/4); // *spinLevel for gradual deviation from perpendicular hit
		}
		spinAngle = saveAngle;
		spinLevel = saveSpin;

		if (col.gameObject.name == "ballyellow")
		{
			Debug.Log ("Yellow Ball hit");
			yellowBallHits++;
		}

		if (col.gameObject.name == "ballred")
		{
			Debug.Log ("Red Ball hit");
			redBallHits++;
		}

		if (col.gameObject.name != "frenchtable")
		{
			audioManager.PlayBallsHit();
		}

		GameObject r = GameObject.Find("ballone"); // make the small representation switch to graphics of Red and Yellow balls
		GameObject y = GameObject.Find("balltwo");

		GameObject ystar = GameObject.Find("starytwo"); // Bonus Stars
		GameObject ystar2 = GameObject.Find("starythree");
		GameObject ystar3 = GameObject.Find("staryfour");
		GameObject ystar4 = GameObject.Find("staryfive");

		// Each object-ball icon switches to its coloured sprite once that ball has been hit this
		// shot.
		if (redBallHits > 0)
		{
			r.GetComponent<SpriteRenderer>().sprite = rBall;
		}
		if (yellowBallHits > 0)
		{
			y.GetComponent<SpriteRenderer>().sprite = yBall;
		}
		if (redBallHits > 0 && yellowBallHits > 0)
		{
			// Once set, carambola stays true until ClearAchievements.
			carambola = true;
		}
		// Stars show the cushion count at the carambola; later contacts refresh scoreCushionsHit,
		// but cushionHits no longer grows.
		if (carambola == true)
		{
			if (cushionHits == 1)
			{
				ystar.GetComponent<SpriteRenderer>().sprite = sYellow;
			}
			if (cushionHits == 2)
			{
				ystar.GetComponent<SpriteRenderer>().sprite = sYellow;
				ystar2.GetComponent<SpriteRenderer>().sprite = sYellow;
			}
			if (cushionHits == 3)
			{
				ystar.GetComponent<SpriteRenderer>().sprite = sYellow;
				ystar2.GetComponent<SpriteRenderer>().sprite = sYellow;
				ystar3.GetComponent<SpriteRenderer>().sprite = sYellow;
			}
			if (cushionHits >= 4)
			{
				ystar.GetComponent<SpriteRenderer>().sprite = sYellow;
				ystar2.GetComponent<SpriteRenderer>().sprite = sYellow;
				ystar3.GetComponent<SpriteRenderer>().sprite = sYellow;
				ystar4.GetComponent<SpriteRenderer>().sprite = sYellow;
			}
			scoreCushionsHit = cushionHits;
		}
    }

	/// <summary>
	/// Restores grey icons and base star sprites and zeroes every per-shot tally; FixedUpdate calls
	/// it just before each shot.
	/// </summary>
	void ClearAchievements() // For next hit, hit achievements are removed
	{
		GameObject r = GameObject.Find("ballone");
		GameObject y = GameObject.Find("balltwo");
		GameObject ystar = GameObject.Find("starytwo"); // Bonus Stars
		GameObject ystar2 = GameObject.Find("starythree");
		GameObject ystar3 = GameObject.Find("staryfour");
		GameObject ystar4 = GameObject.Find("staryfive");
		r.GetComponent<SpriteRenderer>().sprite = greyBall;
		y.GetComponent<SpriteRenderer>().sprite = greyBall;
		ystar.GetComponent<SpriteRenderer>().sprite = sTwo; 
		ystar2.GetComponent<SpriteRenderer>().sprite = sThree;
		ystar3.GetComponent<SpriteRenderer>().sprite = sFour;
		ystar4.GetComponent<SpriteRenderer>().sprite = sEight;
		redBallHits = 0;
		yellowBallHits = 0;
		cushionHits = 0;
		wallHits = 0;
		scoreCushionsHit = 0;
		carambola = false;
		whiteBallHits = 0;
	}
};
