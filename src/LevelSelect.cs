/*
 * Drives scene navigation from menu buttons. Each public method starts a matching coroutine, and
 * that coroutine passes the stored vibration strength to VibrationManager.Vibrate and then loads
 * one fixed scene by name. The scenes are Level_1 to Level_26, the pages LevelSelect_1 to
 * LevelSelect_4, and MainMenu. The only shared state is vibrationValue. Awake sets it once when
 * the object loads, so every routine in this instance reads the same value. A change to the
 * preference made while this scene is open is only seen the next time a scene holding this
 * component loads.
 */
using UnityEngine;
using System.Collections;

public class LevelSelect : MonoBehaviour {

	/// <summary>
	/// Strength handed to VibrationManager.Vibrate on every click. It starts at 50 and becomes 0
	/// only when Awake finds vibration switched off.
	/// </summary>
	private int vibrationValue = 50;

	void Awake()
	{
		// When the key was never saved, GetString returns its default, which does not match
		// "False", so a fresh install keeps vibrationValue at 50.
		string VibrationStatus = PlayerPrefs.GetString("Vibration");
		// String.Equals here is ordinal and case-sensitive, so only the exact text "False" zeroes
		// the value. Stored text such as "false" or "0" leaves it at 50.
		if ( VibrationStatus.Equals("False") )
			vibrationValue = 0;
	}

	public void LoadLevel_1() {
		// StartCoroutine runs the routine body up to its first yield before returning, so the
		// vibration call and the scene load both happen during this click, in that order.
		StartCoroutine(LoadLevel_1Routine());
	}

	IEnumerator LoadLevel_1Routine() {
		// Vibrate runs before LoadLevel in every routine here. With vibration off it is still
		// called, with 0 rather than skipped.
		VibrationManager.Vibrate(vibrationValue);
		// The string must match a scene name included in the build. The same pattern holds through
		// LoadLevel_26, where method LoadLevel_N loads "Level_N", for example LoadLevel_14 loads
		// "Level_14".
		Application.LoadLevel("Level_1");
		// This is the routine's only yield, which makes the method an iterator that StartCoroutine
		// accepts. Nothing follows it.
		yield return new WaitForSeconds(0);
	}

	public void LoadLevel_2() {
		StartCoroutine(LoadLevel_2Routine());
	}
	
	IEnumerator LoadLevel_2Routine() {
		VibrationManager.Vibrate(vibrationValue);
		Application.LoadLevel("Level_2");
		yield return new WaitForSeconds(0);
	}

	public void LoadLevel_3() {
		StartCoroutine(LoadLevel_3Routine());
	}
	
	IEnumerator LoadLevel_3Routine() {
		VibrationManager.Vibrate(vibrationValue);
		Application.LoadLevel("Level_3");
		yield return new WaitForSeconds(0);
	}

	public void LoadLevel_4() {
		StartCoroutine(LoadLevel_4Routine());
	}
	
	IEnumerator LoadLevel_4Routine() {
		VibrationManager.Vibrate(vibrationValue);
		Application.LoadLevel("Level_4");
		yield return new WaitForSeconds(0);
	}

	public void LoadLevel_5() {
		StartCoroutine(LoadLevel_5Routine());
	}
	
	IEnumerator LoadLevel_5Routine() {
		VibrationManager.Vibrate(vibrationValue);
		Application.LoadLevel("Level_5");
		yield return new WaitForSeconds(0);
	}

	public void LoadLevel_6() {
		StartCoroutine(LoadLevel_6Routine());
	}
	
	IEnumerator LoadLevel_6Routine() {
		VibrationManager.Vibrate(vibrationValue);
		Application.LoadLevel("Level_6");
		yield return new WaitForSeconds(0);
	}

	public void LoadLevel_7() {
		StartCoroutine(LoadLevel_7Routine());
	}
	
	IEnumerator LoadLevel_7Routine() {
		VibrationManager.Vibrate(vibrationValue);
		Application.LoadLevel("Level_7");
		yield return new WaitForSeconds(0);
	}

	public void LoadLevel_8() {
		StartCoroutine(LoadLevel_8Routine());
	}
	
