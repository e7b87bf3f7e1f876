/*
 * Checks the race scene through Play's helpers. Each test boots on a fresh PlayerPrefs file and
 * drives the screens into a race with ToRace or ToModes. It then presses, tilts and waits in
 * simulated seconds, and asserts on the scene name, the HUD texts, PlayerPrefs and static state
 * such as PlayArea.globalSpeed. The asserted ranges and texts hold only for the waits given, so
 * changing a wait means checking the values after it. Tests run one at a time, as the assembly
 * attribute in Play requires, because they share Console.Out and the game's static mee fields.
 */
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

public class RaceTests : Play
{
	[Fact]
	public void RaceStart_FirstRaceShowsHelp_OkCountsDownThreeTwoOne_LaterRaceSkipsHelp()
	{
		// Goes through the modes step by step rather than with ToRace, because FromModesToRace
		// clicks the help page's OK itself and the help page must be seen here.
		ToModes();
		Click("endlessOwBtn");
		Wait(1.5f);
		Click("desertTheme");
		// 1.5 s after the mode click plus 3.2 s after the theme reach Ingame, and the menu's
		// BgSounds object is not found there.
		Wait(3.2f);
		Assert.Equal("Ingame", Scene);
		Assert.Null(Player.Find("BgSounds"));
		GUITexture count = Get<GUITexture>("countingTexture");
		Assert.True(Active("HelpPage"));
		Assert.False(count.enabled);
		Click("helpOk");
		Assert.False(Active("HelpPage"));
		// The countdown shows one texture a second, and the game stays unstarted through all
		// three. After the third second the texture is hidden and the PlayArea animator runs.
		foreach (string texture in new[] { "Count_3", "Count_2", "Count_1" })
		{
			Assert.True(count.enabled);
			Assert.Equal(texture, count.texture.name);
			Assert.False(PlayArea.mee.GameIsStarted);
			Wait(1f);
		}
		Assert.False(count.enabled);
		Assert.True(PlayArea.mee.GameIsStarted);
		Assert.True(Get<Animator>("PlayArea").enabled);
		// Restarting from pause is back in Ingame by 2.1 s. The help page does not show again, so
		// the countdown starts at once with Count_3.
		Click("pauseBtn");
		Click("restartBtn");
		Wait(2.1f);
		Assert.Equal("Ingame", Scene);
		Assert.False(Active("HelpPage"));
		Assert.Equal("Count_3", Get<GUITexture>("countingTexture").texture.name);
		Wait(3.1f);
		Assert.True(PlayArea.mee.GameIsStarted);
	}

	[Fact]
	public void Driving_AcceleratorRaisesSpeedToTheTopAndRoadToMax_ReleasingSlowsTo10_BrakeDrops10AFrame()
	{
		ToRace("endlessOwBtn");
		// Keeping to the right edge keeps traffic out of the car's way during the long
		// accelerations.
		ToRightLane();
		Player.Press("accelerationBtn");
		Wait(5f);
		// After 5 s the speed is between 80 and 100, and the HUD shows it rounded with " km"
		// added, e.g. 87.4 shows as "87 km".
		Assert.InRange(Speed, 80f, 100f);
		Assert.Equal(Mathf.Round(Speed) + " km", Text("speedGui"));
		// 18 s in all reach the top speed of 160. The road speed is then about 12, and the
		// PlayArea animator plays at that same speed.
		Wait(13f);
		Assert.Equal("160 km", Text("speedGui"));
		Assert.InRange(PlayArea.globalSpeed, 12f, 12.03f);
		Assert.Equal(PlayArea.globalSpeed, Get<Animator>("PlayArea").speed);
		Player.Release("accelerationBtn");
		// With the pedal released the speed settles just under 10 and the road speed just under 1.
		Wait(10f);
		Assert.InRange(Speed, 9.5f, 10f);
		Assert.Equal("10 km", Text("speedGui"));
		Assert.InRange(PlayArea.globalSpeed, 0.9f, 1f);
		Player.Press("accelerationBtn");
		Wait(4f);
		Player.Release("accelerationBtn");
		// Two frames of braking at 30 frames a second lower the speed by 20 to 22. A second later
		// the speed is held at exactly 10.
		Player.Press("brake");
		float before = Speed;
		Wait(2f / 30f);
		Assert.InRange(Speed, before - 22f, before - 20f);
		Wait(1f);
		Assert.Equal(10f, Speed);
	}

