/*
 * Checks the story scenes and the music objects. The introduction and ending scripts move the main
 * camera along x in multiples of 18 and load the next scene after a delay. Each music script keeps
 * a single copy across scene loads, takes its volume from the saved MusicVolume, and removes the
 * music of earlier screens. Ending and MenuMusic are public so that other test classes can reuse
 * them.
 */
using UnityEngine;
using Xunit;

public class StoryTests : EngineTest
{
	[Fact]
	public void TheIntroductionStepsThroughItsSlidesAndEndsInTheTutorial()
	{
		Host.OpenLevel("Introduction");
		Transform camera = Live<Camera>("MainCamera", "MainCamera").transform;
		var intro = Make("Introduction").AddComponent<IntroductionScript>();
		// The tutorial canvas is a prefab, so the tutorial button instantiates it as
		// TutorialCanvas(Clone). The initial canvas is a plain object that the same button
		// removes.
		intro.introCanvas = Host.Prefab("TutorialCanvas");
		intro.introInitialCanvas = new GameObject("IntroCanvas");
		Wake(intro);
		var effect = Make("KingDeath").AddComponent<IntroKingDeathEffect>();
		effect.blockKingDeathEffect = new GameObject("KingDeathEffect");
		effect.blockTwoLegFall = Live<Rigidbody2D>("BlockTwoLegFall").gameObject;
		Wake(effect);
		Rigidbody2D fall = effect.blockTwoLegFall.GetComponent<Rigidbody2D>();
		Host.Step(0.05f);

		intro.IntroTutorialButton();
		Host.Step(0.05f);
		Assert.NotNull(GameObject.Find("TutorialCanvas(Clone)"));
		Assert.Null(GameObject.Find("IntroCanvas"));

		// Previous does nothing on the first slide, at x = 0, and each next moves 18 to the right.
		// The king death effect shown at 18 is hidden again on the following slide.
		intro.IntroPreviousButton();
		Assert.Equal(0, camera.position.x);
		intro.IntroNextButton();
		Host.Step(0.05f);
		Assert.Equal(18, camera.position.x);
		Assert.True(effect.blockKingDeathEffect.activeSelf);
		intro.IntroNextButton();
		Host.Step(0.05f);
		Assert.False(effect.blockKingDeathEffect.activeSelf);
		intro.IntroPreviousButton();
		Assert.Equal(18, camera.position.x);
		// From 18, three more slides reach 18 + 3 × 18 = 72 after the 1.5 second wait, with the
		// falling block still kinematic.
		for (int i = 0; i < 3; i++)
			intro.IntroNextButton();
		Run(1.5f);
		Assert.Equal(72, camera.position.x);
		Assert.True(fall.isKinematic);
		Assert.Equal("Introduction", Level);

		// Two more presses end at 90, and the next step releases the falling block. The tutorial
		// then loads between 0.9 and 1.1 seconds later.
		intro.IntroNextButton();
		intro.IntroNextButton();
		Assert.Equal(90, camera.position.x);
		Host.Step(0.05f);
		Assert.False(fall.isKinematic);
		Run(0.9f);
		Assert.Equal("Introduction", Level);
		Run(0.2f);
		Assert.Equal("Level_Tutorial", Level);
	}

	public static EndingScript Ending()
	{
		Host.OpenLevel("Ending");
		// The menu music object exists here so the test can see the ending remove it.
		Live<AudioSource>("MenuMusicObject");
		LevelTests.DeathCount();
		Live<Camera>("MainCamera", "MainCamera");
		var ending = Make("EndingObject").AddComponent<EndingScript>();
		ending.canvasEnding = new GameObject("EndingCanvas");
		ending.controllerEnding = new GameObject("CFController");
		ending.blockWazeerDeath = new GameObject("WazeerDeath");
		ending.blockSwordEnding = Make("SwordEnding");
		return Wake(ending);
	}

