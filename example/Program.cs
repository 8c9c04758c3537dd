// Starts the game: builds the scene, plays the engine's part (SlotScene) and prints what the scripts did.
// Arguments: level, number of spins, random seed.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// Runs each spin frame by frame until the slot has scored its grid and the coin shower's timer has
// run down. It then prints the grid, the result and what was seen. Each flag is ORed over all
// frames, so an effect seen in any single frame counts.
int level = args.Length > 0 ? int.Parse(args[0]) : 1;
int spins = args.Length > 1 ? int.Parse(args[1]) : 5;
// Seeding before the scene is built keeps every draw of a run the same for a given seed; without a
// third argument the seed is 1.
UnityEngine.Random.InitState(args.Length > 2 ? int.Parse(args[2]) : 1);
SlotScene scene = new SlotScene(level);
AudioSource register = GameObject.Find("cashreg2-audio").GetComponent<AudioSource>();
ninjafruit[] fruits = scene.fruits.Select(f => f.GetComponent<ninjafruit>()).ToArray();
for (int spin = 1; spin <= spins; spin++)
{
	scene.slot.Spin();
	int coins = 0;
	bool played = false, animated = false, blinked = false;
	// A coin is counted each time clone1 points to a new object between frames, so two coins made
	// in the same frame count as one.
	GameObject lastCoin = scene.coins.clone1;
	// Each fruit's score label at the start of the spin, so only labels replaced during this spin
	// are listed as cuts.
	GameObject[] labels = fruits.Select(f => f.scoreInstance).ToArray();
	List<string> cuts = new List<string>();
	do
	{
		scene.Frame();
		if (scene.coins.clone1 != lastCoin)
		{
			coins++;
			lastCoin = scene.coins.clone1;
		}
		played |= register.isPlaying;
		animated |= UnityEngine.Object.FindObjectsOfType<rotate>().Any(r => r.timer > 0f);
		blinked |= scene.light.transform.localPosition.x == 0f;
		for (int f = 0; f < fruits.Length; f++)
		{
			if (fruits[f].scoreInstance != labels[f])
			{
				labels[f] = fruits[f].scoreInstance;
				cuts.Add(scene.fruits[f].name + " \"" + labels[f].GetComponent<TextMesh>().text + "\"");
			}
		}
	}
	while (!scene.slot.isCheckedDone || coingenerator.timer > 0f);
	Console.WriteLine($"spin {spin} (level {spinjs.level})");
	// Boxes are numbered down each wheel, so BOX1, BOX4 and BOX7 form the top row; each cell is
	// left-aligned in 11 characters.
	Console.WriteLine($"  {spinjs.BOX1,-11}{spinjs.BOX4,-11}{spinjs.BOX7}");
	Console.WriteLine($"  {spinjs.BOX2,-11}{spinjs.BOX5,-11}{spinjs.BOX8}");
	Console.WriteLine($"  {spinjs.BOX3,-11}{spinjs.BOX6,-11}{spinjs.BOX9}");
	Console.WriteLine($"  betwin {spinjs.betwin}, wintimer {spinjs.wintimer}, isCheckedDone {scene.slot.isCheckedDone}");
	Console.WriteLine($"  coins thrown {coins}, cash register played {played}, win animation ran {animated}");
	Console.WriteLine($"  wheel of fortune zone {spinjs.ZONE}, light blinked {blinked}");
	Console.WriteLine($"  ninja fruit cuts: {(cuts.Count > 0 ? string.Join(", ", cuts) : "none")}");
}
