/*
 * Builds the splash screen with its text field and checks its timeline: the title is blank at 1.4
 * seconds, partly typed at 1.7 and complete at 3.0. It also checks the saved preferences, the
 * started services and the vibration pattern, and that the main menu loads between 1.4 + 0.3 + 1.3
 * + 1.9 = 4.9 and 5.1 seconds.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class SplashTests : EngineTest
{
	public static SplashScreenScript Splash()
	{
		Host.OpenLevel("SplashScreen");
		var splash = Make("Splash").AddComponent<SplashScreenScript>();
		splash.blankText = Live<Text>("BlankText");
		return Wake(splash);
	}

	[Fact]
	public void SplashTypesTheTitleStartsTheServicesAndLoadsTheMenuAtFiveSeconds()
	{
		Text text = Splash().blankText;
		Run(1.4f);
		Assert.Equal("", text.text);
		Run(0.3f);
		Assert.StartsWith("b", text.text);
		Assert.NotEqual("blank Insanity", text.text);
		Run(1.3f);
		Assert.Equal("blank Insanity", text.text);

		Assert.Equal(0.5f, PlayerPrefs.GetFloat("MusicVolume"));
		Assert.Equal("Not First Load", PlayerPrefs.GetString("FirstTimeLoad"));
		Assert.True(Everyplay.Initialized);
		Assert.True(Advertisement.isInitialized);
		Assert.Equal(new long[] { 100, 300, 3600, 500 }, VibrationManager.LastPattern);

		Run(1.9f);
		Assert.Equal("SplashScreen", Level);
		Run(0.2f);
		Assert.Equal("MainMenu", Level);
	}
}
