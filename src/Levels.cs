/*
 * Builds the campaign stage-select screen from saved progress. Start reads 2401 per-level values
 * from lines.dat in the persistent data folder and reads the furthest level reached from the
 * LastLevel preference. It then updates 24 stage sprites and 24 score labels, one of each per
 * block of 100 levels. A stage sprite switches to the unlocked sprite once LastLevel reaches its
 * block, and each reached block's label shows a score summed from the stored values of its levels
 * below LastLevel. All the work runs once in Start, and Update is empty, so the screen does not
 * refresh while it is open.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.IO;

/// <summary>
/// Needs a Canvas with children Text01 to Text24, and objects named stage1 to stage24 that each
/// carry a SpriteRenderer.
/// </summary>
public class Levels : MonoBehaviour
{
	/// <summary>
	/// Assigned to every stage that LastLevel has reached; stages not reached keep the sprite the
	/// scene gives them.
	/// </summary>
	public Sprite unlocked;

	/// <summary>
	/// Start overwrites this field with each label object in turn, so any inspector value is
	/// replaced, and after Start it holds Text24.
	/// </summary>
	public GameObject canvasObj;

	/// <summary>
	/// One value per level, indexed by level number 1 to 2400. Slot 0 is filled from the file's
	/// first line but is never summed. Values 0 to 4 map to score points, and any other value
	/// contributes nothing.
	/// </summary>
	int[] levelStars;

	void Start()
	{
		// A fresh array starts with every slot at 0, which is also what stays in place when the
		// file is missing.
		levelStars = new int[2401];

		// Without the file every level reads as 0, so each counted level still earns 10 points.
		if(File.Exists(Application.persistentDataPath + "/lines.dat"))
		{
			StreamReader reader = new StreamReader(Application.persistentDataPath + "/lines.dat");

			// One integer per line, with line k going into slot k. If the file has fewer than 2401
			// lines, ReadLine returns null, TryParse fails and the slot is set to 0.
			for(int i = 0; i < 2401; i++)
			{
				// TryParse writes 0 for any line it cannot parse, so a bad line scores like a
				// value of 0 instead of throwing.
				int.TryParse(reader.ReadLine(), out levelStars[i]);
				// Writes every index and value to the console, which is 2401 entries each time the
				// scene loads.
				Debug.Log(i.ToString() + ", " + levelStars[i].ToString());
			}

			reader.Close();
		}

		// GetInt returns 0 when the key was never saved. Then only stage1 shows as unlocked and no
		// label is changed.
		int level = PlayerPrefs.GetInt("LastLevel");

		// Each label is fetched by name under Canvas. The chained calls have no null checks, so
		// all 24 children must exist or Start throws here. GetComponentInChildren also finds a
		// Text placed on the child itself.
		canvasObj = GameObject.Find("Canvas").transform.Find("Text01").gameObject;
		Text outText1 = canvasObj.GetComponentInChildren<Text>();
		canvasObj = GameObject.Find("Canvas").transform.Find("Text02").gameObject;
		Text outText2 = canvasObj.GetComponentInChildren<Text>();
		canvasObj = GameObject.Find("Canvas").transform.Find("Text03").gameObject;
		Text outText3 = canvasObj.GetComponentInChildren<Text>();
		canvasObj = GameObject.Find("Canvas").transform.Find("Text04").gameObject;
		Text outText4 = canvasObj.GetComponentInChildren<Text>();
		canvasObj = GameObject.Find("Canvas").transform.Find("Text05").gameObject;
		Text outText5 = canvasObj.GetComponentInChildren<Text>();
		canvasObj = GameObject.Find("Canvas").transform.Find("Text06").gameObject;
		Text outText6 = canvasObj.GetComponentInChildren<Text>();
		canvasObj = GameObject.Find("Canvas").transform.Find("Text07").gameObject;
		Text outText7 = canvasObj.GetComponentInChildren<Text>();
		canvasObj = GameObject.Find("Canvas").transform.Find("Text08").gameObject;
		Text outText8 = canvasObj.GetComponentInChildren<Text>();
		canvasObj = GameObject.Find("Canvas").transform.Find("Text09").gameObject;
		Text outText9 = canvasObj.GetComponentInChildren<Text>();
		canvasObj = GameObject.Find("Canvas").transform.Find("Text10").gameObject;
		Text outText10 = canvasObj.GetComponentInChildren<Text>();
		canvasObj = GameObject.Find("Canvas").transform.Find("Text11").gameObject;
		Text outText11 = canvasObj.GetComponentInChildren<Text>();
		canvasObj = GameObject.Find("Canvas").transform.Find("Text12").gameObject;
		Text outText12 = canvasObj.GetComponentInChildren<Text>();
		canvasObj = GameObject.Find("Canvas").transform.Find("Text13").gameObject;
		Text outText13 = canvasObj.GetComponentInChildren<Text>();
		canvasObj = GameObject.Find("Canvas").transform.Find("Text14").gameObject;
		Text outText14 = canvasObj.GetComponentInChildren<Text>();
		canvasObj = GameObject.Find("Canvas").transform.Find("Text15").gameObject;
		Text outText15= canvasObj.GetComponentInChildren<Text>();
		canvasObj = GameObject.Find("Canvas").transform.Find("Text16").gameObject;
		Text outText16 = canvasObj.GetComponentInChildren<Text>();
		canvasObj = GameObject.Find("Canvas").transform.Find("Text17").gameObject;
		Text outText17 = canvasObj.GetComponentInChildren<Text>();
		canvasObj = GameObject.Find("Canvas").transform.Find("Text18").gameObject;
		Text outText18 = canvasObj.GetComponentInChildren<Text>();
		canvasObj = GameObject.Find("Canvas").transform.Find("Text19").gameObject;
		Text outText19 = canvasObj.GetComponentInChildren<Text>();
		canvasObj = GameObject.Find("Canvas").transform.Find("Text20").gameObject;
		Text outText20 = canvasObj.GetComponentInChildren<Text>();
		canvasObj = GameObject.Find("Canvas").transform.Find("Text21").gameObject;
		Text outText21 = canvasObj.GetComponentInChildren<Text>();
		canvasObj = GameObject.Find("Canvas").transform.Find("Text22").gameObject;
		Text outText22 = canvasObj.GetComponentInChildren<Text>();
		canvasObj = GameObject.Find("Canvas").transform.Find("Text23").gameObject;
		Text outText23 = canvasObj.GetComponentInChildren<Text>();
		canvasObj = GameObject.Find("Canvas").transform.Find("Text24").gameObject;
		Text outText24 = canvasObj.GetComponentInChildren<Text>();

		// The first stage always shows as unlocked, whatever LastLevel is.
		GameObject.Find("stage1").GetComponent<SpriteRenderer>().sprite = unlocked;

		// GameObject.Find returns only active objects, so each stage object must be active when
		// Start runs.
		GameObject stage2 = GameObject.Find("stage2");
		GameObject stage3 = GameObject.Find("stage3");
		GameObject stage4 = GameObject.Find("stage4");
		GameObject stage5 = GameObject.Find("stage5");
		GameObject stage6 = GameObject.Find("stage6");
		GameObject stage7 = GameObject.Find("stage7");
		GameObject stage8 = GameObject.Find("stage8");
		GameObject stage9 = GameObject.Find("stage9");
		GameObject stage10 = GameObject.Find("stage10");
		GameObject stage11 = GameObject.Find("stage11");
		GameObject stage12 = GameObject.Find("stage12");
		GameObject stage13 = GameObject.Find("stage13");
		GameObject stage14 = GameObject.Find("stage14");
		GameObject stage15 = GameObject.Find("stage15");
		GameObject stage16 = GameObject.Find("stage16");
		GameObject stage17 = GameObject.Find("stage17");
		GameObject stage18 = GameObject.Find("stage18");
		GameObject stage19 = GameObject.Find("stage19");
		GameObject stage20 = GameObject.Find("stage20");
		GameObject stage21 = GameObject.Find("stage21");
		GameObject stage22 = GameObject.Find("stage22");
		GameObject stage23 = GameObject.Find("stage23");
		GameObject stage24 = GameObject.Find("stage24");

		// Stage n unlocks when LastLevel exceeds (n - 1) * 100, which means the player has reached
		// the first level of that block. For example, LastLevel 101 unlocks stage2 but 100 does
		// not. The checks are independent, so every lower stage unlocks as well.
		if(level > 100)
		{
			stage2.GetComponent<SpriteRenderer>().sprite = unlocked;
		}

		if(level > 200)
		{
			stage3.GetComponent<SpriteRenderer>().sprite = unlocked;
		}

		if(level > 300)
		{
			stage4.GetComponent<SpriteRenderer>().sprite = unlocked;
		}

		if(level > 400)
		{
			stage5.GetComponent<SpriteRenderer>().sprite = unlocked;
		}

		if(level > 500)
		{
			stage6.GetComponent<SpriteRenderer>().sprite = unlocked;
		}

		if(level > 600)
		{
			stage7.GetComponent<SpriteRenderer>().sprite = unlocked;
		}

		if(level > 700)
		{
			stage8.GetComponent<SpriteRenderer>().sprite = unlocked;
		}

		if(level > 800)
		{
			stage9.GetComponent<SpriteRenderer>().sprite = unlocked;
		}

		if(level > 900)
		{
			stage10.GetComponent<SpriteRenderer>().sprite = unlocked;
		}

		if(level > 1000)
		{
			stage11.GetComponent<SpriteRenderer>().sprite = unlocked;
		}

		if(level > 1100)
		{
			stage12.GetComponent<SpriteRenderer>().sprite = unlocked;
		}

		if(level > 1200)
		{
			stage13.GetComponent<SpriteRenderer>().sprite = unlocked;
		}

		if(level > 1300)
		{
			stage14.GetComponent<SpriteRenderer>().sprite = unlocked;
		}

		if(level > 1400)
		{
			stage15.GetComponent<SpriteRenderer>().sprite = unlocked;
		}

		if(level > 1500)
		{
			stage16.GetComponent<SpriteRenderer>().sprite = unlocked;
		}

		if(level > 1600)
		{
			stage17.GetComponent<SpriteRenderer>().sprite = unlocked;
		}

		if(level > 1700)
		{
			stage18.GetComponent<SpriteRenderer>().sprite = unlocked;
		}

		if(level > 1800)
		{
			stage19.GetComponent<SpriteRenderer>().sprite = unlocked;
		}

		if(level > 1900)
		{
			stage20.GetComponent<SpriteRenderer>().sprite = unlocked;
		}

		if(level > 2000)
		{
			stage21.GetComponent<SpriteRenderer>().sprite = unlocked;
		}

		if(level > 2100)
		{
			stage22.GetComponent<SpriteRenderer>().sprite = unlocked;
		}

		if(level > 2200)
		{
			stage23.GetComponent<SpriteRenderer>().sprite = unlocked;
		}

		if(level > 2300)
		{
			stage24.GetComponent<SpriteRenderer>().sprite = unlocked;
		}

		// Score for levels 1 to 100, shown only once this block is reached. The level at LastLevel
		// itself is left out: while it lies inside the block the sum stops at LastLevel - 1, and
		// otherwise it covers the whole block.
		if(level > 0)
		{
			int total = 0;
			int endLevel;

			// LastLevel 37 sums levels 1 to 36. LastLevel 1 gives endLevel 0, so the loop never
			// runs and the label reads "Score 0". LastLevel 150 sums all of 1 to 100 here, and the
			// next block sums 101 to 149.
			if(level <= 100)
			{
				endLevel = level - 1;
			}
			else
			{
				endLevel = 100;
			}

			// Starts at 1, so slot 0 from the file never counts.
			for(int i = 1; i <= endLevel; i++)
			{
				// Points per value are 0 gives 10, 1 gives 20, 2 gives 30, 3 gives 40 and 4 gives
				// 80. The values are exclusive, so at most one branch adds. Three levels with
				// values 4, 2 and 0 give 80 + 30 + 10 = 120.
				if(levelStars[i] == 0)
				{
					total = total + 10;
				}

				if(levelStars[i] == 1)
				{
					total = total + 20;
				}

				if(levelStars[i] == 2)
				{
					total = total + 30;
				}

				if(levelStars[i] == 3)
				{
					total = total + 40;
				}

				if(levelStars[i] == 4)
				{
					total = total + 80;
				}
			}

			// Labels of blocks not yet reached are never assigned and keep their scene text.
			outText1.text = "Score " + total.ToString();
		}

		// Levels 101 to 200 on Text02, shown once LastLevel passes 100. Each later block repeats
		// the same rule with its bounds and label shifted by 100 and by one.
		if(level > 100)
		{
			int total = 0;
			int endLevel;

			// LastLevel 200 stops at 199. LastLevel 201 covers the full block and starts Text03 at
			// "Score 0" with an empty loop.
			if(level <= 200)
			{
				endLevel = level - 1;
			}
			else
			{
				endLevel = 200;
			}

			// Starts one past the previous block's cap, so no level is counted in two labels.
			for(int i = 101; i <= endLevel; i++)
			{
				if(levelStars[i] == 0)
				{
					total = total + 10;
				}

				if(levelStars[i] == 1)
				{
					total = total + 20;
				}

				if(levelStars[i] == 2)
				{
					total = total + 30;
				}

				if(levelStars[i] == 3)
				{
					total = total + 40;
				}

				if(levelStars[i] == 4)
				{
					total = total + 80;
				}
			}

			outText2.text = "Score " + total.ToString();
		}

		// Levels 201 to 300 on Text03.
		if(level > 200)
		{
			int total = 0;
			int endLevel;

			if(level <= 300)
			{
				endLevel = level - 1;
			}
			else
			{
				endLevel = 300;
			}

			for(int i = 201; i <= endLevel; i++)
			{
				if(levelStars[i] == 0)
				{
					total = total + 10;
				}

				if(levelStars[i] == 1)
				{
					total = total + 20;
				}

				if(levelStars[i] == 2)
				{
					total = total + 30;
				}

				if(levelStars[i] == 3)
				{
					total = total + 40;
				}

				if(levelStars[i] == 4)
				{
					total = total + 80;
				}
			}

			outText3.text = "Score " + total.ToString();
		}

		// Levels 301 to 400 on Text04.
		if(level > 300)
		{
			int total = 0;
			int endLevel;

			if(level <= 400)
			{
				endLevel = level - 1;
			}
			else
			{
				endLevel = 400;
			}

			for(int i = 301; i <= endLevel; i++)
			{
				if(levelStars[i] == 0)
				{
					total = total + 10;
				}

				if(levelStars[i] == 1)
				{
					total = total + 20;
				}

				if(levelStars[i] == 2)
				{
					total = total + 30;
				}

				if(levelStars[i] == 3)
				{
					total = total + 40;
				}

				if(levelStars[i] == 4)
				{
					total = total + 80;
				}
			}

			outText4.text = "Score " + total.ToString();
		}

		// Levels 401 to 500 on Text05.
		if(level > 400)
		{
			int total = 0;
			int endLevel;

			if(level <= 500)
			{
				endLevel = level - 1;
			}
			else
			{
				endLevel = 500;
			}

			for(int i = 401; i <= endLevel; i++)
			{
				if(levelStars[i] == 0)
				{
					total = total + 10;
				}

				if(levelStars[i] == 1)
				{
					total = total + 20;
				}

				if(levelStars[i] == 2)
				{
					total = total + 30;
				}

				if(levelStars[i] == 3)
				{
					total = total + 40;
				}

				if(levelStars[i] == 4)
				{
					total = total + 80;
				}
			}

			outText5.text = "Score " + total.ToString();
		}

		// Levels 501 to 600 on Text06.
		if(level > 500)
		{
			int total = 0;
			int endLevel;

			if(level <= 600)
			{
				endLevel = level - 1;
			}
			else
			{
				endLevel = 600;
			}

			for(int i = 501; i <= endLevel; i++)
			{
				if(levelStars[i] == 0)
				{
					total = total + 10;
				}

				if(levelStars[i] == 1)
				{
					total = total + 20;
				}

				if(levelStars[i] == 2)
				{
					total = total + 30;
				}

				if(levelStars[i] == 3)
				{
					total = total + 40;
				}

				if(levelStars[i] == 4)
				{
					total = total + 80;
				}
			}

			outText6.text = "Score " + total.ToString();
		}

		// Levels 601 to 700 on Text07.
		if(level > 600)
		{
			int total = 0;
			int endLevel;

			if(level <= 700)
			{
				endLevel = level - 1;
			}
			else
			{
				endLevel = 700;
			}

			for(int i = 601; i <= endLevel; i++)
			{
				if(levelStars[i] == 0)
				{
					total = total + 10;
				}

				if(levelStars[i] == 1)
				{
					total = total + 20;
				}

				if(levelStars[i] == 2)
				{
					total = total + 30;
				}

				if(levelStars[i] == 3)
				{
					total = total + 40;
				}

				if(levelStars[i] == 4)
				{
					total = total + 80;
				}
			}

			outText7.text = "Score " + total.ToString();
		}

		// Levels 701 to 800 on Text08.
		if(level > 700)
		{
			int total = 0;
			int endLevel;

			if(level <= 800)
			{
				endLevel = level - 1;
			}
			else
			{
				endLevel = 800;
			}

			for(int i = 701; i <= endLevel; i++)
			{
				if(levelStars[i] == 0)
				{
					total = total + 10;
				}

				if(levelStars[i] == 1)
				{
					total = total + 20;
				}

				if(levelStars[i] == 2)
				{
					total = total + 30;
				}

				if(levelStars[i] == 3)
				{
					total = total + 40;
				}

				if(levelStars[i] == 4)
				{
					total = total + 80;
				}
			}

			outText8.text = "Score " + total.ToString();
		}

		// Levels 801 to 900 on Text09.
		if(level > 800)
		{
			int total = 0;
			int endLevel;

			if(level <= 900)
			{
				endLevel = level - 1;
			}
			else
			{
				endLevel = 900;
			}

			for(int i = 801; i <= endLevel; i++)
			{
				if(levelStars[i] == 0)
				{
					total = total + 10;
				}

				if(levelStars[i] == 1)
				{
					total = total + 20;
				}

				if(levelStars[i] == 2)
				{
					total = total + 30;
				}

				if(levelStars[i] == 3)
				{
					total = total + 40;
				}

				if(levelStars[i] == 4)
				{
					total = total + 80;
				}
			}

			outText9.text = "Score " + total.ToString();
		}

		// Levels 901 to 1000 on Text10.
		if(level > 900)
		{
			int total = 0;
			int endLevel;

			if(level <= 1000)
			{
				endLevel = level - 1;
			}
			else
			{
				endLevel = 1000;
			}

			for(int i = 901; i <= endLevel; i++)
			{
				if(levelStars[i] == 0)
				{
					total = total + 10;
				}

				if(levelStars[i] == 1)
				{
					total = total + 20;
				}

				if(levelStars[i] == 2)
				{
					total = total + 30;
				}

				if(levelStars[i] == 3)
				{
					total = total + 40;
				}

				if(levelStars[i] == 4)
				{
					total = total + 80;
				}
			}

			outText10.text = "Score " + total.ToString();
		}

		// Levels 1001 to 1100 on Text11.
		if(level > 1000)
		{
			int total = 0;
			int endLevel;

			if(level <= 1100)
			{
				endLevel = level - 1;
			}
			else
			{
				endLevel = 1100;
			}

			for(int i = 1001; i <= endLevel; i++)
			{
				if(levelStars[i] == 0)
				{
					total = total + 10;
				}

				if(levelStars[i] == 1)
				{
					total = total + 20;
				}

				if(levelStars[i] == 2)
				{
					total = total + 30;
				}

				if(levelStars[i] == 3)
				{
					total = total + 40;
				}

				if(levelStars[i] == 4)
				{
					total = total + 80;
				}
			}

			outText11.text = "Score " + total.ToString();
		}

		// Levels 1101 to 1200 on Text12.
		if(level > 1100)
		{
			int total = 0;
			int endLevel;

			if(level <= 1200)
			{
				endLevel = level - 1;
			}
			else
			{
				endLevel = 1200;
			}

			for(int i = 1101; i <= endLevel; i++)
			{
				if(levelStars[i] == 0)
				{
					total = total + 10;
				}

				if(levelStars[i] == 1)
				{
					total = total + 20;
				}

				if(levelStars[i] == 2)
				{
					total = total + 30;
				}

				if(levelStars[i] == 3)
				{
					total = total + 40;
				}

				if(levelStars[i] == 4)
				{
					total = total + 80;
				}
			}

			outText12.text = "Score " + total.ToString();
		}

		// Levels 1201 to 1300 on Text13.
		if(level > 1200)
		{
			int total = 0;
			int endLevel;

			if(level <= 1300)
			{
				endLevel = level - 1;
			}
			else
			{
				endLevel = 1300;
			}

			for(int i = 1201; i <= endLevel; i++)
			{
				if(levelStars[i] == 0)
				{
					total = total + 10;
				}

				if(levelStars[i] == 1)
				{
					total = total + 20;
				}

				if(levelStars[i] == 2)
				{
					total = total + 30;
				}

				if(levelStars[i] == 3)
				{
					total = total + 40;
				}

				if(levelStars[i] == 4)
				{
					total = total + 80;
				}
			}

			outText13.text = "Score " + total.ToString();
		}

		// Levels 1301 to 1400 on Text14.
		if(level > 1300)
		{
			int total = 0;
			int endLevel;

			if(level <= 1400)
			{
				endLevel = level - 1;
			}
			else
			{
				endLevel = 1400;
			}

			for(int i = 1301; i <= endLevel; i++)
			{
				if(levelStars[i] == 0)
				{
					total = total + 10;
				}

				if(levelStars[i] == 1)
				{
					total = total + 20;
				}

				if(levelStars[i] == 2)
				{
					total = total + 30;
				}

				if(levelStars[i] == 3)
				{
					total = total + 40;
				}

				if(levelStars[i] == 4)
				{
					total = total + 80;
				}
			}

			outText14.text = "Score " + total.ToString();
		}

		// Levels 1401 to 1500 on Text15.
		if(level > 1400)
		{
			int total = 0;
			int endLevel;

			if(level <= 1500)
			{
				endLevel = level - 1;
			}
			else
			{
				endLevel = 1500;
			}

			for(int i = 1401; i <= endLevel; i++)
			{
				if(levelStars[i] == 0)
				{
					total = total + 10;
				}

				if(levelStars[i] == 1)
				{
					total = total + 20;
				}

				if(levelStars[i] == 2)
				{
					total = total + 30;
				}

				if(levelStars[i] == 3)
				{
					total = total + 40;
				}

				if(levelStars[i] == 4)
				{
					total = total + 80;
				}
			}

			outText15.text = "Score " + total.ToString();
		}

		// Levels 1501 to 1600 on Text16.
		if(level > 1500)
		{
			int total = 0;
			int endLevel;

			if(level <= 1600)
			{
				endLevel = level - 1;
			}
			else
			{
				endLevel = 1600;
			}

			for(int i = 1501; i <= endLevel; i++)
			{
				if(levelStars[i] == 0)
				{
					total = total + 10;
				}

				if(levelStars[i] == 1)
				{
					total = total + 20;
				}

				if(levelStars[i] == 2)
				{
					total = total + 30;
				}

				if(levelStars[i] == 3)
				{
					total = total + 40;
				}

				if(levelStars[i] == 4)
				{
					total = total + 80;
				}
			}

			outText16.text = "Score " + total.ToString();
		}

		// Levels 1601 to 1700 on Text17.
		if(level > 1600)
		{
			int total = 0;
			int endLevel;

			if(level <= 1700)
			{
				endLevel = level - 1;
			}
			else
			{
				endLevel = 1700;
			}

			for(int i = 1601; i <= endLevel; i++)
			{
				if(levelStars[i] == 0)
				{
					total = total + 10;
				}

				if(levelStars[i] == 1)
				{
					total = total + 20;
				}

				if(levelStars[i] == 2)
				{
					total = total + 30;
				}

				if(levelStars[i] == 3)
				{
					total = total + 40;
				}

				if(levelStars[i] == 4)
				{
					total = total + 80;
				}
			}

			outText17.text = "Score " + total.ToString();
		}

		// Levels 1701 to 1800 on Text18.
		if(level > 1700)
		{
			int total = 0;
			int endLevel;

			if(level <= 1800)
			{
				endLevel = level - 1;
			}
			else
			{
				endLevel = 1800;
			}

			for(int i = 1701; i <= endLevel; i++)
			{
				if(levelStars[i] == 0)
				{
					total = total + 10;
				}

				if(levelStars[i] == 1)
				{
					total = total + 20;
				}

				if(levelStars[i] == 2)
				{
					total = total + 30;
				}

				if(levelStars[i] == 3)
				{
					total = total + 40;
				}

				if(levelStars[i] == 4)
				{
					total = total + 80;
				}
			}

			outText18.text = "Score " + total.ToString();
		}

		// Levels 1801 to 1900 on Text19.
		if(level > 1800)
		{
			int total = 0;
			int endLevel;

			if(level <= 1900)
			{
				endLevel = level - 1;
			}
			else
			{
				endLevel = 1900;
			}

			for(int i = 1801; i <= endLevel; i++)
			{
				if(levelStars[i] == 0)
				{
					total = total + 10;
				}

				if(levelStars[i] == 1)
				{
					total = total + 20;
				}

				if(levelStars[i] == 2)
				{
					total = total + 30;
				}

				if(levelStars[i] == 3)
				{
					total = total + 40;
				}

				if(levelStars[i] == 4)
				{
					total = total + 80;
				}
			}

			outText19.text = "Score " + total.ToString();
		}

		// Levels 1901 to 2000 on Text20.
		if(level > 1900)
		{
			int total = 0;
			int endLevel;

			if(level <= 2000)
			{
				endLevel = level - 1;
			}
			else
			{
				endLevel = 2000;
			}

			for(int i = 1901; i <= endLevel; i++)
			{
				if(levelStars[i] == 0)
				{
					total = total + 10;
				}

				if(levelStars[i] == 1)
				{
					total = total + 20;
				}

				if(levelStars[i] == 2)
				{
					total = total + 30;
				}

				if(levelStars[i] == 3)
				{
					total = total + 40;
				}

				if(levelStars[i] == 4)
				{
					total = total + 80;
				}
			}

			outText20.text = "Score " + total.ToString();
		}

		// Levels 2001 to 2100 on Text21.
		if(level > 2000)
		{
			int total = 0;
			int endLevel;

			if(level <= 2100)
			{
				endLevel = level - 1;
			}
			else
			{
				endLevel = 2100;
			}

			for(int i = 2001; i <= endLevel; i++)
			{
				if(levelStars[i] == 0)
				{
					total = total + 10;
				}

				if(levelStars[i] == 1)
				{
					total = total + 20;
				}

				if(levelStars[i] == 2)
				{
					total = total + 30;
				}

				if(levelStars[i] == 3)
				{
					total = total + 40;
				}

				if(levelStars[i] == 4)
				{
					total = total + 80;
				}
			}

			outText21.text = "Score " + total.ToString();
		}

		// Levels 2101 to 2200 on Text22.
		if(level > 2100)
		{
			int total = 0;
			int endLevel;

			if(level <= 2200)
			{
				endLevel = level - 1;
			}
			else
			{
				endLevel = 2200;
			}

			for(int i = 2101; i <= endLevel; i++)
			{
				if(levelStars[i] == 0)
				{
					total = total + 10;
				}

				if(levelStars[i] == 1)
				{
					total = total + 20;
				}

				if(levelStars[i] == 2)
				{
					total = total + 30;
				}

				if(levelStars[i] == 3)
				{
					total = total + 40;
				}

				if(levelStars[i] == 4)
				{
					total = total + 80;
				}
			}

			outText22.text = "Score " + total.ToString();
		}

		// Levels 2201 to 2300 on Text23.
		if(level > 2200)
		{
			int total = 0;
			int endLevel;

			if(level <= 2300)
			{
				endLevel = level - 1;
			}
			else
			{
				endLevel = 2300;
			}

			for(int i = 2201; i <= endLevel; i++)
			{
				if(levelStars[i] == 0)
				{
					total = total + 10;
				}

				if(levelStars[i] == 1)
				{
					total = total + 20;
				}

				if(levelStars[i] == 2)
				{
					total = total + 30;
				}

				if(levelStars[i] == 3)
				{
					total = total + 40;
				}

				if(levelStars[i] == 4)
				{
					total = total + 80;
				}
			}

			outText23.text = "Score " + total.ToString();
		}

		// Levels 2301 to 2400 on Text24, the last block. Its cap of 2400 is the top index of
		// levelStars, so no block reads past the array.
		if(level > 2300)
		{
			int total = 0;
			int endLevel;

			// Any LastLevel above 2400 falls to the else branch and counts the whole block.
			if(level <= 2400)
			{
				endLevel = level - 1;
			}
			else
			{
				endLevel = 2400;
			}

			// LastLevel 2400 would otherwise stop at 2399. With GameComplete stored as "YES", the
			// final level counts too and the block is summed in full. Any other stored string
			// leaves the sum at 2399.
			if(level == 2400 && PlayerPrefs.GetString("GameComplete") == "YES")
			{
				endLevel = 2400;
			}

			for(int i = 2301; i <= endLevel; i++)
			{
				if(levelStars[i] == 0)
				{
					total = total + 10;
				}

				if(levelStars[i] == 1)
				{
					total = total + 20;
				}

				if(levelStars[i] == 2)
				{
					total = total + 30;
				}

				if(levelStars[i] == 3)
				{
					total = total + 40;
				}

				if(levelStars[i] == 4)
				{
					total = total + 80;
				}
			}

			// Text24 only receives a value once LastLevel passes 2300.
			outText24.text = "Score " + total.ToString();
		}
	}

	/// <summary>
	/// Nothing on this screen changes after Start.
	/// </summary>
	void Update()
	{

	}
}
