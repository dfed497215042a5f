/*
 * Titles the attached Text as "DUNGEON n" from the loaded scene's name, then sends the same title
 * to Everyplay as level_name metadata one second later. Level_1 to Level_26 map to their own
 * number, Level_Tutorial to 0, and BonusLevel_1 to BonusLevel_4 to 27 through 30. The Text is
 * written only when a name matches, so an unlisted scene keeps its scene-set text, while the
 * metadata still reports DUNGEON 0.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI; 

public class LevelNameUI : MonoBehaviour {
	/// <summary>
	/// Stays 0 for any scene not listed below, so unknown scenes get "DUNGEON 0", the same title
	/// as the tutorial.
	/// </summary>
	private int levelNumber;
	/// <summary>
	/// Text component on the same GameObject, fetched in Start before any title is written.
	/// </summary>
	private Text text;

	void Start () {
		text = GetComponent <Text> ();

		// Every block sets the number and writes the title from it; for example, scene Level_7
		// gives levelNumber 7 and the text "DUNGEON 7".
		if (Application.loadedLevelName == "Level_1"){
			levelNumber = 1;
			text.text = "DUNGEON " + levelNumber; }
		if (Application.loadedLevelName == "Level_2") {
			levelNumber = 2;
			text.text = "DUNGEON " + levelNumber; }
		if (Application.loadedLevelName == "Level_3") {
			levelNumber = 3;
			text.text = "DUNGEON " + levelNumber; }
		if (Application.loadedLevelName == "Level_4") {
			levelNumber = 4;
			text.text = "DUNGEON " + levelNumber; }
		if (Application.loadedLevelName == "Level_5") {
			levelNumber = 5;
			text.text = "DUNGEON " + levelNumber; }
		if (Application.loadedLevelName == "Level_6") {
			levelNumber = 6;
			text.text = "DUNGEON " + levelNumber; }
		if (Application.loadedLevelName == "Level_7") {
			levelNumber = 7;
			text.text = "DUNGEON " + levelNumber; }
		if (Application.loadedLevelName == "Level_8") {
			levelNumber = 8;
			text.text = "DUNGEON " + levelNumber; }
		if (Application.loadedLevelName == "Level_9") {
			levelNumber = 9;
			text.text = "DUNGEON " + levelNumber; }
		if (Application.loadedLevelName == "Level_10") {
			levelNumber = 10;
			text.text = "DUNGEON " + levelNumber; }
		if (Application.loadedLevelName == "Level_11") {
			levelNumber = 11;
			text.text = "DUNGEON " + levelNumber; }
		if (Application.loadedLevelName == "Level_12") {
			levelNumber = 12;
			text.text = "DUNGEON " + levelNumber; }
		if (Application.loadedLevelName == "Level_13") {
			levelNumber = 13;
			text.text = "DUNGEON " + levelNumber; }
		if (Application.loadedLevelName == "Level_14") {
			levelNumber = 14;
			text.text = "DUNGEON " + levelNumber; }
		if (Application.loadedLevelName == "Level_15") {
			levelNumber = 15;
			text.text = "DUNGEON " + levelNumber; }
		if (Application.loadedLevelName == "Level_16") {
			levelNumber = 16;
			text.text = "DUNGEON " + levelNumber; }
		if (Application.loadedLevelName == "Level_17") {
			levelNumber = 17;
			text.text = "DUNGEON " + levelNumber; }
		if (Application.loadedLevelName == "Level_18") {
			levelNumber = 18;
			text.text = "DUNGEON " + levelNumber; }
		if (Application.loadedLevelName == "Level_19") {
			levelNumber = 19;
			text.text = "DUNGEON " + levelNumber; }
		if (Application.loadedLevelName == "Level_20") {
			levelNumber = 20;
			text.text = "DUNGEON " + levelNumber; }
		if (Application.loadedLevelName == "Level_21") {
			levelNumber = 21;
			text.text = "DUNGEON " + levelNumber; }
		
		if (Application.loadedLevelName == "Level_22") {
			levelNumber = 22;
			text.text = "DUNGEON " + levelNumber; }
		if (Application.loadedLevelName == "Level_23") {
			levelNumber = 23;
			text.text = "DUNGEON " + levelNumber; }
		if (Application.loadedLevelName == "Level_24") {
			levelNumber = 24;
			text.text = "DUNGEON " + levelNumber; }
		if (Application.loadedLevelName == "Level_25") {
			levelNumber = 25;
			text.text = "DUNGEON " + levelNumber; }
		if (Application.loadedLevelName == "Level_26") {
			levelNumber = 26;
			text.text = "DUNGEON " + levelNumber; }
		
		// Set explicitly even though 0 is the default, so the tutorial's text is written.
		if (Application.loadedLevelName == "Level_Tutorial"){
			levelNumber = 0;
			text.text = "DUNGEON " + levelNumber; }
		
		//Extras
		if (Application.loadedLevelName == "BonusLevel_1"){
			// Bonus levels continue the numbering after Level_26: BonusLevel_1 is 27, up to
			// BonusLevel_4 at 30.
			levelNumber = 27;
			text.text = "DUNGEON " + levelNumber; }
		
		if (Application.loadedLevelName == "BonusLevel_2"){
			levelNumber = 28;
			text.text = "DUNGEON " + levelNumber; }
		
		if (Application.loadedLevelName == "BonusLevel_3"){
			levelNumber = 29;
			text.text = "DUNGEON " + levelNumber; }
		
		if (Application.loadedLevelName == "BonusLevel_4"){
			levelNumber = 30;
			text.text = "DUNGEON " + levelNumber; }
		
		// Started last so the coroutine reads the final levelNumber.
		StartCoroutine (RunMetaDataCode ());
	}
	
	private IEnumerator RunMetaDataCode () {
		// After the one-second delay, levelNumber is read again when the metadata is built.
		yield return new WaitForSeconds(1f);
		Everyplay.SetMetadata ("level_name", "DUNGEON " + levelNumber);
	}
}
