/*
 * Checks AI traffic against AiSpawner's points and counters. Spawns records each newly seen AI car
 * with its name, position and time, and At matches positions to a point array by their ToString
 * text. Other tests move cars by hand or drive the player to check removal, the car count,
 * crashes, overtakes, coins and the one-on-one chase car. Thresholds such as the 7-unit box, the
 * speed bands and the timer texts hold only for the waits given.
 */
using System.Collections.Generic;
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

public class TrafficTests : Play
{
	[Fact]
	public void OneWay_SpawnsAI2AtThePosPoints_AndHeavyTrafficWhenTheCountReachesIntervals3And6()
	{
		ToRace("endlessOwBtn");
		// Within 16 s the spawn count passes intervals 3 and 6. Every spawn lies on a pos,
		// posHeavyTraffic or posBus point.
		var spawns = Spawns(16f);
		AiSpawner spawner = AiSpawner.mee;
		Assert.Contains(spawns, s => s.Item1 == "AI2(Clone)" && At(s.Item2, spawner.pos));
		Assert.All(spawns, s => Assert.True(At(s.Item2, spawner.pos) || At(s.Item2, spawner.posHeavyTraffic) || At(s.Item2, spawner.posBus)));
		// Each heavy-traffic wave fills the posHeavyTraffic points in order, alternating AI4 and
		// AI2, and two waves make 8 cars. The second wave starts enemyTimerIntervals[6] - [3]
		// seconds after the first, to one decimal place.
		var heavy = spawns.Where(s => At(s.Item2, spawner.posHeavyTraffic)).ToArray();
		Assert.Equal(8, heavy.Length);
		Assert.Equal(new[] { "AI4(Clone)", "AI2(Clone)", "AI4(Clone)", "AI2(Clone)" }, heavy.Take(4).Select(s => s.Item1));
		Assert.Equal(spawner.posHeavyTraffic.Select(p => p.position.ToString()), heavy.Take(4).Select(s => s.Item2.ToString()));
		Assert.Equal(spawner.enemyTimerIntervals[6] - spawner.enemyTimerIntervals[3], heavy[4].Item3 - heavy[0].Item3, 1);
		// The last random slot drawn is marked filled, and totalCarsOnStage stays between 1 and
		// 40.
		Assert.True(spawner.filledPos[AiSpawner.myRandomPos]);
		Assert.InRange(AiSpawner.totalCarsOnStage, 1, 40);
	}

	[Fact]
	public void TwoWay_SpawnsAI2WithAnOncomingAI3()
	{
		ToRace("endlessTwBtn");
		// In two-way mode, 8 s give 4 AI2 at posTwoWay and as many AI3 at posTwoWayOpp. Each AI3
		// moves toward negative z, and no heavy traffic comes.
		var spawns = Spawns(8f);
		AiSpawner spawner = AiSpawner.mee;
		var own = spawns.Where(s => s.Item1 == "AI2(Clone)").ToArray();
		var oncoming = spawns.Where(s => s.Item1 == "AI3(Clone)").ToArray();
		Assert.Equal(4, own.Length);
		Assert.Equal(own.Length, oncoming.Length);
		Assert.All(own, s => Assert.True(At(s.Item2, spawner.posTwoWay)));
		Assert.All(oncoming, s => Assert.True(At(s.Item2, spawner.posTwoWayOpp)));
		Assert.All(Engine.All().Where(g => g.name == "AI3(Clone)"), g => Assert.True(g.GetComponent<Rigidbody>().velocity.z < 0f));
		Assert.DoesNotContain(spawns, s => At(s.Item2, spawner.posHeavyTraffic));
	}

	[Fact]
	public void Buses_ComeByChanceAtTheBusPoints()
	{
		ToRace("endlessOwBtn");
		// Buses come by chance, so up to 80 s are allowed for one AI4 at a posBus point.
		Assert.Contains(Spawns(80f), s => s.Item1 == "AI4(Clone)" && At(s.Item2, AiSpawner.mee.posBus));
	}