	IEnumerator LoadLevel_8Routine() {
		VibrationManager.Vibrate(vibrationValue);
		Application.LoadLevel("Level_8");
		yield return new WaitForSeconds(0);
	}

	public void LoadLevel_9() {
		StartCoroutine(LoadLevel_9Routine());
	}
	
	IEnumerator LoadLevel_9Routine() {
		VibrationManager.Vibrate(vibrationValue);
		Application.LoadLevel("Level_9");
		yield return new WaitForSeconds(0);
	}

	public void LoadLevel_10() {
		StartCoroutine(LoadLevel_10Routine());
	}
	
	IEnumerator LoadLevel_10Routine() {
		VibrationManager.Vibrate(vibrationValue);
		Application.LoadLevel("Level_10");
		yield return new WaitForSeconds(0);
	}

	public void LoadLevel_11() {
		StartCoroutine(LoadLevel_11Routine());
	}
	
	IEnumerator LoadLevel_11Routine() {
		VibrationManager.Vibrate(vibrationValue);
		Application.LoadLevel("Level_11");
		yield return new WaitForSeconds(0);
	}

	public void LoadLevel_12() {
		StartCoroutine(LoadLevel_12Routine());
	}
	
	IEnumerator LoadLevel_12Routine() {
		VibrationManager.Vibrate(vibrationValue);
		Application.LoadLevel("Level_12");
		yield return new WaitForSeconds(0);
	}

	public void LoadLevel_13() {
		StartCoroutine(LoadLevel_13Routine());
	}
	
	IEnumerator LoadLevel_13Routine() {
		VibrationManager.Vibrate(vibrationValue);
		Application.LoadLevel("Level_13");
		yield return new WaitForSeconds(0);
	}

	public void LoadLevel_14() {
		StartCoroutine(LoadLevel_14Routine());
	}
	
	IEnumerator LoadLevel_14Routine() {
		VibrationManager.Vibrate(vibrationValue);
		Application.LoadLevel("Level_14");
		yield return new WaitForSeconds(0);
	}

	public void LoadLevel_15() {
		StartCoroutine(LoadLevel_15Routine());
	}
	
	IEnumerator LoadLevel_15Routine() {
		VibrationManager.Vibrate(vibrationValue);
		Application.LoadLevel("Level_15");
		yield return new WaitForSeconds(0);
	}

	public void LoadLevel_16() {
		StartCoroutine(LoadLevel_16Routine());
	}
	
	IEnumerator LoadLevel_16Routine() {
		VibrationManager.Vibrate(vibrationValue);
		Application.LoadLevel("Level_16");
		yield return new WaitForSeconds(0);
	}

	public void LoadLevel_17() {
		StartCoroutine(LoadLevel_17Routine());
	}
	
	IEnumerator LoadLevel_17Routine() {
		VibrationManager.Vibrate(vibrationValue);
		Application.LoadLevel("Level_17");
		yield return new WaitForSeconds(0);
	}

	public void LoadLevel_18() {
		StartCoroutine(LoadLevel_18Routine());
	}
	
	IEnumerator LoadLevel_18Routine() {
		VibrationManager.Vibrate(vibrationValue);
		Application.LoadLevel("Level_18");
		yield return new WaitForSeconds(0);
	}

	public void LoadLevel_19() {
		StartCoroutine(LoadLevel_19Routine());
	}
	
	IEnumerator LoadLevel_19Routine() {
		VibrationManager.Vibrate(vibrationValue);
		Application.LoadLevel("Level_19");
		yield return new WaitForSeconds(0);
	}

	public void LoadLevel_20() {
		StartCoroutine(LoadLevel_20Routine());
	}
	
	IEnumerator LoadLevel_20Routine() {
		VibrationManager.Vibrate(vibrationValue);
		Application.LoadLevel("Level_20");
		yield return new WaitForSeconds(0);
	}

	public void LoadLevel_21() {
		StartCoroutine(LoadLevel_21Routine());
	}
	
	IEnumerator LoadLevel_21Routine() {
		VibrationManager.Vibrate(vibrationValue);
		Application.LoadLevel("Level_21");
		yield return new WaitForSeconds(0);
	}

