/*
 * Plays one slot round: Spin clears the stop flags, the timer and the static result, and Update
 * turns each still-moving wheel until its stop time. Once all three wheels have stopped,
 * CheckLines scores the grid read from BOX1 to BOX9, once per Spin.
 */
using System;
using UnityEngine;

[Serializable]
public class spinjs : MonoBehaviour
{
	public static int level;

	public static string BOX1;

	public static string BOX2;

	public static string BOX3;

	public static string BOX4;

	public static string BOX5;

	public static string BOX6;

	public static string BOX7;

	public static string BOX8;

	public static string BOX9;

	public static string ZONE;

	public static int betwin;

	public static float wintimer;

	public bool stopwheel1;

	public bool stopwheel2;

	public bool stopwheel3;

	public bool isCheckedDone;

	public float timer;

	static spinjs()
	{
		level = 1;
	}

	/// <summary>
	/// Starts stopped and checked, so Update does nothing until Spin.
	/// </summary>
	public spinjs()
	{
		stopwheel1 = true;
		stopwheel2 = true;
		stopwheel3 = true;
		isCheckedDone = true;
	}

	public virtual void Start()
	{
	}

	public virtual void Spin()
	{
		stopwheel1 = false;
		stopwheel2 = false;
		stopwheel3 = false;
		isCheckedDone = false;
		betwin = 0;
		wintimer = 0f;
		timer = 0f;
	}

	public virtual void Update()
	{
		if (stopwheel1 && stopwheel2 && stopwheel3 && !isCheckedDone)
		{
			CheckLines();
		}
		if (stopwheel3)
		{
			return;
		}
		// At a 0.02 s frame the timer grows by exactly 2 per frame, so wheel 1 stops on frame 51,
		// wheel 2 on 76 and wheel 3 on 101. A wheel does not turn on the frame it stops, and the
		// lines are checked on the following Update.
		timer += Time.deltaTime * 100f;
		if (!(timer <= 100f))
		{
			stopwheel1 = true;
		}
		if (!(timer <= 150f))
		{
			stopwheel2 = true;
		}
		if (!(timer <= 200f))
		{
			stopwheel3 = true;
		}
		if (!stopwheel1)
		{
			GameObject.Find("wheel1").transform.Rotate(new Vector3(Time.deltaTime * -600f, 0f, 0f));
		}
		if (!stopwheel2)
		{
			GameObject.Find("wheel2").transform.Rotate(new Vector3(Time.deltaTime * -600f, 0f, 0f));
		}
		if (!stopwheel3)
		{
			GameObject.Find("wheel3").transform.Rotate(new Vector3(Time.deltaTime * -600f, 0f, 0f));
		}
	}

	public virtual void CheckLines()
	{
		// Three rows and the two diagonals count, columns do not; two winning lines at level 3
		// give 2 * 10 * 3 = 60.
		int lines = Line(BOX1, BOX4, BOX7) + Line(BOX2, BOX5, BOX8) + Line(BOX3, BOX6, BOX9) + Line(BOX1, BOX5, BOX9) + Line(BOX3, BOX5, BOX7);
		betwin = lines * 10 * level;
		if (!(betwin <= 0))
		{
			wintimer = betwin;
			coingenerator.timer = 1f;
		}
		isCheckedDone = true;
	}

	public virtual int Line(string a, string b, string c)
	{
		// Plain string equality, so three null boxes also make a line.
		return (a == b && b == c) ? 1 : 0;
	}
}
