using UnityEngine;
using System.Collections;
using UnityEngine.UI; 

/// <summary>
/// Sets the title text to "DUNGEON " followed by a number derived from the scene name, and sends
/// that same string to Everyplay as replay metadata.
/// </summary>
public class LevelNameUI : MonoBehaviour {
	/// <summary>
	/// Despite the name this is an int. It stays 0 for any scene not listed below, so unknown
	/// scenes get "DUNGEON 0", the same title as the tutorial.
	/// </summary>
	private int levelFloat;
	private Text text;

	void Start () {
		// Needs a Text component on the same GameObject. Without one, the first matching branch
		// below fails on the null reference.
		text = GetComponent <Text> ();

		if (Application.loadedLevelName == "Level_1"){
			levelFloat = 1;
			text.text = "DUNGEON " + levelFloat; }
		if (Application.loadedLevelName == "Level_2") {
			levelFloat = 2;
			text.text = "DUNGEON " + levelFloat; }
		if (Application.loadedLevelName == "Level_3") {
			levelFloat = 3;
			text.text = "DUNGEON " + levelFloat; }
		if (Application.loadedLevelName == "Level_4") {
			levelFloat = 4;
			text.text = "DUNGEON " + levelFloat; }
		if (Application.loadedLevelName == "Level_5") {
			levelFloat = 5;
			text.text = "DUNGEON " + levelFloat; }
		if (Application.loadedLevelName == "Level_6") {
			levelFloat = 6;
			text.text = "DUNGEON " + levelFloat; }
		if (Application.loadedLevelName == "Level_7") {
			levelFloat = 7;
			text.text = "DUNGEON " + levelFloat; }
		if (Application.loadedLevelName == "Level_8") {
			levelFloat = 8;
			text.text = "DUNGEON " + levelFloat; }
		if (Application.loadedLevelName == "Level_9") {
			levelFloat = 9;
			text.text = "DUNGEON " + levelFloat; }
		if (Application.loadedLevelName == "Level_10") {
			levelFloat = 10;
			text.text = "DUNGEON " + levelFloat; }
		if (Application.loadedLevelName == "Level_11") {
			levelFloat = 11;
			text.text = "DUNGEON " + levelFloat; }
		if (Application.loadedLevelName == "Level_12") {
			levelFloat = 12;
			text.text = "DUNGEON " + levelFloat; }
		if (Application.loadedLevelName == "Level_13") {
			levelFloat = 13;
			text.text = "DUNGEON " + levelFloat; }
		if (Application.loadedLevelName == "Level_14") {
			levelFloat = 14;
			text.text = "DUNGEON " + levelFloat; }
		if (Application.loadedLevelName == "Level_15") {
			levelFloat = 15;
			text.text = "DUNGEON " + levelFloat; }
		if (Application.loadedLevelName == "Level_16") {
			levelFloat = 16;
			text.text = "DUNGEON " + levelFloat; }
		if (Application.loadedLevelName == "Level_17") {
			levelFloat = 17;
			text.text = "DUNGEON " + levelFloat; }
		if (Application.loadedLevelName == "Level_18") {
			levelFloat = 18;
			text.text = "DUNGEON " + levelFloat; }
		if (Application.loadedLevelName == "Level_19") {
			levelFloat = 19;
			text.text = "DUNGEON " + levelFloat; }
		if (Application.loadedLevelName == "Level_20") {
			levelFloat = 20;
			text.text = "DUNGEON " + levelFloat; }
		if (Application.loadedLevelName == "Level_21") {
			levelFloat = 21;
			text.text = "DUNGEON " + levelFloat; }
		
		if (Application.loadedLevelName == "Level_22") {
			levelFloat = 22;
			text.text = "DUNGEON " + levelFloat; }
		if (Application.loadedLevelName == "Level_23") {
			levelFloat = 23;
			text.text = "DUNGEON " + levelFloat; }
		if (Application.loadedLevelName == "Level_24") {
			levelFloat = 24;
			text.text = "DUNGEON " + levelFloat; }
		if (Application.loadedLevelName == "Level_25") {
			levelFloat = 25;
			text.text = "DUNGEON " + levelFloat; }
		if (Application.loadedLevelName == "Level_26") {
			levelFloat = 26;
			text.text = "DUNGEON " + levelFloat; }
		
		if (Application.loadedLevelName == "Level_Tutorial"){
			levelFloat = 0;
			text.text = "DUNGEON " + levelFloat; }
		
		//Extras
		if (Application.loadedLevelName == "BonusLevel_1"){
			levelFloat = 27;
			text.text = "DUNGEON " + levelFloat; }
		
		if (Application.loadedLevelName == "BonusLevel_2"){
			levelFloat = 28;
			text.text = "DUNGEON " + levelFloat; }
		
		if (Application.loadedLevelName == "BonusLevel_3"){
			levelFloat = 29;
			text.text = "DUNGEON " + levelFloat; }
		
		if (Application.loadedLevelName == "BonusLevel_4"){
			levelFloat = 30;
			text.text = "DUNGEON " + levelFloat; }
		
		// Metadata is sent from a coroutine after a one-second delay rather than directly in
		// Start.
		StartCoroutine (RunMetaDataCode ());
	}
	
	private IEnumerator RunMetaDataCode () {
		yield return new WaitForSeconds(1f);
		Everyplay.SetMetadata ("level_name", "DUNGEON " + levelFloat);
	}
}
