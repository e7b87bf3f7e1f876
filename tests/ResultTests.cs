/*
 * Checks the Gameover and GameWin scenes. RaceToGameOver and WinOneOnOne drive a race to its end
 * under the accelerator. The tests then compare the result texts with the HudText values the race
 * left, and the saved money and score with the PlayerPrefs the test started from.
 */
using Host;
using UnityEngine;
using Xunit;

public class ResultTests : Play
{
	// A one-way race of the player's own: a coin on the right, back into the traffic lane, accelerate until the third crash.
	void RaceToGameOver(string savedPrefs)
	{
		ToRace("endlessOwBtn", "desertTheme", savedPrefs);
		ToRightLane();
		Player.Tilt(-1f);
		Wait(0.4f);
		Player.Tilt(0f);
		Player.Press("accelerationBtn");
		Assert.True(WaitUntil(() => Scene == "Gameover", 90f));
		Player.Release("accelerationBtn");
		Wait(0.1f);
	}

	void WinOneOnOne()
	{
		ToRace("onOnOneBtn");
		ToRightLane();
		Player.Press("accelerationBtn");
		// The one-on-one race lasts two minutes, so 125 s leave room for its end. Staying at the
		// right edge under full acceleration keeps the car clear of traffic.
		Assert.True(WaitUntil(() => Scene == "GameWin", 125f));
		Player.Release("accelerationBtn");
		Wait(0.1f);
	}

	static void AssertResults(HudText race)
	{
		Assert.Equal(race.kiloMeter + "." + race.meter + "kms", Text("distTxt"));
		Assert.Equal(race.overTakes.ToString(), Text("overTakesTxt"));
		Assert.Equal(race.coins.ToString(), Text("coinTxt"));
		Assert.Equal(race.score.ToString(), Text("scoreTxt"));
	}

	[Fact]
	public void GameOver_ShowsTheRaceResultsAfter1point2Seconds_AndAddsItsMoneyAndScoreToTheSaved()
	{
		RaceToGameOver("int money 1000\nint score 50\n");
		HudText race = HudText.mee;
		Assert.True(race.coins > 0 && race.score > 0 && race.meter + race.kiloMeter > 0);
		// Earnings use integer division. For example, score 1234, 3 coins, 2 km and 1 overtake
		// give 123 + 30 + 200 + 10 = 363. The earnings and the score are saved at once, before any
		// text shows.
		int money = race.score / 10 + race.coins * 10 + race.kiloMeter * 100 + race.overTakes * 10;
		Assert.Equal(1000 + money, PlayerPrefs.GetInt("money"));
		Assert.Equal(50 + race.score, PlayerPrefs.GetInt("score"));
		// The result texts are still hidden at 1 s and shown by 1.2 s.
		Assert.False(Get<GUIText>("distTxt").enabled);
		Wait(1f);
		Assert.False(Get<GUIText>("moneyTxt").enabled);
		Wait(0.2f);
		Assert.True(Get<GUIText>("distTxt").enabled);
		AssertResults(race);
		Assert.Equal("$ " + (1000 + money), Text("moneyTxt"));
		// The more-games and share buttons only write their ad lines to the log and leave the
		// scene as it is.
		Click("mg");
		Assert.Contains("ad: more games", Log);
		Click("share");
		Assert.Contains("ad: share", Log);
		Assert.Equal("Gameover", Scene);
	}

	[Theory]
	[InlineData("retry", "Loading")]
	[InlineData("homeBtn", "Menu")]
	public void GameOver_RetryRacesAgain_HomeGoesToTheMenu(string button, string scene)
	{
		RaceToGameOver("");
		// The extra 1.3 s lets the result screen finish showing before the click. Retry goes on
		// through Loading into Ingame.
		Wait(1.3f);
		Click(button);
		Wait(1f);
		Assert.Equal(scene, Scene);
		if (scene != "Loading") return;
		Wait(2.1f);
		Assert.Equal("Ingame", Scene);
	}

	[Theory]
	[InlineData("retry", "Loading")]
	[InlineData("homeBtn", "Menu")]
	[InlineData("upgradeBtn", "carSelection")]
	public void GameWin_ShowsTheResults_RetryHomeAndUpgradeGoOn(string button, string scene)
	{
		WinOneOnOne();
		AssertResults(HudText.mee);
		Click(button);
		Assert.Equal(scene, Scene);
		if (scene != "Loading") return;
		Assert.Equal("Ingame", Loading.levelName);
		Wait(2.1f);
		Assert.Equal("Ingame", Scene);
	}

	[Fact]
	public void Money_EarnedInARaceIsThereAfterARestart_AndBuysACarInTheShop()
	{
		// 24990 plus the race's earnings lands between 25000 and 30000, enough for the next car at
		// 25000. ToShop(null) boots again on the file the race wrote, so the money has to survive
		// the restart.
		RaceToGameOver("int money 24990\n");
		int money = PlayerPrefs.GetInt("money");
		Assert.InRange(money, 25000, 30000);
		ToShop(null);
		Assert.Equal(money.ToString(), Text("moneyGui"));
		Click("nextBtn");
		Click("buyBtn");
		Assert.Equal((money - 25000).ToString(), Text("moneyGui"));
		Assert.Equal(0.5f, Get<GUITexture>("ContinueBtn").color.a);
	}
}
