/*
 * Checks start-up: Loading for 2 s, then the intro, and a second after the tap the Menu with
 * button input and its music playing. The menu's Mg button writes its ad line to the log.
 */
using UnityEngine;
using Xunit;

public class StartTests : Play
{
	[Fact]
	public void Start_LoadingGivesWayToTheIntroAfterTwoSeconds()
	{
		Boot();
		Assert.Equal("Loading", Scene);
		Wait(1.9f);
		Assert.Equal("Loading", Scene);
		Wait(0.2f);
		Assert.Equal("menuIntro", Scene);
		Assert.Contains("scene menuIntro", Log);
	}

	[Fact]
	public void Intro_TapToContinueOpensTheMenuASecondLaterWithButtonInputAndMusic()
	{
		Boot();
		Wait(2.5f);
		Click("taptocontinue");
		Wait(0.9f);
		Assert.Equal("menuIntro", Scene);
		Wait(0.2f);
		Assert.Equal("Menu", Scene);
		Assert.Equal("button", PlayerPrefs.GetString("controllerInput"));
		Assert.True(Get<AudioSource>("BgSounds").isPlaying);
	}

	[Fact]
	public void Menu_MgShowsMoreGames()
	{
		ToMenu();
		Assert.DoesNotContain("ad: more games", Log);
		Click("Mg");
		Assert.Contains("ad: more games", Log);
	}
}