	[Fact]
	public void AnimalMode_SpawnsOnlyAnimals()
	{
		ToRace("animalModeBtn");
		var spawns = Spawns(8f);
		// In animal mode, 8 s give exactly 4 spawns, each an AI5 on a posAnimal point.
		Assert.Equal(4, spawns.Count);
		Assert.All(spawns, s => Assert.Equal("AI5(Clone)", s.Item1));
		Assert.All(spawns, s => Assert.True(At(s.Item2, AiSpawner.mee.posAnimal)));
	}

	// Watches the AI2 cars until one is taken off the road in that target's box (in a frame where no new car is
	// spawned that may take its freed slot again): its slot is freed, and it is gone half a second later.
	static void AssertRemovedAt(string target)
	{
		float at = Player.Find(target).transform.position.z;
		AICar2 removed = null;
		AICar2[] driving = new AICar2[0];
		HashSet<AICar2> seen = new HashSet<AICar2>();
		WaitUntil(() =>
		{
			AICar2[] cars = Engine.All().Select(g => g.GetComponent<AICar2>()).Where(c => c != null).ToArray();
			// cars.Count(seen.Add) adds every car to seen and counts the new ones. Only with none
			// new is a car taken as removed: it was active last frame, is inactive now and lies
			// within 7 of the target's z.
			if (cars.Count(seen.Add) == 0) removed = driving.FirstOrDefault(c => !c.isActive && System.Math.Abs(c.transform.position.z - at) < 7f);
			driving = cars.Where(c => c.isActive).ToArray();
			return removed != null;
		}, 30f);
		Assert.NotNull(removed);
		// Its filledpos slot is free at once. Half a second later the object is destroyed, so its
		// Unity bool conversion is false.
		Assert.False(AiSpawner.mee.filledPos[removed.filledpos]);
		Wait(0.5f);
		Assert.False(removed);
	}

	static IEnumerable<MonoBehaviour> AiCars() { return Engine.All().Where(g => g.tag == "AI").Select(g => g.GetComponent<MonoBehaviour>()); }

	// The spawner's count against the AI cars on the road: each one driving, or placed this frame and not yet started.
	static void AssertCounted(HashSet<MonoBehaviour> seen)
	{
		// A car counts when its isActive field, read by reflection across the AI types, is true,
		// or when seen.Add adds it on its first frame. The non-short-circuit | makes seen.Add run
		// for every car.
		Assert.Equal(AiCars().Count(car => (bool)car.GetType().GetField("isActive").GetValue(car) | seen.Add(car)), AiSpawner.totalCarsOnStage);
	}

	[Fact]
	public void CarCount_FollowsTheCars_ABumpFarAheadTakesBothOff_ABumpNearerKeepsBothDriving()
	{
		ToRace("endlessOwBtn");
		ToRightLane();
		HashSet<MonoBehaviour> seen = new HashSet<MonoBehaviour>(AiCars());
		Wait(1f / 30f);
		AICar4 bus = null;
		AICar2[] cars = null;
		// The count is checked every frame while waiting for an active bus and three active AI2
		// cars.
		Assert.True(WaitUntil(() =>
		{
			AssertCounted(seen);
			bus = Engine.All().Select(g => g.GetComponent<AICar4>()).FirstOrDefault(c => c != null && c.isActive);
			cars = Engine.All().Select(g => g.GetComponent<AICar2>()).Where(c => c != null && c.isActive).Take(3).ToArray();
			return bus != null && cars.Length == 3;
		}, 20f));
		// Two cars placed together at z 100 stay active. The bus and the third car placed at z 300
		// are both taken off, and the count still matches the cars for 10 s after.
		cars[0].transform.position = cars[1].transform.position = new Vector3(-4.2f, 0f, 100f);
		bus.transform.position = cars[2].transform.position = new Vector3(-7f, 0f, 300f);
		Wait(1f / 30f);
		Assert.True(cars[0].isActive && cars[1].isActive);
		Assert.False(bus.isActive || cars[2].isActive);
		WaitUntil(() => { AssertCounted(seen); return false; }, 10f);
	}

