/*
 * Drives the menu scenes with the player's click and wait commands and checks which scene is
 * loaded, the game's statics and the stored prefs. Each test starts at the scene it needs (menu,
 * car shop or mode choice), clicks named buttons and waits game time, so that each scene change is
 * checked on both sides of its delay.
 */
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Theory]
	[InlineData("playBtn", "carSelection", "backBtn")]
	[InlineData("settingsBtn", "Settings", "closeBtn")]
	[InlineData("storeBtn", "Store", "closeBtn")]
	public void MenuButtons_OpenTheirPageAfterASecond_AndItsCloseComesBackToTheMenu(string button, string page, string close)
	{
		ToMenu();
		Click(button);
		// Click spends two frames (2/30 s), so the scene is checked about 0.97 s after the press,
		// still Menu, and again about 1.17 s after it, by which time the page has loaded.
		Wait(0.9f);
		Assert.Equal("Menu", Scene);
		Wait(0.2f);
		Assert.Equal(page, Scene);
		Wait(1f);
		Click(close);
		Wait(1.1f);
		Assert.Equal("Menu", Scene);
	}

	/// <summary>
	/// Single throws unless exactly one of car1 to car10 is active.
	/// </summary>
	static int ShownCar() { return Enumerable.Range(1, 10).Single(i => Active("car" + i)); }

	[Fact]
	public void CarShop_NextAndPrevWalkTheTenCarsAndWrap()
	{
		ToShop();
		Assert.Equal(1, ShownCar());
		// The tenth click, from car 10, must wrap back to car 1.
		for (int i = 2; i <= 11; i++)
		{
			Click("nextBtn");
			Assert.Equal(i > 10 ? 1 : i, ShownCar());
		}
		Click("prevBtn");
		Assert.Equal(10, ShownCar());
		Click("prevBtn");
		Assert.Equal(9, ShownCar());
	}

	[Fact]
	public void CarShop_BuyingWithEnoughMoneyDeductsThePriceAndUnlocksContinue()
	{
		// The argument is a line in the prefs file format; 30000 leaving 5000 makes car 2 cost
		// 25000, which the next test misses by one.
		ToShop("int money 30000\n");
		Assert.Equal("30000", Text("moneyGui"));
		Click("nextBtn");
		// Alpha 0.15 marks Continue as dimmed while the shown car is locked, and 0.5 marks it once
		// the car is bought.
		Assert.Equal(0.15f, Get<GUITexture>("ContinueBtn").color.a);
		Click("buyBtn");
		Assert.Equal(5000, PlayerPrefs.GetInt("money"));
		Assert.Equal(1, PlayerPrefs.GetInt("car2"));
		Assert.Equal("5000", Text("moneyGui"));
		Assert.Equal(0.5f, Get<GUITexture>("ContinueBtn").color.a);
		Click("ContinueBtn");
		Wait(1.1f);
		Assert.Equal("ModeSlection", Scene);
		Assert.Equal(2, CarSelection.currentCar);
	}

	[Fact]
	public void CarShop_BuyingWithoutEnoughMoneyKeepsTheMoneyAndContinueStaysDimmed()
	{
		ToShop("int money 24999\n");
		Click("nextBtn");
		Click("buyBtn");
		Assert.Equal(24999, PlayerPrefs.GetInt("money"));
		Assert.Equal(0, PlayerPrefs.GetInt("car2"));
		Assert.Equal(0.15f, Get<GUITexture>("ContinueBtn").color.a);
		Click("ContinueBtn");
		Wait(2f);
		Assert.Equal("carSelection", Scene);
	}

	[Fact]
	public void CarShop_StoreButtonShowsMoreGames()
	{
		ToShop();
		Click("storeBtn");
		Assert.Contains("ad: more games", Log);
		Assert.Equal("carSelection", Scene);
	}

	[Theory]
	[InlineData("endlessOwBtn", "endlessOneWay", "ThemeSelection")]
	[InlineData("endlessTwBtn", "endlessTwoWay", "ThemeSelection")]
	[InlineData("onOnOneBtn", "onOnOne", "ThemeSelection")]
	[InlineData("animalModeBtn", "animalMode", "Loading")]
	public void ModeChoice_SetsTheModeAndGoesOn(string button, string mode, string next)
	{
		ToModes();
		Click(button);
		Assert.Equal(mode, ModeSelection.gameMode);
		Wait(1.1f);
		Assert.Equal(next, Scene);
		// Animal mode skips the theme choice and reaches the race through Loading.
		if (next == "Loading")
		{
			Assert.Equal("Ingame", Loading.levelName);
			Wait(2.1f);
			Assert.Equal("Ingame", Scene);
		}
	}

	[Fact]
	public void ModeChoice_BackReturnsToTheCarShop()
	{
		ToModes();
		Click("backBtn");
		Wait(1.1f);
		Assert.Equal("carSelection", Scene);
	}

	[Theory]
	[InlineData("desertTheme", "desert", 0)]
	[InlineData("forestTheme", "forest", 1)]
	[InlineData("cityTheme", "city", 2)]
	[InlineData("snowTheme", "snow", 3)]
	public void ThemeChoice_LoadsTheRaceWithThatAreaShown(string button, string theme, int area)
	{
		ToModes();
		Click("endlessOwBtn");
		Wait(1.5f);
		Click(button);
		Assert.Equal(theme, ThemeSelction.mee.currentTheme);
		Wait(0.6f);
		Assert.Equal("Loading", Scene);
		Assert.Equal("Ingame", Loading.levelName);
		Wait(2.1f);
		Assert.Equal("Ingame", Scene);
		// Only the chosen area is active, at index 0 to 3 in theme order, and forestTheme stays
		// off even for the forest.
		Assert.Equal(new[] { area }, Enumerable.Range(0, 4).Where(i => PlayArea.mee.allAreas[i].activeInHierarchy));
		Assert.False(PlayArea.mee.forestTheme.activeInHierarchy);
	}

	[Fact]
	public void ThemeChoice_BackReturnsToTheModeChoice()
	{
		ToModes();
		Click("onOnOneBtn");
		Wait(1.5f);
		Click("backBtn");
		Wait(0.6f);
		Assert.Equal("ModeSlection", Scene);
	}
}