	[Fact]
	public void Steering_ButtonsMoveTheCarWithinItsBounds_TiltMovesItInTiltMode_MobileTiltSwapsThem()
	{
		ToRace("endlessOwBtn");
		// Races start in tilt mode with the steering buttons hidden. mobileTilt switches the
		// stored controllerInput to button and shows both buttons.
		Assert.Equal("tilt", PlayerPrefs.GetString("controllerInput"));
		Assert.False(Get<GUITexture>("rightGui").enabled);
		Click("mobileTilt");
		Assert.Equal("button", PlayerPrefs.GetString("controllerInput"));
		Assert.True(Get<GUITexture>("leftGui").enabled && Get<GUITexture>("rightGui").enabled);
		// One finger accelerates while a second one steers.
		Player.Press("accelerationBtn");
		Player.Press("rightGui");
		// After 1 s of right steering, X is between 0 and 2.5. Five more seconds stop it at the
		// right bound, between 2.5 and 2.61, and six seconds of left stop it near -8.14.
		Wait(1f);
		Assert.InRange(X, 0f, 2.5f);
		Assert.InRange(Speed, 20f, 30f);
		Player.Release("accelerationBtn");
		Wait(5f);
		Player.Release("rightGui");
		Assert.InRange(X, 2.5f, 2.61f);
		Player.Press("leftGui");
		Wait(6f);
		Player.Release("leftGui");
		Assert.InRange(X, -8.19f, -8.09f);
		// In button mode a full tilt leaves the car where it is. Back in tilt mode the same tilt,
		// still held, moves it right to between -5 and 0 within half a second.
		Player.Tilt(1f);
		Wait(0.5f);
		Assert.InRange(X, -8.19f, -8.09f);
		Click("mobileTilt");
		Assert.Equal("tilt", PlayerPrefs.GetString("controllerInput"));
		Assert.False(Get<GUITexture>("leftGui").enabled || Get<GUITexture>("rightGui").enabled);
		Wait(0.5f);
		Assert.InRange(X, -5f, 0f);
	}

	[Fact]
	public void CameraButton_CyclesTheThreeViewsAndMovesTheCamera()
	{
		ToRace("endlessOwBtn");
		// The view stored in currentCam starts at 3, and each click advances it, wrapping 3 to 1.
		// The main camera sits on the car's camPos for that view, compared by ToString text.
		Assert.Equal(3, PlayerPrefs.GetInt("currentCam"));
		foreach (int view in new[] { 1, 2, 3, 1 })
		{
			Click("camView");
			Assert.Equal(view, PlayerPrefs.GetInt("currentCam"));
			GameObject place = view == 1 ? PlayerCar.mee.camPos1 : view == 2 ? PlayerCar.mee.camPos2 : PlayerCar.mee.camPos3;
			Assert.Equal(place.transform.position.ToString(), Camera.main.transform.position.ToString());
		}
	}

	[Fact]
	public void Hud_ShowsSpeed_DistanceAndScoreGrowFasterInAHigherSpeedBand()
	{
		ToRace("endlessOwBtn");
		ToRightLane();
		int score = HudText.mee.score;
		string distance = Text("distanceGui");
		// At 10 km the distance text does not change in 6 s, while the score grows by 170 to 190,
		// about 30 a second.
		Wait(6f);
		Assert.Equal("10 km", Text("speedGui"));
		Assert.Equal(distance, Text("distanceGui"));
		Assert.InRange(HudText.mee.score - score, 170, 190);
		Player.Press("accelerationBtn");
		// 7.5 s of acceleration reach a faster band. In the next 6 s, kiloMeter * 10 + meter grows
		// by exactly 4 and the score by 530 to 550.
		Wait(7.5f);
		score = HudText.mee.score;
		int meters = HudText.mee.kiloMeter * 10 + HudText.mee.meter;
		Wait(6f);
		Assert.Equal(meters + 4, HudText.mee.kiloMeter * 10 + HudText.mee.meter);
		Assert.Equal(HudText.mee.kiloMeter + "." + HudText.mee.meter, Text("distanceGui"));
		Assert.InRange(HudText.mee.score - score, 530, 550);
		Assert.Equal(HudText.mee.score.ToString(), Text("scoreGui"));
	}