	[Fact]
	public void TheEndingFollowsTheCameraAndEndsInTheCredits()
	{
		EndingScript ending = Ending();
		Transform camera = GameObject.Find("MainCamera").transform;
		PlayerRespawn lives = GameObject.Find("DeathCount").GetComponent<PlayerRespawn>();
		Assert.Null(GameObject.Find("MenuMusicObject"));
		// The ending leaves the death counter with noOfLives 1 and lives 0, and after one step it
		// shows only its canvas.
		Assert.Equal(1, lives.noOfLives);
		Assert.Equal(0, lives.lives);
		Host.Step(0.05f);
		Assert.True(ending.canvasEnding.activeSelf);
		Assert.False(ending.controllerEnding.activeSelf || ending.blockSwordEnding.activeSelf);

		ending.EndingNextButton();
		Host.Step(0.05f);
		Assert.Equal(18, camera.position.x);
		Assert.False(ending.canvasEnding.activeSelf);
		Assert.True(ending.controllerEnding.activeSelf && ending.blockSwordEnding.activeSelf);

		// WazeerDeath moves the camera from 18 to 36, shows the death block and hides the
		// controller. About four seconds later the camera moves on to 54 and the canvas returns.
		ending.WazeerDeath();
		Host.Step(0.05f);
		Assert.Equal(36, camera.position.x);
		Assert.True(ending.blockWazeerDeath.activeSelf);
		Assert.False(ending.controllerEnding.activeSelf);
		Run(3.9f);
		Assert.Equal(36, camera.position.x);
		Run(0.2f);
		Assert.Equal(54, camera.position.x);
		Assert.True(ending.canvasEnding.activeSelf);
		Run(3.5f);
		Assert.Equal("Ending", Level);

		// Three presses end at 90, and the credits load between 2.9 and 3.1 seconds later.
		ending.EndingNextButton();
		ending.EndingNextButton();
		ending.EndingNextButton();
		Assert.Equal(90, camera.position.x);
		Run(2.9f);
		Assert.Equal("Ending", Level);
		Run(0.2f);
		Assert.Equal("Credits", Level);
	}

	internal static MusicMenuControl MenuMusic()
	{
		var music = Make("MenuMusicObject").AddComponent<MusicMenuControl>();
		music.gameObject.AddComponent<AudioSource>();
		return Wake(music);
	}

	[Fact]
	public void MenuMusicKeepsOneCopyAcrossLoadsAndFollowsTheVolume()
	{
		PlayerPrefs.SetFloat("MusicVolume", 0.4f);
		MusicMenuControl first = MenuMusic();
		Assert.Equal(0.4f, first.GetComponent<AudioSource>().volume);
		// After a scene load the first music object remains. A new one woken afterwards is
		// destroyed, which Unity's overloaded == null reports.
		Application.LoadLevel("MainMenu");
		Host.Step(0.05f);
		MusicMenuControl second = MenuMusic();
		Host.Step(0.05f);
		Assert.True(second == null);
		Assert.Equal(first, GameObject.Find("MenuMusicObject").GetComponent<MusicMenuControl>());

		PlayerPrefs.SetFloat("MusicVolume", 0.9f);
		first.SetMusicVolume();
		Assert.Equal(0.9f, first.GetComponent<AudioSource>().volume);
		// Once the first copy is destroyed, a newly woken one becomes the static control instance.
		UnityEngine.Object.DestroyImmediate(first.gameObject);
		MusicMenuControl third = MenuMusic();
		Host.Step(0.05f);
		Assert.Equal(third, MusicMenuControl.control);

		// MusicControlGet sets its AudioSource to the saved 0.9 volume when woken.
		var effects = Make("Effects").AddComponent<AudioSource>();
		effects.gameObject.AddComponent<MusicControlGet>();
		Assert.Equal(0.9f, Wake(effects).volume);
	}

	static GameObject Melody(string name, GameObject parent, bool playing)
	{
		var melody = Live<AudioSource>(name, parent: parent);
		// Each clip lasts 2 seconds, which sets when the initial melody ends.
		melody.clip = new AudioClip { length = 2 };
		if (playing)
			melody.Play();
		return melody.gameObject;
	}

