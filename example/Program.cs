// Starts the game's first scene, the splash screen, on the engine stand-in: it builds the scene's
// objects as the scene would, then runs frames until the game loads the main menu.
using System;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	static void Main()
	{
		Host.Reset();
		Host.OpenLevel("SplashScreen");

		var canvas = new GameObject("Canvas");
		canvas.SetActive(false);
		Text blankText = new GameObject("BlankText").AddComponent<Text>();
		blankText.transform.parent = canvas.transform;
		canvas.AddComponent<SplashScreenScript>().blankText = blankText;
		canvas.SetActive(true);

		string shown = "";
		while (Application.loadedLevelName == "SplashScreen")
		{
			Host.Step(0.05f);
			if (blankText.text != shown)
				Console.WriteLine(Time.time.ToString("0.00") + " s  " + (shown = blankText.text));
		}
		Console.WriteLine(Time.time.ToString("0.00") + " s  loaded " + Application.loadedLevelName);
	}
}
