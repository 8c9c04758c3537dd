/*
 * Each test builds a fresh scene at level 1 with random seed 5. It drives the scene through Frame
 * or through direct calls and messages to the scripts. It then checks the box items and shown
 * symbols, the slot's flags and static win, coin copies and sound, zone renderers, the light's x,
 * and fruit pieces and score texts. Dispose marks every object for removal and resets the statics
 * that the coin shower and win read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test builds the example's scene and runs its frames; the scene and the scripts' statics are shared, so the tests run one at a time.
public class GameTests : IDisposable
{
	readonly SlotScene scene;

	public GameTests()
	{
		UnityEngine.Random.InitState(5);
		scene = new SlotScene(1);
	}

	public void Dispose()
	{
		foreach (GameObject g in Object.FindObjectsOfType<GameObject>())
		{
			// A delay of 0 puts removal at the current time, so the next Live lookup already drops
			// these objects; spinjs.level is left alone since each SlotScene constructor sets it.
			Object.Destroy(g, 0f);
		}
		coingenerator.timer = 0f;
		spinjs.betwin = 0;
		spinjs.wintimer = 0f;
	}

	void Frames(int count)
	{
		for (int i = 0; i < count; i++)
		{
			scene.Frame();
		}
	}

	static FruitBox Box(int number) => GameObject.Find("fBOX" + number).GetComponent<FruitBox>();

	static string[] Shown(FruitBox box) =>
		Object.FindObjectsOfType<MeshRenderer>().Where(r => r.enabled && r.transform.parent == box.transform).Select(r => r.gameObject.name.ToLower()).ToArray();

	static ninjafruit Fruit(string name) => GameObject.Find(name).GetComponent<ninjafruit>();

	[Fact]
	public void ReelBoxDrawsAtTheChangerShowsItsSymbolReportsItAndStaysUpright()
	{
		FruitBox box = Box(5);
		scene.slot.Spin();
		Frames(2);
		// A collider other than the changer is expected to leave type alone; the next frame, with
		// wheel 2 still turning, is expected to draw a symbol.
		box.type = 0;
		box.OnTriggerEnter(scene.zones[0].GetComponent<Collider>());
		Assert.Equal(0, box.type);
		scene.Frame();
		Assert.NotEqual(0, box.type);
		Assert.Equal(new[] { box.item }, Shown(box));
		Assert.Equal(box.item, spinjs.BOX5);
		box.transform.Rotate(new Vector3(30f, 40f, 20f));
		box.Update();
		Assert.Equal(0f, box.transform.rotation.x);
		Assert.Equal(0f, box.transform.rotation.z);
	}

	[Fact]
	public void ReelBoxDrawsCrystalAndStarOnlyAtHigherLevels()
	{
		HashSet<string> Draws(int level)
		{
			spinjs.level = level;
			// 900 draws per level from the same box; at level 9, crystal, star and strawberry are
			// each expected at least once.
			return Enumerable.Range(0, 900).Select(_ => { Box(1).Changeitem(); return Box(1).item; }).ToHashSet();
		}
		HashSet<string> low = Draws(1), high = Draws(9);
		Assert.DoesNotContain("crystal", low);
		Assert.DoesNotContain("star", low);
		Assert.Superset(new HashSet<string> { "crystal", "star", "strawberry" }, high);
	}

	[Fact]
	public void SlotRoundStopsTheWheelsInTurnAndPaysTheLinesOfTheGrid()
	{
		scene.slot.Spin();
		// The timer grows 2 per frame: 60 frames give 120 (only wheel 1 stopped), 90 give 180
		// (wheel 2 stopped too), and by 105 wheel 3 stopped on frame 101 and the lines were
		// checked a frame later.
		Frames(60);
		Assert.True(scene.slot.stopwheel1 && !scene.slot.stopwheel2);
		Frames(30);
		Assert.True(scene.slot.stopwheel2 && !scene.slot.stopwheel3);
		Assert.False(scene.slot.isCheckedDone);
		Frames(15);
		Assert.True(scene.slot.isCheckedDone);
		string[] grid = Enumerable.Range(1, 9).Select(n => Box(n).item).ToArray();
		int[][] lines = { new[] { 0, 3, 6 }, new[] { 1, 4, 7 }, new[] { 2, 5, 8 }, new[] { 0, 4, 8 }, new[] { 2, 4, 6 } };
		int expected = lines.Count(l => grid[l[0]] == grid[l[1]] && grid[l[1]] == grid[l[2]]) * 10;
		Assert.Equal(expected, spinjs.betwin);
		Assert.Equal(expected > 0, coingenerator.timer > 0f);
	}

	// Boxes 1..9 as wheel 1 (top to bottom), wheel 2, wheel 3: a full column is no line; a row and the two diagonals are.
	[Theory]
	[InlineData("bar bar bar apple apple apple cherry cherry cherry", 0)]
	[InlineData("bar bar bar apple bar spin bar bar bar", 60)]
	public void SlotRoundCountsRowsAndDiagonalsOnly(string boxes, int betwin)
	{
		// In the second case the middle row BOX2, BOX5, BOX8 and both diagonals are all bar, so
		// three lines at level 2 give 3 * 10 * 2 = 60; the first case has three equal columns and
		// no equal row.
		spinjs.level = 2;
		string[] cells = boxes.Split(' ');
		for (int i = 0; i < 9; i++)
		{
			typeof(spinjs).GetField("BOX" + (i + 1)).SetValue(null, cells[i]);
		}
		// The stop flags are still true from the constructor, so clearing isCheckedDone is enough
		// for one Update to score.
		scene.slot.isCheckedDone = false;
		scene.slot.Update();
		Assert.True(scene.slot.isCheckedDone);
		Assert.Equal(betwin, spinjs.betwin);
		Assert.Equal(betwin, spinjs.wintimer);
		Assert.Equal(betwin > 0, coingenerator.timer > 0f);
	}

	[Fact]
	public void CoinShowerThrowsSpinningCoinsWithSoundForBetwinTimesTen()
	{
		AudioSource register = GameObject.Find("cashreg2-audio").GetComponent<AudioSource>();
		spinjs.betwin = 20;
		coingenerator.timer = 1f;
		Frames(90);
		GameObject[] coins = Object.FindObjectsOfType<GameObject>().Where(g => g.name == "coin(Clone)").ToArray();
		// With seed 5 and a betwin of 20, 90 frames are expected to leave 40 to 46 spinning coin
		// copies with the sound on; 20 more frames are expected to stop the sound and empty the
		// timer.
		Assert.InRange(coins.Length, 40, 46);
		Assert.All(coins, c => Assert.NotEqual(Vector3.zero, c.GetComponent<Rigidbody>().angularVelocity));
		Assert.True(register.isPlaying);
		Frames(20);
		Assert.False(register.isPlaying);
		Assert.Equal(0f, coingenerator.timer);
	}

	[Fact]
	public void WinAnimationRunsOnACheckedWinAndRestsWhileAWheelTurns()
	{
		rotate symbol = Box(1).GetComponent<rotate>();
		Frames(2);
		Assert.Equal(0f, symbol.timer);
		spinjs.wintimer = 10f;
		Frames(10);
		Assert.True(symbol.timer > 0f);
		Assert.True(symbol.transform.localScale.x > 12f);
		Assert.NotEqual(0f, symbol.transform.eulerAngles.y);
		// Spin sets the wheels turning, and one frame is expected to stop the animation and reset
		// the symbol's rotation.
		scene.slot.Spin();
		scene.Frame();
		Assert.Equal(0f, symbol.timer);
		Assert.Equal(Vector3.zero, symbol.transform.eulerAngles);
	}

	[Fact]
	public void WheelOfFortuneZoneUnderTheArrowBlinksAndTheOthersGoDark()
	{
		HashSet<string> zones = new HashSet<string>();
		HashSet<bool> states = new HashSet<bool>();
		for (int i = 0; i < 100; i++)
		{
			scene.Frame();
			zones.Add(spinjs.ZONE);
			states.Add(GameObject.Find(spinjs.ZONE).GetComponent<MeshRenderer>().enabled);
			Assert.All(scene.zones.Where(z => z.name != spinjs.ZONE), z => Assert.False(z.GetComponent<MeshRenderer>().enabled));
		}
		Assert.True(zones.Count >= 2);
		Assert.Equal(2, states.Count);
		string zone = spinjs.ZONE;
		// A collider that is not a wofzone is expected to leave ZONE unchanged.
		scene.arrow.SendMessage("OnTriggerStay", scene.changer.GetComponent<Collider>());
		Assert.Equal(zone, spinjs.ZONE);
	}

	[Fact]
	public void BlinkingLightBlinksFromStartToEndThenStaysHidden()
	{
		scene.light.endblik = 200f;
		HashSet<float> shown = new HashSet<float>();
		for (int i = 0; i < 120; i++)
		{
			scene.Frame();
			shown.Add(scene.light.transform.localPosition.x);
		}
		Assert.Equal(new HashSet<float> { 0f, 50000f }, shown);
		Assert.Equal(0f, scene.light.startblik);
		for (int i = 0; i < 50; i++)
		{
			scene.Frame();
			Assert.Equal(50000f, scene.light.transform.localPosition.x);
		}
	}

	[Fact]
	public void NinjaFruitBouncesOnItsLaneAndBurstsWithAScoreWhenCut()
	{
		ninjafruit melon = Fruit("ninjamelon"), strawberry = Fruit("ninjastrawberry");
		float highest = 0f;
		for (int i = 0; i < 150; i++)
		{
			scene.Frame();
			highest = Math.Max(highest, melon.transform.position.y);
			Assert.Equal(-2f, melon.transform.position.z);
		}
		Assert.True(highest > 12f);
		// cutState 2 is set directly as a cut; one frame is expected to give four distinct pieces,
		// a splash and a score text per fruit, and to reset the melon low with cutState 1.
		melon.cutState = 2;
		strawberry.cutState = 2;
		scene.Frame();
		Assert.Equal(4, new[] { melon.clone1, melon.clone2, melon.clone3, melon.clone4 }.Where(c => c.name == "ninjamelon-piece(Clone)").Distinct().Count());
		Assert.Equal("splashfx(Clone)", melon.clone6.name);
		Assert.Equal("5 + (1)", melon.scoreInstance.GetComponent<TextMesh>().text);
		Assert.Equal("10 + (1)", strawberry.scoreInstance.GetComponent<TextMesh>().text);
		Assert.Equal(1, melon.cutState);
		Assert.True(melon.transform.position.y < 1f);
	}

	[Fact]
	public void AutomaticCutterSweepsWrapsAndCutsOnlyNinjaFruit()
	{
		float lastX = scene.cutter.transform.position.x;
		bool wrapped = false;
		for (int i = 0; i < 60; i++)
		{
			scene.Frame();
			Vector3 at = scene.cutter.transform.position;
			wrapped |= at.x < lastX;
			lastX = at.x;
		}
		Assert.True(wrapped);
		Assert.InRange(scene.cutter.transform.position.y, 16.5f, 18.7f);
		scene.cutter.SendMessage("OnTriggerEnter", scene.changer.GetComponent<Collider>());
		Assert.Equal("changer", scene.cutter.GetComponent<autocuter>().hitobject);
		ninjafruit melon = Fruit("ninjamelon");
		// Same x and y as the melon, so the reach check in Frame passes at once; the z of -2 is
		// ignored there.
		scene.cutter.transform.position = new Vector3(2f, 17f, 0f);
		melon.transform.position = new Vector3(2f, 17f, -2f);
		scene.Frame();
		Assert.Equal(2, melon.cutState);
	}
}