	[Fact]
	public void Pause_FreezesTheRaceAndTheHud_ResumeGoesOn()
	{
		ToRace("endlessOwBtn");
		Click("pauseBtn");
		// Pause sets timeScale to 0, so 2 s of waiting leave the score text and every AI2 position
		// unchanged. Resume sets it back to 1, and the score moves within half a second.
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Active("pausePage"));
		string score = Text("scoreGui");
		Vector3[] cars = Engine.All().Where(g => g.name == "AI2(Clone)").Select(g => g.transform.position).ToArray();
		Wait(2f);
		Assert.Equal(score, Text("scoreGui"));
		Assert.Equal(cars, Engine.All().Where(g => g.name == "AI2(Clone)").Select(g => g.transform.position).ToArray());
		Click("resumeBtn");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Active("pausePage"));
		Wait(0.5f);
		Assert.NotEqual(score, Text("scoreGui"));
	}

	[Theory]
	[InlineData("restartBtn", "Ingame")]
	[InlineData("homeBtn", "Menu")]
	public void PausePage_LeavesThroughLoading(string button, string scene)
	{
		ToRace("endlessOwBtn");
		Click("pauseBtn");
		Click(button);
		// Both buttons first load the Loading scene, with the target in Loading.levelName and time
		// running again. Loading hands over by 2.1 s.
		Assert.Equal("Loading", Scene);
		Assert.Equal(scene, Loading.levelName);
		Assert.Equal(1f, Time.timeScale);
		Wait(2.1f);
		Assert.Equal(scene, Scene);
	}

	[Fact]
	public void MenuButton_GoesStraightToTheMenu()
	{
		ToRace("endlessOwBtn");
		// Unlike the pause page buttons, menuBtn reaches the Menu at once, without the Loading
		// scene.
		Click("menuBtn");
		Assert.Equal("Menu", Scene);
	}

	[Fact]
	public void AnimalMode_ShowsTheForestWithTheJungleSound()
	{
		ToModes();
		Click("animalModeBtn");
		Wait(3.2f);
		Assert.Equal("Ingame", Scene);
		// Animal mode skips the theme choice. The forest theme is shown with none of allAreas, the
		// jungle sound plays instead of the usual one, and the field of view is 53.
		Assert.True(PlayArea.mee.forestTheme.activeInHierarchy);
		Assert.DoesNotContain(PlayArea.mee.allAreas, a => a.activeInHierarchy);
		Assert.True(Active("BgSoundPlayareaJungle"));
		Assert.False(Active("BgSoundPlayarea"));
		Assert.Equal(53f, Camera.main.fieldOfView);
	}

	[Fact]
	public void ChosenCar_IsTheModelShownAndSetsTheTopSpeed()
	{
		ToShop("int money 30000\n");
		Click("nextBtn");
		Click("buyBtn");
		Click("ContinueBtn");
		Wait(1.5f);
		FromModesToRace("endlessOwBtn", "snowTheme");
		// 30000 is enough for the next car in the shop. Its carModel2 is the only model active,
		// and it tops out at 175 with a road speed near 14, against 160 and 12 for the starting
		// car.
		Assert.Equal(new[] { "carModel2" }, PlayerCar.mee.GetComponent<CurrentCarSlection>().allCars.Where(c => c.activeInHierarchy).Select(c => c.name));
		ToRightLane();
		Player.Press("accelerationBtn");
		Wait(20f);
		Assert.Equal("175 km", Text("speedGui"));
		Assert.InRange(PlayArea.globalSpeed, 14f, 14.03f);
	}
}
