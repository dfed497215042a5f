/*
 * Checks the scripts that run through a level: the start-of-level save, the title, the lives text,
 * the hidden cube, the life pieces, the level-end sequence and its panel. Each helper opens a
 * level, builds a script's objects inactive, wires its fields and wakes it. The tests then read
 * PlayerPrefs, texts, active flags and the replay recording. Save and Title reset the engine
 * themselves, so one test can build the scene once per level. The other helpers build on the
 * current scene, so a test can reload a level and read what an earlier pass saved.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : EngineTest
{
	/// <summary>
	/// Fixed_Mode is stored before the SaveGame wakes, and the stick checks below follow it;
	/// nextLevelName is always Level_4.
	/// </summary>
	static SaveGame Save(string level, string fixedMode)
	{
		Host.Reset();
		Host.OpenLevel(level);
		PlayerPrefs.SetString("Fixed_Mode", fixedMode);
		var controller = Live<TouchController>("CFController");
		controller.sticks = new[] { new TouchStick(), new TouchStick() };
		var save = Make("SaveGame").AddComponent<SaveGame>();
		save.levelName = level;
		save.nextLevelName = "Level_4";
		save.controllerType = controller.gameObject;
		return Wake(save);
	}

	[Fact]
	public void ALevelStartSetsTheSticksStartsRecordingAndSavesTheProgress()
	{
		// With Fixed_Mode True the second stick is enabled and shown. Level_3 starts recording,
		// marks itself unlocked, and saves itself as ThisLevel and Level_4 as LatestLevel.
		TouchStick[] sticks = Save("Level_3", "True").controllerType.GetComponent<TouchController>().sticks;
		Assert.False(sticks[0].enabled || sticks[0].visible);
		Assert.True(sticks[1].enabled && sticks[1].visible);
		Assert.True(Everyplay.IsRecording());
		Assert.Equal(1, PlayerPrefs.GetInt("Level_3_Unlocked"));
		Assert.Equal("Level_4", PlayerPrefs.GetString("LatestLevel"));
		Assert.Equal("Level_3", PlayerPrefs.GetString("ThisLevel"));

		// Fixed_Mode False selects the first stick, and Introduction, Level_Tutorial and Ending
		// start no recording.
		sticks = Save("Introduction", "False").controllerType.GetComponent<TouchController>().sticks;
		Assert.True(sticks[0].enabled && sticks[0].visible);
		Assert.False(sticks[1].enabled || sticks[1].visible);
		Assert.False(Everyplay.IsRecording());
		foreach (string level in new[] { "Level_Tutorial", "Ending" })
		{
			Save(level, "False");
			Assert.False(Everyplay.IsRecording());
		}
	}

	static Text Title(string level)
	{
		Host.Reset();
		Host.OpenLevel(level);
		var text = Live<Text>("LevelName");
		text.gameObject.AddComponent<LevelNameUI>();
		Host.Step(0.05f);
		return text;
	}

	[Fact]
	public void TheTitleNamesTheDungeonAndTagsTheReplayAfterASecond()
	{
		Assert.Equal("DUNGEON 12", Title("Level_12").text);
		// The title is set on the first frame, but the replay's level_name metadata is set only
		// between 0.9 and 1.1 s later.
		Run(0.9f);
		Assert.Empty(Everyplay.Metadata);
		Run(0.2f);
		Assert.Equal("DUNGEON 12", Everyplay.Metadata["level_name"]);
		Assert.Equal("DUNGEON 0", Title("Level_Tutorial").text);
		Assert.Equal("DUNGEON 29", Title("BonusLevel_3").text);
	}

	internal static PlayerRespawn DeathCount()
	{
		// A lives counter tagged LivesLeft, with its default values, woken at once.
		return Wake(Make("DeathCount", "LivesLeft").AddComponent<PlayerRespawn>());
	}

	[Fact]
	public void TheLivesTextFollowsTheLivesLeft()
	{
		PlayerRespawn lives = DeathCount();
		// lives counts deaths: in DeathTests one death gives lives 1 and livesLeft 2, and this
		// text reads 2, the lives left.
		lives.lives = 1;
		var text = Live<Text>("Lives");
		text.gameObject.AddComponent<LifeUI>();
		Host.Step(0.05f);
		Assert.Equal("2", text.text);
	}

	/// <summary>
	/// The spawner sits at (4, 2, 0), and the cube icon's Image and Button start disabled so the
	/// test can see the spawner turn them on.
	/// </summary>
	static CubeSpawnScript Cube(string level)
	{
		Host.OpenLevel(level);
		var spawn = Make("CubeSpawn").AddComponent<CubeSpawnScript>();
		spawn.transform.position = new Vector3(4, 2, 0);
		spawn.levelNameCube = level;
		spawn.theCube = Host.Prefab("Cube");
		spawn.cubeUI = Live<Image>("CubeUI").gameObject;
		spawn.cubeUI.GetComponent<Image>().enabled = false;
		spawn.cubeUI.AddComponent<Button>().enabled = false;
		return Wake(spawn);
	}

	[Fact]
	public void TheCubeSpawnsUntilItIsFoundAndIsCountedAndSaved()
	{
		PlayerPrefs.SetInt("CubeCount", 2);
		CubeSpawnScript spawn = Cube("Level_7");
		// On a first visit theCube is replaced by the clone placed at the spawner, and the icon
		// stays off.
		Assert.Equal(GameObject.Find("Cube(Clone)"), spawn.theCube);
		Assert.Equal(new Vector3(4, 2, 0), spawn.theCube.transform.position);
		Assert.False(spawn.cubeUI.GetComponent<Image>().enabled);
		// The count goes from 2 to 3, and Level_7_Cube is saved as 1.
		spawn.CubeCounter();
		spawn.CubeSave();
		Assert.Equal(3, PlayerPrefs.GetInt("CubeCount"));
		Assert.Equal(1, PlayerPrefs.GetInt("Level_7_Cube"));

		// On the next visit the saved cube spawns no clone and turns on the icon's Image and
		// Button.
		Application.LoadLevel("Level_7");
		Host.Step(0.05f);
		spawn = Cube("Level_7");
		Assert.Null(GameObject.Find("Cube(Clone)"));
		Assert.True(spawn.cubeUI.GetComponent<Image>().enabled && spawn.cubeUI.GetComponent<Button>().enabled);

		// Level_Tutorial does not count its cube, so CubeCount stays at 3.
		Cube("Level_Tutorial").CubeCounter();
		Assert.Equal(3, PlayerPrefs.GetInt("CubeCount"));
	}

	/// <summary>
	/// Each pickup is a child of the LifeUP and shares its icon object with it, and the 1UPLife
	/// image starts off. One frame runs after Wake.
	/// </summary>
	static LifeUP LifePieces(string level)
	{
		Host.OpenLevel(level);
		DeathCount();
		Live<Image>("1UPLife").enabled = false;
		var lifeUp = Make("LifeUP").AddComponent<LifeUP>();
		lifeUp.lifePieceOne = Live<Image>("PieceOneIcon").gameObject;
		lifeUp.lifePieceTwo = Live<Image>("PieceTwoIcon").gameObject;
		lifeUp.lifePieceThree = Live<Image>("PieceThreeIcon").gameObject;
		Live<LifeUPOne>("PieceOne", parent: lifeUp.gameObject).lifePieceOne = lifeUp.lifePieceOne;
		Live<LifeUPTwo>("PieceTwo", parent: lifeUp.gameObject).lifePieceTwo = lifeUp.lifePieceTwo;
		Live<LifeUpThree>("PieceThree", parent: lifeUp.gameObject).lifePieceThree = lifeUp.lifePieceThree;
		Wake(lifeUp);
		Host.Step(0.05f);
		return lifeUp;
	}

	/// <summary>
	/// Takes the pieces in the order three, one, two, so the life does not depend on taking them in
	/// order.
	/// </summary>
	static void CollectAll(LifeUP lifeUp, Collider2D player)
	{
		Touch(lifeUp.GetComponentInChildren<LifeUpThree>(), player);
		Touch(lifeUp.GetComponentInChildren<LifeUPOne>(), player);
		Host.Step(0.05f);
		Touch(lifeUp.GetComponentInChildren<LifeUPTwo>(), player);
		Host.Step(0.05f);
	}

	[Fact]
	public void ThreeLifePiecesInAnyOrderGiveOneLife()
	{
		LifeUP lifeUp = LifePieces("Level_5");
		PlayerRespawn deathCount = GameObject.Find("DeathCount").GetComponent<PlayerRespawn>();
		Collider2D player = Player();
		// After two pieces noOfLives is still 3. The taken pieces' icons show, the untaken
		// second's does not, and a taken pickup is removed.
		Touch(lifeUp.GetComponentInChildren<LifeUpThree>(), player);
		Touch(lifeUp.GetComponentInChildren<LifeUPOne>(), player);
		Host.Step(0.05f);
		Assert.Equal(3, deathCount.noOfLives);
		Assert.True(lifeUp.lifePieceThree.GetComponent<Image>().enabled);
		Assert.False(lifeUp.lifePieceTwo.GetComponent<Image>().enabled);
		Assert.Null(GameObject.Find("PieceThree"));
		Touch(lifeUp.GetComponentInChildren<LifeUPTwo>(), player);
		Host.Step(0.05f);
		// The third piece raises noOfLives from 3 to 4, and in Level_5 nothing is saved under
		// Bonus_Level_Life_1.
		Assert.Equal(4, deathCount.noOfLives);
		Assert.Equal(0, PlayerPrefs.GetInt("Bonus_Level_Life_1"));
	}

	[Fact]
	public void ABonusLevelLifeIsSavedAndShownAgainOnTheNextVisit()
	{
		// The life is saved per bonus level. On the next visit the 1UPLife image is turned on from
		// that saved flag alone, with no piece collected.
		CollectAll(LifePieces("BonusLevel_2"), Player());
		Assert.Equal(1, PlayerPrefs.GetInt("Bonus_Level_Life_2"));
		Assert.True(GameObject.Find("1UPLife").GetComponent<Image>().enabled);
		Application.LoadLevel("BonusLevel_2");
		Host.Step(0.05f);
		LifePieces("BonusLevel_2");
		Assert.True(GameObject.Find("1UPLife").GetComponent<Image>().enabled);
	}

	/// <summary>
	/// Recording is started before Wake so the end sequence has a recording to stop. The end
	/// markers start inactive, and the player carries the Rigidbody2D and the
	/// CharacterControlScript whose maxSpeed the sequence lowers.
	/// </summary>
	static LevelEnd End(string level)
	{
		Host.OpenLevel(level);
		Live<Camera>("MainCamera", "MainCamera");
		var end = Make("LevelEnd").AddComponent<LevelEnd>();
		end.gameObject.AddComponent<BoxCollider2D>();
		end.endCenter = Make("EndCenter");
		end.endLeft = Make("EndLeft");
		end.endRight = Make("EndRight");
		end.mainCanvas = new GameObject("MainCanvas");
		end.levelEndCanvas = Host.Prefab("LevelEndCanvas");
		end.bonusEndCanvas = Host.Prefab("BonusEndCanvas");
		end.mainPlayer = Player().gameObject;
		end.mainPlayer.AddComponent<Rigidbody2D>();
		end.mainPlayer.AddComponent<CharacterControlScript>();
		Everyplay.StartRecording();
		return Wake(end);
	}

	[Fact]
	public void TheLevelEndRunsItsSequenceOnceOnThePlayer()
	{
		LevelEnd end = End("Level_3");
		Touch(end, Live<BoxCollider2D>("Spear", "Spear"));
		Assert.False(end.endCenter.activeSelf);
		Touch(end, end.mainPlayer.GetComponent<Collider2D>());
		Assert.True(end.endCenter.activeSelf && end.endLeft.activeSelf && end.endRight.activeSelf);
		// The player's touch shows all three end markers and requests this vibration pattern.
		Assert.Equal(new long[] { 0, 300, 1200, 300 }, VibrationManager.LastPattern);
		// maxSpeed is 10 at 0.2 s and 0 by 0.3 s. At 1.3 s recording has stopped with the main
		// canvas still on. By 1.55 s that canvas has given way to the level-end one, the camera is
		// at x 135 and the sharing modal is open.
		Run(0.2f);
		Assert.Equal(10, end.mainPlayer.GetComponent<CharacterControlScript>().maxSpeed);
		Run(0.1f);
		Assert.Equal(0, end.mainPlayer.GetComponent<CharacterControlScript>().maxSpeed);
		Run(1f);
		Assert.False(Everyplay.IsRecording());
		Assert.True(end.mainCanvas.activeSelf);
		Run(0.25f);
		Assert.False(end.mainCanvas.activeSelf);
		Assert.NotNull(GameObject.Find("LevelEndCanvas(Clone)"));
		Assert.Equal(135, GameObject.Find("MainCamera").transform.position.x);
		Assert.True(Everyplay.SharingModalOpen);

		// With endCenter turned off by hand, a second touch leaves it off, so the sequence runs
		// only once.
		end.endCenter.SetActive(false);
		Touch(end, end.mainPlayer.GetComponent<Collider2D>());
		Assert.False(end.endCenter.activeSelf);
	}

	[Fact]
	public void ABonusLevelEndsOnItsOwnCanvasAndTheTutorialOffersNoSharing()
	{
		// A bonus level ends on BonusEndCanvas with the camera at x 80, while the tutorial uses
		// the level-end canvas but opens no sharing modal.
		LevelEnd end = End("BonusLevel_1");
		Touch(end, end.mainPlayer.GetComponent<Collider2D>());
		Run(1.6f);
		Assert.NotNull(GameObject.Find("BonusEndCanvas(Clone)"));
		Assert.Equal(80, GameObject.Find("MainCamera").transform.position.x);

		Host.Reset();
		end = End("Level_Tutorial");
		Touch(end, end.mainPlayer.GetComponent<Collider2D>());
		Run(1.6f);
		Assert.NotNull(GameObject.Find("LevelEndCanvas(Clone)"));
		Assert.False(Everyplay.SharingModalOpen);
	}

	/// <summary>
	/// The cube icon's Image and Button start disabled. Each call reads the PlayerPrefs as they
	/// stand, so tests set them before building.
	/// </summary>
	static LevelEndUIScript Panel(string level)
	{
		Host.OpenLevel(level);
		var panel = Make("LevelEndCanvas").AddComponent<LevelEndUIScript>();
		panel.levelEndCubeUI = Live<Image>("CubeIcon").gameObject;
		panel.levelEndCubeUI.GetComponent<Image>().enabled = false;
		panel.levelEndCubeUI.AddComponent<Button>().enabled = false;
		panel.ShareReplayButton = new GameObject("ShareReplayButton");
		return Wake(panel);
	}

	[Fact]
	public void TheEndPanelShowsTheCubeAndGoesOnToTheLatestLevel()
	{
		PlayerPrefs.SetInt("Level_4_Cube", 1);
		Assert.True(Panel("Level_4").levelEndCubeUI.GetComponent<Button>().enabled);
		Assert.False(Panel("Level_5").levelEndCubeUI.GetComponent<Image>().enabled);
		// NextLevel loads LatestLevel, or Level_1 while none is saved.
		Assert.Equal("Level_1", Press(() => Panel("Level_4"), p => p.NextLevel()));
		PlayerPrefs.SetString("LatestLevel", "Level_5");
		Assert.Equal("Level_5", Press(() => Panel("Level_4"), p => p.NextLevel()));

		PlayerPrefs.SetInt("Level_Tutorial_Cube", 1);
		// The tutorial hides the share button, though LevelEndShare still opens the modal, and
		// NextLevel resets Level_Tutorial_Cube to 0.
		LevelEndUIScript tutorial = Panel("Level_Tutorial");
		Assert.False(tutorial.ShareReplayButton.activeSelf);
		tutorial.LevelEndShare();
		Assert.True(Everyplay.SharingModalOpen);
		tutorial.NextLevel();
		Host.Step(0.05f);
		Assert.Equal(0, PlayerPrefs.GetInt("Level_Tutorial_Cube"));
	}

	[Fact]
	public void ABonusLifeIsGrantedOnlyOnce()
	{
		PlayerPrefs.SetInt("New_Life_Count", 3);
		PlayerPrefs.SetInt("Bonus_Level_Life_3", 1);
		// With its life saved, two panel wakes in BonusLevel_3 show the icon and raise
		// New_Life_Count from 3 to 4 only.
		Assert.True(Panel("BonusLevel_3").levelEndCubeUI.GetComponent<Image>().enabled);
		Panel("BonusLevel_3");
		Assert.Equal(4, PlayerPrefs.GetInt("New_Life_Count"));
	}
}
