/*
 * Sets up the end-of-level panel when its scene loads, then runs the panel's two button actions.
 * Awake hides the share-replay button in the tutorial or when Everyplay cannot record. It sets
 * vibration strength from a saved preference and enables the cube icon when the current scene's
 * saved flag is 1. In bonus levels it also adds one to the saved life count, once per bonus level.
 * NextLevel loads the scene stored under "LatestLevel", or Level_1 when that is empty, then
 * vibrates and shows an ad if one is ready; LevelEndShare opens Everyplay's sharing modal. All
 * persistent state lives in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections;
using UnityEngine.UI; 

public class LevelEndUIScript : MonoBehaviour { 

	/// <summary>
	/// The icon is shown by enabling its Image and Button components, not by activating the
	/// GameObject; bonus levels enable only the Image.
	/// </summary>
	public GameObject levelEndCubeUI;
	private string nextLevelName;
	/// <summary>
	/// Snapshot of New_Life_Count taken in Awake; a bonus grant writes this value plus one rather
	/// than re-reading the key.
	/// </summary>
	private int bonusLifeCount;
	public GameObject ShareReplayButton;
	
	/// <summary>
	/// Strength passed to VibrationManager.Vibrate on level change: 50 unless the saved preference
	/// turns it off, then 0.
	/// </summary>
	private int vibrationValue = 50;
	
	void Awake () {
		
		// The tutorial check and the recording check can only hide the button, never show it, so
		// otherwise it keeps the state it has in the scene.
		if (Application.loadedLevelName == "Level_Tutorial"){
			ShareReplayButton.SetActive(false);
		}
		
		if (!Everyplay.IsRecordingSupported()) {
			ShareReplayButton.SetActive (false);
		}
		
		// An unset key reads as an empty string, so vibration stays at 50 unless the stored value
		// is exactly "False".
		if (PlayerPrefs.GetString("Vibration").Equals("False")){
			vibrationValue = 0;
		}
		
		// A missing key reads as 0, so the first bonus grant on a fresh install stores 1.
		bonusLifeCount = PlayerPrefs.GetInt ("New_Life_Count");
		
		// Each check pairs one scene name with its "<scene>_Cube" key, so at most one block
		// matches. For example, in Level_3 with Level_3_Cube set to 1 the icon's Image and Button
		// are enabled; any other value leaves both as the scene set them.
		if (Application.loadedLevelName == "Level_1" && PlayerPrefs.GetInt ("Level_1_Cube") == 1){
			levelEndCubeUI.GetComponent <Image> ().enabled = true; 
			levelEndCubeUI.GetComponent <Button> ().enabled = true; }
		if (Application.loadedLevelName == "Level_2" && PlayerPrefs.GetInt ("Level_2_Cube") == 1){
			levelEndCubeUI.GetComponent <Image> ().enabled = true; 
			levelEndCubeUI.GetComponent <Button> ().enabled = true; }
		if (Application.loadedLevelName == "Level_3" && PlayerPrefs.GetInt ("Level_3_Cube") == 1){
			levelEndCubeUI.GetComponent <Image> ().enabled = true; 
			levelEndCubeUI.GetComponent <Button> ().enabled = true; }
		if (Application.loadedLevelName == "Level_4" && PlayerPrefs.GetInt ("Level_4_Cube") == 1) {
			levelEndCubeUI.GetComponent <Image> ().enabled = true; 
			levelEndCubeUI.GetComponent <Button> ().enabled = true; }
		if (Application.loadedLevelName == "Level_5" && PlayerPrefs.GetInt ("Level_5_Cube") == 1) {
			levelEndCubeUI.GetComponent <Image> ().enabled = true; 
			levelEndCubeUI.GetComponent <Button> ().enabled = true; }
		if (Application.loadedLevelName == "Level_6" && PlayerPrefs.GetInt ("Level_6_Cube") == 1) {
			levelEndCubeUI.GetComponent <Image> ().enabled = true; 
			levelEndCubeUI.GetComponent <Button> ().enabled = true; }
		if (Application.loadedLevelName == "Level_7" && PlayerPrefs.GetInt ("Level_7_Cube") == 1) {
			levelEndCubeUI.GetComponent <Image> ().enabled = true; 
			levelEndCubeUI.GetComponent <Button> ().enabled = true; }
		if (Application.loadedLevelName == "Level_8" && PlayerPrefs.GetInt ("Level_8_Cube") == 1) {
			levelEndCubeUI.GetComponent <Image> ().enabled = true; 
			levelEndCubeUI.GetComponent <Button> ().enabled = true; }
		if (Application.loadedLevelName == "Level_9" && PlayerPrefs.GetInt ("Level_9_Cube") == 1) {
			levelEndCubeUI.GetComponent <Image> ().enabled = true; 
			levelEndCubeUI.GetComponent <Button> ().enabled = true; }
		if (Application.loadedLevelName == "Level_10" && PlayerPrefs.GetInt ("Level_10_Cube") == 1) {
			levelEndCubeUI.GetComponent <Image> ().enabled = true; 
			levelEndCubeUI.GetComponent <Button> ().enabled = true; }
		
		if (Application.loadedLevelName == "Level_11" && PlayerPrefs.GetInt ("Level_11_Cube") == 1){
			levelEndCubeUI.GetComponent <Image> ().enabled = true; 
			levelEndCubeUI.GetComponent <Button> ().enabled = true; }
		if (Application.loadedLevelName == "Level_12" && PlayerPrefs.GetInt ("Level_12_Cube") == 1){
			levelEndCubeUI.GetComponent <Image> ().enabled = true; 
			levelEndCubeUI.GetComponent <Button> ().enabled = true; }
		if (Application.loadedLevelName == "Level_13" && PlayerPrefs.GetInt ("Level_13_Cube") == 1){
			levelEndCubeUI.GetComponent <Image> ().enabled = true; 
			levelEndCubeUI.GetComponent <Button> ().enabled = true; }
		if (Application.loadedLevelName == "Level_14" && PlayerPrefs.GetInt ("Level_14_Cube") == 1) {
			levelEndCubeUI.GetComponent <Image> ().enabled = true; 
			levelEndCubeUI.GetComponent <Button> ().enabled = true; }
		if (Application.loadedLevelName == "Level_15" && PlayerPrefs.GetInt ("Level_15_Cube") == 1) {
			levelEndCubeUI.GetComponent <Image> ().enabled = true; 
			levelEndCubeUI.GetComponent <Button> ().enabled = true; }
		if (Application.loadedLevelName == "Level_16" && PlayerPrefs.GetInt ("Level_16_Cube") == 1) {
			levelEndCubeUI.GetComponent <Image> ().enabled = true; 
			levelEndCubeUI.GetComponent <Button> ().enabled = true; }
		if (Application.loadedLevelName == "Level_17" && PlayerPrefs.GetInt ("Level_17_Cube") == 1) {
			levelEndCubeUI.GetComponent <Image> ().enabled = true; 
			levelEndCubeUI.GetComponent <Button> ().enabled = true; }
		if (Application.loadedLevelName == "Level_18" && PlayerPrefs.GetInt ("Level_18_Cube") == 1) {
			levelEndCubeUI.GetComponent <Image> ().enabled = true; 
			levelEndCubeUI.GetComponent <Button> ().enabled = true; }
		if (Application.loadedLevelName == "Level_19" && PlayerPrefs.GetInt ("Level_19_Cube") == 1) {
			levelEndCubeUI.GetComponent <Image> ().enabled = true; 
			levelEndCubeUI.GetComponent <Button> ().enabled = true; }
		if (Application.loadedLevelName == "Level_20" && PlayerPrefs.GetInt ("Level_20_Cube") == 1) {
			levelEndCubeUI.GetComponent <Image> ().enabled = true; 
			levelEndCubeUI.GetComponent <Button> ().enabled = true; }
		if (Application.loadedLevelName == "Level_21" && PlayerPrefs.GetInt ("Level_21_Cube") == 1){
			levelEndCubeUI.GetComponent <Image> ().enabled = true; 
			levelEndCubeUI.GetComponent <Button> ().enabled = true; }
		if (Application.loadedLevelName == "Level_22" && PlayerPrefs.GetInt ("Level_22_Cube") == 1){
			levelEndCubeUI.GetComponent <Image> ().enabled = true; 
			levelEndCubeUI.GetComponent <Button> ().enabled = true; }
		if (Application.loadedLevelName == "Level_23" && PlayerPrefs.GetInt ("Level_23_Cube") == 1){
			levelEndCubeUI.GetComponent <Image> ().enabled = true; 
			levelEndCubeUI.GetComponent <Button> ().enabled = true; }
		if (Application.loadedLevelName == "Level_24" && PlayerPrefs.GetInt ("Level_24_Cube") == 1) {
			levelEndCubeUI.GetComponent <Image> ().enabled = true; 
			levelEndCubeUI.GetComponent <Button> ().enabled = true; }
		if (Application.loadedLevelName == "Level_25" && PlayerPrefs.GetInt ("Level_25_Cube") == 1) {
			levelEndCubeUI.GetComponent <Image> ().enabled = true; 
			levelEndCubeUI.GetComponent <Button> ().enabled = true; }
		
		if (Application.loadedLevelName == "Level_26" && PlayerPrefs.GetInt ("Level_26_Cube") == 1) {
			levelEndCubeUI.GetComponent <Image> ().enabled = true; 
			levelEndCubeUI.GetComponent <Button> ().enabled = true; }
		// NextLevelRoutine resets this flag to 0 when leaving the tutorial, so the icon appears
		// there only while the flag is still set.
		if (Application.loadedLevelName == "Level_Tutorial" && PlayerPrefs.GetInt ("Level_Tutorial_Cube") == 1) {
			levelEndCubeUI.GetComponent <Image> ().enabled = true; 
			levelEndCubeUI.GetComponent <Button> ().enabled = true; }
		
		//Extras
		if (Application.loadedLevelName == "BonusLevel_1" && PlayerPrefs.GetInt ("Bonus_Level_Life_1") == 1) {
			// Only the Image is enabled here; the icon's Button keeps its scene state in bonus
			// levels.
			levelEndCubeUI.GetComponent <Image> ().enabled = true; 
			
			// Bonus_Life_Count_n works as a once-only marker. With New_Life_Count at 2, the first
			// finish of BonusLevel_1 writes 3 and sets the marker to 1; a later finish sees the
			// marker and leaves the count at 3.
			if (PlayerPrefs.GetInt("Bonus_Life_Count_1") != 1){
				PlayerPrefs.SetInt("New_Life_Count", bonusLifeCount+1);
				PlayerPrefs.SetInt("Bonus_Life_Count_1", 1);
				}
			}
		if (Application.loadedLevelName == "BonusLevel_2" && PlayerPrefs.GetInt ("Bonus_Level_Life_2") == 1) {
			levelEndCubeUI.GetComponent <Image> ().enabled = true; 
			
			if (PlayerPrefs.GetInt("Bonus_Life_Count_2") != 1){
				PlayerPrefs.SetInt("New_Life_Count", bonusLifeCount+1);
				PlayerPrefs.SetInt("Bonus_Life_Count_2", 1);
				}
			}
		if (Application.loadedLevelName == "BonusLevel_3" && PlayerPrefs.GetInt ("Bonus_Level_Life_3") == 1) {
			levelEndCubeUI.GetComponent <Image> ().enabled = true; 
			
			if (PlayerPrefs.GetInt("Bonus_Life_Count_3") != 1){
				PlayerPrefs.SetInt("New_Life_Count", bonusLifeCount+1);
				PlayerPrefs.SetInt("Bonus_Life_Count_3", 1);
				}
			}		
		if (Application.loadedLevelName == "BonusLevel_4" && PlayerPrefs.GetInt ("Bonus_Level_Life_4") == 1) {
			levelEndCubeUI.GetComponent <Image> ().enabled = true; 
			
			if (PlayerPrefs.GetInt("Bonus_Life_Count_4") != 1){
				PlayerPrefs.SetInt("New_Life_Count", bonusLifeCount+1);
				PlayerPrefs.SetInt("Bonus_Life_Count_4", 1);
				}
			}
	}

	public void NextLevel () {
		// Public entry for the UI button; the work runs in a coroutine.
		StartCoroutine (NextLevelRoutine ());
	}
	
	private IEnumerator NextLevelRoutine () {
		if (Application.loadedLevelName == "Level_Tutorial"){
			// Clears the tutorial's cube flag before leaving, so the tutorial icon does not show
			// again on a later visit.
			PlayerPrefs.SetInt("Level_Tutorial_Cube", 0); }
		
		// GetString returns an empty string when the key was never saved; that case falls through
		// to Level_1 below.
		nextLevelName = PlayerPrefs.GetString("LatestLevel");
		
		// Suspends the coroutine, so loading, vibration and the ad happen on a later frame than
		// the button press.
		yield return new WaitForSeconds(0);
		
		// No saved progress: start from Level_1. Both branches then vibrate and try the same ad
		// placement.
		if (nextLevelName == string.Empty){
			Application.LoadLevel("Level_1");
			VibrationManager.Vibrate(vibrationValue);
			
			// The ad is shown only if the placement reports ready; otherwise nothing is shown and
			// nothing is retried.
			if (Advertisement.isReady("YOUR_PLACEMENT_ID"))
			{
				Advertisement.Show("YOUR_PLACEMENT_ID", null);
			}
		} else {
			Application.LoadLevel(nextLevelName);
			VibrationManager.Vibrate(vibrationValue);
			
			if (Advertisement.isReady("YOUR_PLACEMENT_ID"))
			{
				Advertisement.Show("YOUR_PLACEMENT_ID", null);
			}
		}
	}
	
	/// <summary>
	/// Public entry for the share-replay button.
	/// </summary>
	public void LevelEndShare () {
		StartCoroutine (LevelEndShareRoutine());
	}
	
	private IEnumerator LevelEndShareRoutine () {
		// Both checks must pass; otherwise the button press does nothing.
		if (Everyplay.IsSupported() && Everyplay.IsRecordingSupported()) {
			Everyplay.ShowSharingModal ();
		}
		
		// The wait comes after the modal call, so the modal opens on the same frame the coroutine
		// starts.
		yield return new WaitForSeconds(0);
	}
}