	[Fact]
	public void Cars_DriveAwayToTargetFrontOnASlowRoad_ComeBackToTargetBackOnAFastOne_AndAreRemoved()
	{
		ToRace("endlessOwBtn");
		ToRightLane();
		// On the slow road, cars pull ahead and are removed near targetFront. Once the road speed
		// passes 7 they fall back and are removed near targetBack.
		AssertRemovedAt("targetFront");
		Player.Press("accelerationBtn");
		Assert.True(WaitUntil(() => PlayArea.globalSpeed > 7f, 10f));
		AssertRemovedAt("targetBack");
	}

	[Fact]
	public void Crash_BrakesShakesAndCostsHealth_TheBarTurnsRedUnder04_TheThirdEndsTheRace()
	{
		ToRace("endlessOwBtn");
		Player.Press("accelerationBtn");
		Transform bar = HudText.mee.healthBar.transform;
		Renderer fill = bar.GetComponentInChildren<Renderer>();
		float before = 0f;
		// before keeps the speed of the last frame ahead of the first health loss. The crash
		// lowers the speed by at least 9.5 but not below 10, sets the shake to 1 and cuts the bar
		// from 1 to 0.7.
		Assert.True(WaitUntil(() => { if (bar.localScale.x < 1f) return true; before = Speed; return false; }, 40f));
		Assert.InRange(Speed, 10f, before - 9.5f);
		Assert.Equal(1f, CameraShake.shake, 1);
		Assert.Equal(0.7f, bar.localScale.x, 3);
		Assert.NotEqual(Color.red, fill.material.color);
		// The second crash leaves 0.4 with a red fill. The third ends the race, and Gameover has
		// no active health bar.
		Assert.True(WaitUntil(() => bar.localScale.x < 0.6f, 40f));
		Assert.Equal(0.4f, bar.localScale.x, 3);
		Assert.Equal(Color.red, fill.material.color);
		Assert.Equal("Ingame", Scene);
		Assert.True(WaitUntil(() => Scene == "Gameover", 40f));
		Assert.False(HudText.mee.healthBar.activeInHierarchy);
	}

	[Fact]
	public void Crash_IntoAnAnimalPlaysItsDeath()
	{
		ToRace("animalModeBtn");
		Player.Press("accelerationBtn");
		Assert.True(WaitUntil(() => HudText.mee.healthBar.transform.localScale.x < 1f, 120f));
		// Only animals come in this mode, and after the first health loss at least one AI5 has its
		// death flag set.
		Assert.Contains(Engine.All().Where(g => g.name == "AI5(Clone)"), g => g.GetComponentInChildren<Animator>().GetBool("death"));
	}

	[Fact]
	public void Overtake_PassingBesideACarAtTopSpeedLessSixtyCountsAndPopsUp()
	{
		ToRace("endlessOwBtn");
		ToRightLane();
		Player.Press("accelerationBtn");
		// The overtake counts at 100 or more, the top speed of 160 less 60. It shows 1 on the HUD
		// and one popup.
		Assert.True(WaitUntil(() => HudText.mee.overTakes > 0, 40f));
		Assert.InRange(Speed, 100f, 161f);
		Assert.Equal("1", Text("OverTextGui"));
		Assert.Equal(1, Count("OTPopUp(Clone)"));
	}

	[Fact]
	public void Overtake_PassingAnAnimalCountsInAnimalMode()
	{
		// Animals come in every lane, so crashes can end the race first: one fixed draw of the animals' lanes.
		UnityEngine.Random.seed = 1;
		ToRace("animalModeBtn");
		ToRightLane();
		Player.Press("accelerationBtn");
		Assert.True(WaitUntil(() => HudText.mee.overTakes > 0, 40f));
	}

