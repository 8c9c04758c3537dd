// Plays the engine's part for the scripts in src/: builds the scene in code, with the names and tags that
// the scripts look up, and runs its frames (Start, FixedUpdate, a minimal physics step, the trigger
// messages a physics engine would raise, Update), reaching the scripts with GameObject.SendMessage.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds three wheels of three boxes with one hidden child per symbol, six tagged zones with an
/// arrow, four tagged fruits, a cutter, a coin generator and a light, then advances them through
/// Frame. Prefab assets are kept in prefabs so Frame neither messages nor moves them. The started
/// set remembers which objects have had Start. The fields lastTurn, zone and touching hold what the
/// previous frame saw, so trigger messages go out on changes.
/// </summary>
public class SlotScene
{
	static readonly string[] symbols = { "star", "strawberry", "watermelon", "ananas", "bananas", "Apple", "bar", "cherry", "spin", "bell", "crystal" };
	static readonly string[] fruitNames = { "ninjamelon", "ninjaananas", "ninjaapple", "ninjastrawberry" };
	public readonly spinjs slot;
	public readonly coingenerator coins;
	public readonly BlinkingLight light;
	public readonly GameObject changer, arrow, cutter;
	public readonly GameObject[] wheels = new GameObject[3], zones = new GameObject[6], fruits = new GameObject[4];
	readonly HashSet<GameObject> prefabs = new HashSet<GameObject>(), started = new HashSet<GameObject>(), touching = new HashSet<GameObject>();
	readonly Quaternion[] lastTurn = new Quaternion[3];
	/// <summary>
	/// A value of -1 means no zone yet, so the first frame sends no OnTriggerExit.
	/// </summary>
	int zone = -1;

	public SlotScene(int level)
	{
		spinjs.level = level;
		slot = new GameObject("Main Camera").AddComponent<spinjs>();
		for (int w = 0; w < 3; w++)
		{
			wheels[w] = new GameObject("wheel" + (w + 1));
			lastTurn[w] = wheels[w].transform.rotation;
			for (int b = 1; b <= 3; b++)
			{
				// Wheel w (from 0) and row b give fBOX(3w+b): the middle box of the second wheel
				// is fBOX5.
				GameObject box = Child("fBOX" + (w * 3 + b), wheels[w]);
				box.AddComponent<FruitBox>();
				box.AddComponent<rotate>();
				foreach (string symbol in symbols)
				{
					Child(symbol, box).AddComponent<MeshRenderer>().enabled = false;
				}
			}
		}
		changer = new GameObject("changer");
		changer.AddComponent<Collider>();
		coins = new GameObject("coingenerator").AddComponent<coingenerator>();
		coins.coin = Prefab("coin", typeof(Rigidbody));
		new GameObject("cashreg2-audio").AddComponent<AudioSource>();
		light = new GameObject("light").AddComponent<BlinkingLight>();
		light.startblik = 1f;
		light.endblik = 1500f;
		for (int z = 0; z < zones.Length; z++)
		{
			zones[z] = new GameObject("zone" + (z + 1)) { tag = "wofzone" };
			zones[z].AddComponent<MeshRenderer>().enabled = false;
			zones[z].AddComponent<Collider>();
		}
		arrow = new GameObject("arrow");
		arrow.AddComponent<WOFarrow>();
		for (int f = 0; f < fruits.Length; f++)
		{
			fruits[f] = new GameObject(fruitNames[f]) { tag = "ninjafruit" };
			fruits[f].transform.position = new Vector3(f, 0f, 0f);
			fruits[f].AddComponent<Rigidbody>();
			fruits[f].AddComponent<Collider>();
			ninjafruit fruit = fruits[f].AddComponent<ninjafruit>();
			fruit.cutState = 1;
			fruit.piece = Prefab(fruitNames[f] + "-piece");
			fruit.splashfx = Prefab("splashfx");
			fruit.scoreFruit = Prefab("scoreFruit", typeof(TextMesh));
		}
		cutter = new GameObject("autocuter");
		cutter.AddComponent<autocuter>();
		// Fruits start at y 0, so the cutter at y 17 only reaches a fruit that has risen to within
		// 0.6 of it.
		cutter.transform.position = new Vector3(-1f, 17f, 0f);
	}

	static GameObject Child(string name, GameObject parent)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}

	// A prefab is an asset, not a part of the scene: its copies are.
	GameObject Prefab(string name, params Type[] components)
	{
		GameObject prefab = new GameObject(name);
		foreach (Type type in components)
		{
			prefab.AddComponent(type);
		}
		prefabs.Add(prefab);
		return prefab;
	}

	public void Frame()
	{
		// Time advances first, so the first frame already runs at Time.time 0.02.
		Time.time += Time.deltaTime;
		// One snapshot per frame: objects created by this frame's messages get Start, FixedUpdate
		// and Update only in the next frame, and Live has already dropped those whose removal time
		// has come.
		GameObject[] live = UnityEngine.Object.FindObjectsOfType<GameObject>().Where(g => !prefabs.Contains(g)).ToArray();
		// HashSet.Add is true only the first time, so each object gets Start once.
		foreach (GameObject g in live.Where(started.Add))
		{
			g.SendMessage("Start");
		}
		foreach (GameObject g in live)
		{
			g.SendMessage("FixedUpdate");
		}
		foreach (Rigidbody body in live.Select(g => g.GetComponent<Rigidbody>()).Where(b => b != null))
		{
			if (body.useGravity)
			{
				// Velocity is stepped first, then position: a body at rest gets velocity y -0.1962
				// and drops 0.003924 in its first frame; angularVelocity never turns anything
				// here.
				body.velocity = body.velocity + Vector3.down * (9.81f * Time.deltaTime);
			}
			body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
		}
		for (int w = 0; w < wheels.Length; w++)
		{
			// Any change of rotation since the last frame counts as the wheel passing the changer,
			// so every box of a turning wheel gets OnTriggerEnter on each such frame.
			if (!wheels[w].transform.rotation.Equals(lastTurn[w]))
			{
				for (int b = 1; b <= 3; b++)
				{
					wheels[w].transform.Find("fBOX" + (w * 3 + b)).gameObject.SendMessage("OnTriggerEnter", changer.GetComponent<Collider>());
				}
			}
			lastTurn[w] = wheels[w].transform.rotation;
		}
		// Each zone lies under the arrow for 0.8 s in turn: at Time.time 2.0, 2.0 / 0.8 = 2.5
		// gives index 2, zone3, and after 4.8 s it wraps to zone1.
		int under = (int)(Time.time / 0.8f) % zones.Length;
		if (zone >= 0 && zone != under)
		{
			arrow.SendMessage("OnTriggerExit", zones[zone].GetComponent<Collider>());
		}
		zone = under;
		arrow.SendMessage("OnTriggerStay", zones[zone].GetComponent<Collider>());
		foreach (GameObject fruit in fruits)
		{
			Vector3 a = fruit.transform.position, c = cutter.transform.position;
			// Reach is 0.6 on x and y, with z ignored; touching keeps a fruit until it leaves
			// reach or its collider is disabled, so one approach sends one OnTriggerEnter.
			if (!fruit.GetComponent<Collider>().enabled || Math.Abs(a.x - c.x) > 0.6f || Math.Abs(a.y - c.y) > 0.6f)
			{
				touching.Remove(fruit);
			}
			else if (touching.Add(fruit))
			{
				cutter.SendMessage("OnTriggerEnter", fruit.GetComponent<Collider>());
			}
		}
		foreach (GameObject g in live)
		{
			g.SendMessage("Update");
		}
	}
}