	static T Music<T>(string name) where T : MonoBehaviour, new()
	{
		GameObject music = Make(name);
		music.AddComponent<BoxCollider2D>();
		var script = music.AddComponent<T>();
		// The three melody fields are set by name through reflection, so each script type used
		// here must keep public fields with these names. Otherwise GetField returns null and
		// SetValue throws.
		typeof(T).GetField("initialMelody").SetValue(script, Melody("Initial", music, true));
		typeof(T).GetField("loopingMelody").SetValue(script, Melody("Looping", music, false));
		typeof(T).GetField("finalMelody").SetValue(script, Melody("Final", music, false));
		return Wake(script);
	}

	/// <summary>
	/// Checks the melody sequence shared by the level and intro music. Final plays at the saved 0.6
	/// volume, and the 2 second initial clip stops between 1.9 and 2.1 seconds. The loop starts
	/// between 6.9 and 7.1 seconds, and a player touch switches from loop to final only once: a
	/// second touch after final is stopped does not restart it.
	/// </summary>
	static void CheckMelodies(MonoBehaviour music)
	{
		AudioSource initial = music.transform.Find("Initial").GetComponent<AudioSource>();
		AudioSource looping = music.transform.Find("Looping").GetComponent<AudioSource>();
		AudioSource final = music.transform.Find("Final").GetComponent<AudioSource>();
		Assert.Equal(0.6f, final.volume);
		Run(1.9f);
		Assert.True(initial.isPlaying);
		Run(0.2f);
		Assert.False(initial.isPlaying);
		Run(4.8f);
		Assert.False(looping.isPlaying);
		Run(0.2f);
		Assert.True(looping.isPlaying);

		Touch(music, Player());
		Assert.True(final.isPlaying);
		Assert.False(looping.isPlaying);
		final.Stop();
		Touch(music, Player());
		Assert.False(final.isPlaying);
	}

	[Fact]
	public void LevelMusicReplacesTheMenuAndIntroMusicAndMovesFromIntroToLoopToFinal()
	{
		// Level music removes both the menu music and the intro music objects.
		PlayerPrefs.SetFloat("MusicVolume", 0.6f);
		MenuMusic();
		Live<AudioSource>("IntroMusicObject");
		CheckMelodies(Music<MusicLevelControl>("LevelMusic"));
		Assert.Null(GameObject.Find("MenuMusicObject"));
		Assert.Null(GameObject.Find("IntroMusicObject"));
	}

	[Fact]
	public void IntroMusicPlaysThroughTheTutorialAndIsGoneAtLevelOne()
	{
		PlayerPrefs.SetFloat("MusicVolume", 0.6f);
		Host.OpenLevel("Introduction");
		MenuMusic();
		MusicIntroScript intro = Music<MusicIntroScript>("IntroMusicObject");
		Assert.Null(GameObject.Find("MenuMusicObject"));
		// A second intro music object is destroyed within a step, and the first carries on into
		// the tutorial. Two steps after Level_1 loads, it is gone.
		MusicIntroScript copy = Music<MusicIntroScript>("IntroMusicObject");
		Host.Step(0.05f);
		Assert.True(copy == null);
		Application.LoadLevel("Level_Tutorial");
		Host.Step(0.05f);
		CheckMelodies(intro);

		Application.LoadLevel("Level_1");
		Host.Step(0.05f);
		Host.Step(0.05f);
		Assert.Null(GameObject.Find("IntroMusicObject"));
	}

	[Fact]
	public void EndingMusicKeepsOneCopyAndStopsLoopingInTheCredits()
	{
		PlayerPrefs.SetFloat("MusicVolume", 0.7f);
		// The volume is taken from MusicVolume, 0.7, as soon as the control is added. After
		// Credits loads, looping stays on for one step and is off after the second, while the
		// object itself remains.
		AudioSource music = Live<AudioSource>("EndingMusicObject");
		music.loop = true;
		music.gameObject.AddComponent<MusicEndingControl>();
		Assert.Equal(0.7f, music.volume);
		var copy = Live<AudioSource>("EndingMusicObject").gameObject.AddComponent<MusicEndingControl>();
		Host.Step(0.05f);
		Assert.True(copy == null);
		Application.LoadLevel("Credits");
		Host.Step(0.05f);
		Assert.True(music.loop);
		Host.Step(0.05f);
		Assert.False(music.loop);
		Assert.NotNull(GameObject.Find("EndingMusicObject"));
	}
}
