/*
 * Drives the menu-screen scripts through the EngineTest host. Each helper builds a scene object,
 * attaches one script, wires its public fields to live UI objects and wakes it. Each test then
 * sets PlayerPrefs, presses buttons, and checks the scene each button loads, the preferences it
 * writes and the vibration count. Each test sets the preferences it depends on before it builds
 * the script under test.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : EngineTest
{
	/// <summary>
	/// Press receives Menu itself rather than a built menu, so this helper must build a fresh,
	/// fully wired menu each time it is called.
	/// </summary>
	static MainMenu Menu()
	{
		var menu = Make("Menu").AddComponent<MainMenu>();
		menu.volume = Live<Image>("Volume").gameObject;
		menu.mute = Live<Image>("Mute").gameObject;
		return Wake(menu);
	}

	[Fact]
	public void MainMenuShowsTheVolumeIconDefaultsFixedModeAndItsButtonsLoadTheirScreens()
	{
		// With no MusicVolume saved, the menu shows the mute icon. After 0.5 is saved, a fresh
		// menu shows the volume icon and hides mute, and Fixed_Mode is stored as the string False.
		Assert.True(Menu().mute.GetComponent<Image>().enabled);
		PlayerPrefs.SetFloat("MusicVolume", 0.5f);
		MainMenu menu = Menu();
		Assert.True(menu.volume.GetComponent<Image>().enabled);
		Assert.False(menu.mute.GetComponent<Image>().enabled);
		Assert.Equal("False", PlayerPrefs.GetString("Fixed_Mode"));

		// Without a saved ThisLevel, LoadGame opens the introduction, and that single press brings
		// the vibration total to 50. Once ThisLevel holds Level_5, the same button resumes that
		// level instead.
		Assert.Equal("Introduction", Press(Menu, m => m.LoadGame()));
		Assert.Equal(50, Vibrated);
		PlayerPrefs.SetString("ThisLevel", "Level_5");
		Assert.Equal("Level_5", Press(Menu, m => m.LoadGame()));
		Assert.Equal("LevelSelect_1", Press(Menu, m => m.LevelSelectMenu()));
		Assert.Equal("SettingsMenu", Press(Menu, m => m.SettingsPage()));
		Assert.Equal("MusicControl", Press(Menu, m => m.MusicControl()));
		Assert.Equal("Credits", Press(Menu, m => m.CreditsPage()));

		// The Everyplay button shows its overlay, and Escape then needs one 0.05 second step to
		// reach the quit screen.
		Press(Menu, m => m.EveryPlayModule());
		Assert.True(Everyplay.OverlayShown);
		Input.PressKey(KeyCode.Escape);
		Host.Step(0.05f);
		Assert.Equal("QuitGameMenu", Level);
	}

	[Fact]
	public void AButtonDoesNotVibrateWhenVibrationIsOff()
	{
		// Vibration stored as the string False turns the pulse off, so the counter stays at 0
		// after a press.
		PlayerPrefs.SetString("Vibration", "False");
		Press(Menu, m => m.CreditsPage());
		Assert.Equal(0, Vibrated);
	}

	static LevelSelect Select() { return Live<LevelSelect>("LevelSelect"); }

	[Fact]
	public void LevelSelectLoadsEachLevelAndMovesAmongItsPages()
	{
		// LoadLevel_1 to LoadLevel_26 are looked up by name through reflection. Renaming or
		// removing one makes GetMethod return null, and the Invoke then throws.
		for (int n = 1; n <= 26; n++)
			Assert.Equal("Level_" + n, Press(Select, s => typeof(LevelSelect).GetMethod("LoadLevel_" + n).Invoke(s, null)));
		// NextPage, NextPage2 and NextPage3 lead to pages 2, 3 and 4. The three previous buttons
		// lead back to pages 1, 2 and 3.
		Assert.Equal("LevelSelect_2", Press(Select, s => s.NextPage()));
		Assert.Equal("LevelSelect_3", Press(Select, s => s.NextPage2()));
		Assert.Equal("LevelSelect_4", Press(Select, s => s.NextPage3()));
		Assert.Equal("LevelSelect_1", Press(Select, s => s.PreviousPage()));
		Assert.Equal("LevelSelect_2", Press(Select, s => s.PreviousPage2()));
		Assert.Equal("LevelSelect_3", Press(Select, s => s.PreviousPage3()));
		Assert.Equal("MainMenu", Press(Select, s => s.MainMenuLevel()));
	}

	/// <summary>
	/// Checks the unlock page T for levels first to last. Every level button starts locked and
	/// every cube marker hidden; only the last level is then unlocked and only the first has its
	/// cube. T must unlock the last level and show the first level's marker while leaving the other
	/// two states unchanged. For the final page, first is 25 and last is 26.
	/// </summary>
	static void CheckPage<T>(int first, int last) where T : Component, new()
	{
		// Each call starts from Host.Reset, so that one test can check all four pages in turn.
		Host.Reset();
		for (int n = first; n <= last; n++)
		{
			Live<Button>("Level" + n).interactable = false;
			Live<Image>("Level" + n + "Button").enabled = false;
			// The marker object gets its own Button, disabled, so the assertions below can tell
			// whether the page turned it on.
			GameObject.Find("Level" + n + "Button").AddComponent<Button>().enabled = false;
		}
		PlayerPrefs.SetInt("Level_" + last + "_Unlocked", 1);
		PlayerPrefs.SetInt("Level_" + first + "_Cube", 1);
		Live<T>("Page");
		Assert.True(GameObject.Find("Level" + last).GetComponent<Button>().interactable);
		Assert.False(GameObject.Find("Level" + first).GetComponent<Button>().interactable);
		GameObject found = GameObject.Find("Level" + first + "Button"), missing = GameObject.Find("Level" + last + "Button");
		Assert.True(found.GetComponent<Image>().enabled && found.GetComponent<Button>().enabled);
		Assert.False(missing.GetComponent<Image>().enabled || missing.GetComponent<Button>().enabled);
	}

	[Fact]
	public void EachUnlockPageOpensItsUnlockedLevelsAndShowsItsFoundCubes()
	{
		CheckPage<LevelUnlockFirst>(1, 8);
		CheckPage<LevelUnlockSecond>(9, 16);
		CheckPage<LevelUnlockThird>(17, 24);
		CheckPage<LevelUnlockFourth>(25, 26);
	}

	static SettingsScript Settings()
	{
		var settings = Make("Settings").AddComponent<SettingsScript>();
		// The toggle starts on, so with no Fixed_Mode saved a fresh script stores True from it.
		// The tutorial button starts locked.
		settings.controllerOptionBox = Live<Toggle>("FixedMode");
		settings.controllerOptionBox.isOn = true;
		settings.cubeCountText = Live<Text>("CubeCount");
		settings.lifeCountText = Live<Text>("LifeCount");
		Live<Button>("TutorialButton").interactable = false;
		return Wake(settings);
	}

	[Fact]
	public void SettingsKeepTheControllerModeShowTheCountsAndOpenTheTutorial()
	{
		// No New_Life_Count is saved here, so the life count shows 3, while the cube count shows
		// the saved 4.
		PlayerPrefs.SetInt("CubeCount", 4);
		SettingsScript settings = Settings();
		Assert.Equal("True", PlayerPrefs.GetString("Fixed_Mode"));
		Assert.False(GameObject.Find("TutorialButton").GetComponent<Button>().interactable);
		Assert.Equal("4", settings.cubeCountText.text);
		Assert.Equal("3", settings.lifeCountText.text);

		// Turning the toggle off and calling SetToggle saves False. After a reset, a saved False
		// turns the toggle off, the Level_Tutorial_Unlocked flag makes the tutorial button
		// interactable, and a saved life count of 5 is shown.
		settings.controllerOptionBox.isOn = false;
		settings.SetToggle();
		Assert.Equal("False", PlayerPrefs.GetString("Fixed_Mode"));
		Host.Reset();
		PlayerPrefs.SetString("Fixed_Mode", "False");
		PlayerPrefs.SetInt("Level_Tutorial_Unlocked", 1);
		PlayerPrefs.SetInt("New_Life_Count", 5);
		settings = Settings();
		Assert.False(settings.controllerOptionBox.isOn);
		Assert.True(GameObject.Find("TutorialButton").GetComponent<Button>().interactable);
		Assert.Equal("5", settings.lifeCountText.text);

		Assert.Equal("MainMenu", Press(Settings, s => s.BackButtonSet()));
		Assert.Equal("ResetGameMenu", Press(Settings, s => s.ResetDataScreen()));
		Assert.Equal("Level_Tutorial", Press(Settings, s => s.TutorialScreen()));
	}

	static MusicControlSet MusicPage()
	{
		var page = Make("MusicPage").AddComponent<MusicControlSet>();
		page.musicVolume = Live<Slider>("MusicVolumeSlide");
		page.vibrationBox = Live<Toggle>("Vibration");
		return Wake(page);
	}

	[Fact]
	public void MusicPageShowsAndSavesTheVolumeAndKeepsTheVibrationChoice()
	{
		// A saved volume of 0.3 sets the slider, and with no Vibration saved, waking the page
		// stores False.
		PlayerPrefs.SetFloat("MusicVolume", 0.3f);
		AudioSource music = StoryTests.MenuMusic().GetComponent<AudioSource>();
		MusicControlSet page = MusicPage();
		Assert.Equal(0.3f, page.musicVolume.value);
		Assert.Equal("False", PlayerPrefs.GetString("Vibration"));

		// SaveMusicValues both writes the slider value to MusicVolume and applies it to the
		// running menu music.
		page.musicVolume.value = 0.8f;
		page.SaveMusicValues();
		Assert.Equal(0.8f, PlayerPrefs.GetFloat("MusicVolume"));
		Assert.Equal(0.8f, music.volume);

		page.vibrationBox.isOn = true;
		page.SetToggle();
		// A fresh page reads the saved vibration choice back into its toggle. With vibration on,
		// the back button adds the 50 pulse.
		Assert.True(MusicPage().vibrationBox.isOn);
		Assert.Equal("MainMenu", Press(MusicPage, p => p.BackToMenu()));
		Assert.Equal(50, Vibrated);
	}

	static ResetGameScript ResetScreen()
	{
		var reset = Make("Reset").AddComponent<ResetGameScript>();
		// dataReset starts inactive, so the assertion after ResetData shows that it was activated.
		reset.dataReset = new GameObject("DataReset");
		reset.dataReset.SetActive(false);
		return Wake(reset);
	}

	[Fact]
	public void ResetWipesTheSaveAndAChosenVolumeSurvivesTheNextLaunch()
	{
		PlayerPrefs.SetInt("CubeCount", 5);
		StoryTests.MenuMusic();
		ResetGameScript reset = ResetScreen();
		// ResetData removes the menu music, shows dataReset, clears CubeCount and restores
		// MusicVolume to 0.5. The settings menu then loads between 1.4 and 1.6 seconds later.
		reset.ResetData();
		Assert.Null(GameObject.Find("MenuMusicObject"));
		Assert.True(reset.dataReset.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("CubeCount"));
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("MusicVolume"));
		Run(1.4f);
		Assert.Equal("", Level);
		Run(0.2f);
		Assert.Equal("SettingsMenu", Level);

		// A volume chosen after the reset, here 0.8, is kept by the next splash screen rather than
		// being set back to 0.5.
		PlayerPrefs.SetFloat("MusicVolume", 0.8f);
		SplashTests.Splash();
		Host.Step(0.05f);
		Assert.Equal(0.8f, PlayerPrefs.GetFloat("MusicVolume"));

		Assert.Equal("SettingsMenu", Press(ResetScreen, r => r.ResetDataNo()));
	}

	[Fact]
	public void QuitYesQuitsAndNoGoesBackToTheMenu()
	{
		// QuitGameNo returns to the main menu without a quit request, while QuitGameYes raises
		// Host.QuitRequested.
		Func<QuitGameScript> quit = () => Live<QuitGameScript>("Quit");
		Assert.Equal("MainMenu", Press(quit, q => q.QuitGameNo()));
		Assert.False(Host.QuitRequested);
		Press(quit, q => q.QuitGameYes());
		Assert.True(Host.QuitRequested);
	}
}