	[Fact]
	public void Overtake_BelowTopSpeedLessSixtyDoesNotCount()
	{
		// 400000 buys the car before the first in the shop. Passing an AI2 at 150 or more, which
		// is still under its own top less 60, adds no overtake and no popup.
		ToShop("int money 400000\n");
		Click("prevBtn");
		Click("buyBtn");
		Click("ContinueBtn");
		Wait(1.5f);
		FromModesToRace("endlessOwBtn", "cityTheme");
		ToRightLane();
		Player.Press("accelerationBtn");
		bool passed = false;
		// passed records any frame in which an AI2 at x -1.4 lies below z -3.
		WaitUntil(() => { passed |= Engine.All().Any(g => g.name == "AI2(Clone)" && g.transform.position.z < -3f && g.transform.position.x == -1.4f); return false; }, 25f);
		Assert.True(passed);
		Assert.InRange(Speed, 150f, 289f);
		Assert.Equal(0, HudText.mee.overTakes);
		Assert.Equal(0, Count("OTPopUp(Clone)"));
	}

	[Fact]
	public void Coin_DrivenThroughCountsOnTheHudAndInSavedCoins_AndComesBackTwoSecondsLater()
	{
		ToRace("endlessOwBtn", "desertTheme", "int coins 5\n");
		// Tilting right runs through a coin within 2 s. The HUD and the saved coins each go up by
		// one, an effect spawns and coin R2 hides until about 2 s later.
		Player.Tilt(1f);
		Assert.True(WaitUntil(() => HudText.mee.coins > 0, 2f));
		Assert.Equal("1", Text("coinsGui"));
		Assert.Equal(6, PlayerPrefs.GetInt("coins"));
		Assert.Equal(1, Count("coinEffect(Clone)"));
		Assert.False(Active("R2"));
		Wait(1.5f);
		Player.Tilt(0f);
		Assert.False(Active("R2"));
		Wait(0.6f);
		Assert.True(Active("R2"));
		Assert.Equal(1, HudText.mee.coins);
	}

	[Fact]
	public void OneOnOne_TimerCountsDown_ChaseCarRunsAtTheSpeedSetFromThePlayers_StayingAheadWins()
	{
		ToModes();
		Click("onOnOneBtn");
		Wait(1.5f);
		Click("desertTheme");
		Wait(3.2f);
		Click("helpOk");
		Wait(2.5f);
		Assert.Equal("02:00", Text("timerGui"));
		Wait(1.7f);
		Assert.Equal("01:59", Text("timerGui"));
		Rigidbody chase = Get<Rigidbody>("ChaseCar");
		// The chase car's z velocity follows AIChash.accelSpeed. It starts at 30, then steps to
		// 20, 5 and -2 as the player speeds up, each taking effect one frame later.
		Assert.Equal(30f, AIChash.accelSpeed);
		Assert.Equal(30f, chase.velocity.z);
		ToRightLane();
		Player.Press("accelerationBtn");
		foreach (float speed in new[] { 20f, 5f, -2f })
		{
			Assert.True(WaitUntil(() => AIChash.accelSpeed == speed, 20f));
			Wait(1f / 30f);
			Assert.Equal(speed, chase.velocity.z);
		}
		float behind = chase.transform.position.z;
		// behind follows the chase car's z until it jumps forward by more than 5 in a frame. The
		// last z before the jump is about -30.
		Assert.True(WaitUntil(() => { float z = chase.transform.position.z; if (z > behind + 5f) return true; behind = z; return false; }, 110f));
		Assert.InRange(behind, -30.1f, -29.9f);
		Assert.True(WaitUntil(() => Text("timerGui") == "00:09", 30f));
		Assert.True(WaitUntil(() => Scene != "Ingame", 10f));
		Assert.Equal("GameWin", Scene);
		Assert.Equal("00:00", Timer.mee.timerGui.text);
	}

	[Fact]
	public void OneOnOne_BehindTheChaseCarAtTheEndLoses()
	{
		ToRace("onOnOneBtn");
		// Without acceleration the player stays behind the chase car, and at 00:00 the race goes
		// to Gameover rather than GameWin.
		Assert.True(WaitUntil(() => Scene != "Ingame", 125f));
		Assert.Equal("Gameover", Scene);
		Assert.Equal("00:00", Timer.mee.timerGui.text);
	}
}