	public void LoadLevel_22() {
		StartCoroutine(LoadLevel_22Routine());
	}
	
	IEnumerator LoadLevel_22Routine() {
		VibrationManager.Vibrate(vibrationValue);
		Application.LoadLevel("Level_22");
		yield return new WaitForSeconds(0);
	}

	public void LoadLevel_23() {
		StartCoroutine(LoadLevel_23Routine());
	}
	
	IEnumerator LoadLevel_23Routine() {
		VibrationManager.Vibrate(vibrationValue);
		Application.LoadLevel("Level_23");
		yield return new WaitForSeconds(0);
	}

	public void LoadLevel_24() {
		StartCoroutine(LoadLevel_24Routine());
	}
	
	IEnumerator LoadLevel_24Routine() {
		VibrationManager.Vibrate(vibrationValue);
		Application.LoadLevel("Level_24");
		yield return new WaitForSeconds(0);
	}

	public void LoadLevel_25() {
		StartCoroutine(LoadLevel_25Routine());
	}
	
	IEnumerator LoadLevel_25Routine() {
		VibrationManager.Vibrate(vibrationValue);
		Application.LoadLevel("Level_25");
		yield return new WaitForSeconds(0);
	}

	public void LoadLevel_26() {
		StartCoroutine(LoadLevel_26Routine());
	}
	
	IEnumerator LoadLevel_26Routine() {
		VibrationManager.Vibrate(vibrationValue);
		Application.LoadLevel("Level_26");
		yield return new WaitForSeconds(0);
	}

	public void NextPage() {
		StartCoroutine(NextPageRoutine());
	}
	
	IEnumerator NextPageRoutine() {
		VibrationManager.Vibrate(vibrationValue);
		// Forward paging is offset by one: NextPage goes to LevelSelect_2, NextPage2 to
		// LevelSelect_3 and NextPage3 to LevelSelect_4.
		Application.LoadLevel("LevelSelect_2");
		yield return new WaitForSeconds(0);
	}

	public void NextPage2() {
		StartCoroutine(NextPage2Routine());
	}
	
	IEnumerator NextPage2Routine() {
		VibrationManager.Vibrate(vibrationValue);
		Application.LoadLevel("LevelSelect_3");
		yield return new WaitForSeconds(0);
	}

	public void NextPage3() {
		StartCoroutine(NextPage3Routine());
	}
	
	IEnumerator NextPage3Routine() {
		VibrationManager.Vibrate(vibrationValue);
		Application.LoadLevel("LevelSelect_4");
		yield return new WaitForSeconds(0);
	}

	public void PreviousPage() {
		StartCoroutine(PreviousPageRoutine());
	}
	
	IEnumerator PreviousPageRoutine() {
		VibrationManager.Vibrate(vibrationValue);
		// Backward paging has no offset: PreviousPage returns to LevelSelect_1, PreviousPage2 to
		// LevelSelect_2 and PreviousPage3 to LevelSelect_3. Going back from page 3 to page 2
		// therefore needs PreviousPage2, not PreviousPage3.
		Application.LoadLevel("LevelSelect_1");
		yield return new WaitForSeconds(0);
	}

	public void PreviousPage2() {
		StartCoroutine(PreviousPage2Routine());
	}
	
	IEnumerator PreviousPage2Routine() {
		VibrationManager.Vibrate(vibrationValue);
		Application.LoadLevel("LevelSelect_2");
		yield return new WaitForSeconds(0);
	}

	public void PreviousPage3() {
		StartCoroutine(PreviousPage3Routine());
	}
	
	IEnumerator PreviousPage3Routine() {
		VibrationManager.Vibrate(vibrationValue);
		Application.LoadLevel("LevelSelect_3");
		yield return new WaitForSeconds(0);
	}

	public void MainMenuLevel() {
		StartCoroutine(MainMenuLevelRoutine());
	}
	
	IEnumerator MainMenuLevelRoutine() {
		VibrationManager.Vibrate(vibrationValue);
		// Leaves level selection for the scene named MainMenu, using the same vibrate-then-load
		// order as every other routine here.
		Application.LoadLevel("MainMenu");
		yield return new WaitForSeconds(0);
	}
}
