/*
 * Drives the death, extra-life, game-over, pause and restart scripts through whole sequences: each
 * helper opens a level, builds the objects a script reads, wires its fields and wakes it. A test
 * then triggers contacts, advances game time and checks lives, active flags, the loaded level, ads
 * and the replay recording. The Lives, Death and PlayerBody properties find DeathLevel's objects
 * by name, so they work only after DeathLevel has run. Each expected moment is checked by running
 * just short of it and then just past it.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class DeathTests : EngineTest
{
	/// <summary>
	/// The countdown Text sits on a child object, so a test finds it on the spawned clone with
	/// GetComponentInChildren.
	/// </summary>
	static GameObject ExtraLifeCanvas()
	{
		GameObject canvas = Host.Prefab("ExtraLifeCanvas");
		var countdown = new GameObject("Countdown");
		countdown.transform.parent = canvas.transform;
		canvas.AddComponent<ExtraLifeAd>().countdown = countdown.AddComponent<Text>();
		return canvas;
	}

	/// <summary>A level with the lives counter, the spawn point, the death sequence and a snail enemy.</summary>
	static EnemyHurt DeathLevel(string level = "Level_2")
	{
		Host.OpenLevel(level);
		// Tagged LivesLeft and given its extra-life object while still inactive, so the field is
		// in place before its Awake.
		var lives = Make("DeathCount", "LivesLeft").AddComponent<PlayerRespawn>();
		lives.extraLifeObject = ExtraLifeCanvas();
		Wake(lives);
		// The respawn position that the first test expects the player to be moved to.
		new GameObject("SpawnPoint") { tag = "SpawnPoint" }.transform.position = new Vector3(2, 1, 0);
		var death = Make("DeathObject").AddComponent<DeathScript>();
		death.touchController = Live<TouchController>("CFController").gameObject;
		death.pauseButton = Live<Button>("PauseButton").gameObject;
		death.playerBlock = Player().gameObject;
		death.playerDeathAnimation = Host.Prefab("DeathAnimation");
		Wake(death);
		return Live<EnemyHurt>("Snail");
	}

	static PlayerRespawn Lives { get { return GameObject.Find("DeathCount").GetComponent<PlayerRespawn>(); } }
	static DeathScript Death { get { return GameObject.Find("DeathObject").GetComponent<DeathScript>(); } }
	static Collider2D PlayerBody { get { return Death.playerBlock.GetComponent<Collider2D>(); } }

	[Fact]
	public void ADeathIsCountedAndThePlayerRespawnsAtTheSpawnPoint()
	{
		EnemyHurt snail = DeathLevel();
		DeathScript death = Death;
		// A collider that is not the player must leave the death count at 0.
		Touch(snail, Live<BoxCollider2D>("Rock"));
		Assert.Equal(0, Lives.lives);
		Touch(snail, PlayerBody);
		Assert.Equal(1, Lives.lives);
		Assert.Equal(2, Lives.livesLeft);
		Assert.Equal(250, Vibrated);
		Assert.False(death.playerBlock.activeSelf);
		Assert.False(death.touchController.GetComponent<TouchController>().enabled);
		Assert.False(death.pauseButton.GetComponent<Button>().interactable);
		Assert.NotNull(GameObject.Find("DeathAnimation(Clone)"));
		// Running 2.9 s and then 0.2 s places the death animation's removal between 2.9 and 3.1 s.
		// By then the player is at the spawn point but still hidden; it is back, with the controls
		// and the pause button, by 3.55 s.
		Run(2.9f);
		Assert.NotNull(GameObject.Find("DeathAnimation(Clone)"));
		Run(0.2f);
		Assert.Null(GameObject.Find("DeathAnimation(Clone)"));
		Assert.Equal(new Vector3(2, 1, 0), death.playerBlock.transform.position);
		Assert.False(death.playerBlock.activeSelf);
		Run(0.45f);
		Assert.True(death.playerBlock.activeSelf);
		Assert.True(death.touchController.GetComponent<TouchController>().enabled);
		Assert.True(death.pauseButton.GetComponent<Button>().interactable);
	}

	[Fact]
	public void AnEnemyBulletKillsThePlayerAndRemovesItself()
	{
		DeathLevel();
		var bullet = new GameObject("Bullet");
		// The bullet's collider is on a child, and the whole Bullet parent is expected to be gone
		// within 0.15 s.
		Touch(Live<EnemyWeaponDestroy>("BulletBody", parent: bullet), PlayerBody);
		Assert.Equal(1, Lives.lives);
		Assert.False(Death.playerBlock.activeSelf);
		Run(0.15f);
		Assert.Null(GameObject.Find("Bullet"));
	}

	[Fact]
	public void OutOfLivesTheExtraLifeCountsDownToGameOver()
	{
		// With New_Life_Count at 1 this death uses the last life, so the extra-life canvas
		// replaces the respawn.
		PlayerPrefs.SetInt("New_Life_Count", 1);
		EnemyHurt snail = DeathLevel();
		Everyplay.StartRecording();
		Touch(snail, PlayerBody);
		// Recording is paused by 2.6 s and the countdown reads 00:05 by 3.1 s. It reaches 00:00 at
		// 8.6 s while Level_2 is still loaded, and the game-over menu follows within 0.5 s with
		// recording stopped.
		Run(2.6f);
		Assert.True(Everyplay.IsPaused());
		Run(0.5f);
		Text countdown = GameObject.Find("ExtraLifeCanvas(Clone)").GetComponentInChildren<Text>();
		Assert.Equal("00:05", countdown.text);
		Run(5.5f);
		Assert.Equal("00:00", countdown.text);
		Assert.Equal("Level_2", Level);
		Assert.False(Death.playerBlock.activeSelf);
		Run(0.5f);
		Assert.Equal("GameOverMenu", Level);
		Assert.False(Everyplay.IsRecording() || Everyplay.IsPaused());
	}

	[Fact]
	public void TheExtraLifeButtonGivesOneMoreLifeAndTheNextTimeTheGameIsOver()
	{
		PlayerPrefs.SetInt("New_Life_Count", 1);
		EnemyHurt snail = DeathLevel();
		GameObject player = Death.playerBlock;
		Everyplay.StartRecording();
		// Initialised so that the ad shown by the extra-life button is recorded in
		// Advertisement.Shown.
		Advertisement.Initialize("game", false);
		Touch(snail, PlayerBody);
		Run(3.6f);
		// Called directly, as the canvas's button would call it; the canvas is expected to be gone
		// one frame later.
		GameObject.Find("ExtraLifeCanvas(Clone)").GetComponent<ExtraLifeAd>().ExtraLifeButton();
		Assert.Equal(2, Lives.noOfLives);
		Assert.True(player.activeSelf);
		Assert.True(Death.touchController.GetComponent<TouchController>().enabled);
		Assert.Equal(new[] { "EXTRA_LIFE_ZONE_ID" }, Advertisement.Shown);
		Assert.True(Everyplay.IsRecording());
		Host.Step(0.05f);
		Assert.Null(GameObject.Find("ExtraLifeCanvas(Clone)"));

		// The second death goes to game over without a new extra-life canvas.
		Touch(snail, player.GetComponent<Collider2D>());
		Run(3.05f);
		Assert.Null(GameObject.Find("ExtraLifeCanvas(Clone)"));
		Assert.Equal("GameOverMenu", Level);
	}

	[Fact]
	public void OutOfLivesInTheEndingReloadsTheEnding()
	{
		PlayerPrefs.SetInt("New_Life_Count", 1);
		// MusicEndingControl goes on the music object. When the last life is lost in Ending, the
		// music and the old snail are expected to be removed between 2.9 and 3.1 s, and Ending is
		// loaded again instead of the game-over menu.
		EnemyHurt snail = DeathLevel("Ending");
		Live<AudioSource>("EndingMusicObject").gameObject.AddComponent<MusicEndingControl>();
		Touch(snail, PlayerBody);
		Run(2.9f);
		Assert.Equal("Ending", Level);
		Assert.NotNull(GameObject.Find("EndingMusicObject"));
		Run(0.2f);
		Assert.Null(GameObject.Find("EndingMusicObject"));
		Assert.Null(GameObject.Find("Snail"));
		Assert.Equal("Ending", Level);

		// The level is rebuilt after the reload, and a further death leaves livesLeft at 0.
		snail = DeathLevel("Ending");
		Touch(snail, PlayerBody);
		Assert.Equal(0, Lives.livesLeft);
		Run(3.1f);
		Assert.Null(GameObject.Find("Snail"));
	}

	static GameOver GameOverScreen()
	{
		Host.OpenLevel("GameOverMenu");
		var screen = Make("GameOver").AddComponent<GameOver>();
		screen.ShareReplayButton = new GameObject("ShareReplayButton");
		return Wake(screen);
	}

	[Fact]
	public void GameOverOffersSharingThenAnAdAndRetriesTheLevel()
	{
		Advertisement.Initialize("game", false);
		PlayerPrefs.SetString("ThisLevel", "Level_6");
		// DestroyGameOver is expected to remove DeathCount even though DeathCount was marked
		// DontDestroyOnLoad.
		Object.DontDestroyOnLoad(Live<PlayerRespawn>("DeathCount"));
		Live<DestroyGameOver>("DestroyGameOver");
		Assert.Null(GameObject.Find("DeathCount"));

		GameOverScreen();
		// The game-over ad waits for the sharing modal to close and shows only once: a second open
		// and close adds no ad.
		Host.Step(0.05f);
		Assert.True(Everyplay.SharingModalOpen);
		Assert.Empty(Advertisement.Shown);
		Everyplay.CloseSharingModal();
		Assert.Equal(new[] { "GAME_OVER_ZONE_ID" }, Advertisement.Shown);
		Everyplay.ShowSharingModal();
		Everyplay.CloseSharingModal();
		Assert.Single(Advertisement.Shown);

		// Each Press builds a fresh screen, and Retry falls back to Level_1 when ThisLevel is
		// empty.
		Assert.Equal("Level_6", Press(GameOverScreen, g => g.Retry()));
		PlayerPrefs.SetString("ThisLevel", "");
		Assert.Equal("Level_1", Press(GameOverScreen, g => g.Retry()));
		Assert.Equal("MainMenu", Press(GameOverScreen, g => g.BackButtonGO()));
	}

	[Fact]
	public void AfterTheTutorialTheShareButtonIsHiddenAndTheAdShowsAtOnce()
	{
		Advertisement.Initialize("game", false);
		PlayerPrefs.SetString("ThisLevel", "Level_Tutorial");
		Live<AudioSource>("IntroMusicObject");
		// After the tutorial the share button is hidden from the start and the intro music is
		// removed. The ad shows on the first frame, with no modal.
		Assert.False(GameOverScreen().ShareReplayButton.activeSelf);
		Assert.Null(GameObject.Find("IntroMusicObject"));
		Host.Step(0.05f);
		Assert.False(Everyplay.SharingModalOpen);
		Assert.Equal(new[] { "GAME_OVER_ZONE_ID" }, Advertisement.Shown);
	}

	/// <summary>
	/// Opens Level_2 with the live pause button and touch controller that the pause menu switches
	/// off and on.
	/// </summary>
	internal static PauseMenu Pause()
	{
		Host.OpenLevel("Level_2");
		Live<Button>("PauseButton");
		Live<TouchController>("CFController");
		var pause = Make("PauseMenu").AddComponent<PauseMenu>();
		pause.pauseMenu = Host.Prefab("Canvas 1");
		return Wake(pause);
	}

	[Fact]
	public void PauseStopsTimeAudioControlsAndRecordingAndResumeUndoesIt()
	{
		Everyplay.StartRecording();
		PauseMenu pause = Pause();
		Button pauseButton = GameObject.Find("PauseButton").GetComponent<Button>();
		TouchController controller = GameObject.Find("CFController").GetComponent<TouchController>();
		// The title's one-second replay tag cannot fire while the time scale is 0. Metadata
		// therefore stays empty through 2 s of pause and fills within 1.05 s of Resume.
		Live<Text>("Title").gameObject.AddComponent<LevelNameUI>();
		Host.Step(0.05f);

		pause.PauseMenuCanvas();
		Assert.NotNull(GameObject.Find("Canvas 1(Clone)"));
		Assert.Equal(0, Time.timeScale);
		Assert.True(AudioListener.pause);
		Assert.False(controller.enabled || pauseButton.interactable);
		Assert.True(Everyplay.IsPaused());
		Run(2f);
		Assert.Empty(Everyplay.Metadata);

		pause.Resume();
		Assert.Equal(1, Time.timeScale);
		Assert.False(AudioListener.pause);
		Assert.True(controller.enabled && pauseButton.interactable);
		Assert.True(Everyplay.IsRecording());
		Run(1.05f);
		Assert.Null(GameObject.Find("Canvas 1(Clone)"));
		Assert.NotEmpty(Everyplay.Metadata);

		// Restart loads RestartScene and also stops the recording.
		Assert.Equal("RestartScene", Press(Pause, p => p.Restart()));
		Assert.False(Everyplay.IsRecording());
		Assert.Equal("MainMenu", Press(Pause, p => p.BackToMenu()));
	}

	[Fact]
	public void RestartReloadsTheSavedLevelAfterASecond()
	{
		// RestartScript loads ThisLevel between 0.9 and 1.1 s after it starts, or Level_1 when
		// ThisLevel is empty. Before that, Level still reads empty.
		PlayerPrefs.SetString("ThisLevel", "Level_8");
		Live<RestartScript>("Restart");
		Run(0.9f);
		Assert.Equal("", Level);
		Run(0.2f);
		Assert.Equal("Level_8", Level);
		PlayerPrefs.SetString("ThisLevel", "");
		Live<RestartScript>("Restart");
		Run(1.1f);
		Assert.Equal("Level_1", Level);
	}
}
