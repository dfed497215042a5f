/*
 * Restores saved progress for levels 1 to 8. On Awake it reads two integer preferences per level,
 * and for each one equal to exactly 1 it finds the matching scene object by name and switches on
 * its UI. A "Level_N_Unlocked" flag makes the Button on LevelN interactable. A "Level_N_Cube" flag
 * enables both the Image and Button components on LevelNButton. Awake only ever turns things on,
 * so anything unflagged keeps the state the scene gave it.
 */
using UnityEngine;

public class LevelUnlockFirst : MonoBehaviour {


	/// <summary>
	/// Each is assigned by name lookup only when its level's unlock flag is 1, and otherwise stays
	/// null.
	/// </summary>
	private GameObject level1, level2, level3, level4, level5, level6, level7, level8; 

	/// <summary>
	/// Each is assigned only when the matching Level_N_Cube flag is 1.
	/// </summary>
	private GameObject level1Button, level2Button, level3Button, level4Button, level5Button, level6Button, level7Button, level8Button; 

	
	void Awake()
	{
		//Level Selector
		if ( PlayerPrefs.GetInt("Level_1_Unlocked") == 1 ) 
		{
			// GetInt returns 0 for a missing key, so a level never saved is left alone, as is any
			// value other than 1. GameObject.Find only returns active objects, so Level1 must be
			// active whenever this flag is 1, or GetComponent is called on null.
			level1 = GameObject.Find("Level1");
			level1.GetComponent<UnityEngine.UI.Button>().interactable = true;
		}
		if ( PlayerPrefs.GetInt("Level_2_Unlocked") == 1 )
		{
			level2 = GameObject.Find("Level2");
			level2.GetComponent<UnityEngine.UI.Button>().interactable = true;
		}
		if ( PlayerPrefs.GetInt("Level_3_Unlocked") == 1 )
		{
			level3 = GameObject.Find("Level3");
			level3.GetComponent<UnityEngine.UI.Button>().interactable = true;
		}
		if ( PlayerPrefs.GetInt("Level_4_Unlocked") == 1 )
		{
			level4 = GameObject.Find("Level4");
			level4.GetComponent<UnityEngine.UI.Button>().interactable = true;
		}
		if ( PlayerPrefs.GetInt("Level_5_Unlocked") == 1 )
		{
			level5 = GameObject.Find("Level5");
			level5.GetComponent<UnityEngine.UI.Button>().interactable = true;
		}
		if ( PlayerPrefs.GetInt("Level_6_Unlocked") == 1 )
		{
			level6 = GameObject.Find("Level6");
			level6.GetComponent<UnityEngine.UI.Button>().interactable = true;
		}
		if ( PlayerPrefs.GetInt("Level_7_Unlocked") == 1 )
		{
			level7 = GameObject.Find("Level7");
			level7.GetComponent<UnityEngine.UI.Button>().interactable = true;
		}
		if ( PlayerPrefs.GetInt("Level_8_Unlocked") == 1 )
		{
			level8 = GameObject.Find("Level8");
			level8.GetComponent<UnityEngine.UI.Button>().interactable = true;
		}
		//Cube Selector
		if ( PlayerPrefs.GetInt("Level_1_Cube") == 1 )
		{
			level1Button = GameObject.Find("Level1Button");
			// Both components are switched on: the enabled Image is drawn and the enabled Button
			// responds to clicks. A marker whose flag is not 1 keeps both as the scene left them.
			level1Button.GetComponent<UnityEngine.UI.Image>().enabled = true;
			level1Button.GetComponent<UnityEngine.UI.Button>().enabled = true;
		}
		if ( PlayerPrefs.GetInt("Level_2_Cube") == 1 )
		{
			level2Button = GameObject.Find("Level2Button");
			level2Button.GetComponent<UnityEngine.UI.Image>().enabled = true;
			level2Button.GetComponent<UnityEngine.UI.Button>().enabled = true;
		}
		if ( PlayerPrefs.GetInt("Level_3_Cube") == 1 )
		{
			level3Button = GameObject.Find("Level3Button");
			level3Button.GetComponent<UnityEngine.UI.Image>().enabled = true;
			level3Button.GetComponent<UnityEngine.UI.Button>().enabled = true;
		}
		if ( PlayerPrefs.GetInt("Level_4_Cube") == 1 )
		{
			level4Button = GameObject.Find("Level4Button");
			level4Button.GetComponent<UnityEngine.UI.Image>().enabled = true;
			level4Button.GetComponent<UnityEngine.UI.Button>().enabled = true;
		}
		if ( PlayerPrefs.GetInt("Level_5_Cube") == 1 )
		{
			level5Button = GameObject.Find("Level5Button");
			level5Button.GetComponent<UnityEngine.UI.Image>().enabled = true;
			level5Button.GetComponent<UnityEngine.UI.Button>().enabled = true;		}
		if ( PlayerPrefs.GetInt("Level_6_Cube") == 1 )
		{
			level6Button = GameObject.Find("Level6Button");
			level6Button.GetComponent<UnityEngine.UI.Image>().enabled = true;
			level6Button.GetComponent<UnityEngine.UI.Button>().enabled = true;
		}
		if ( PlayerPrefs.GetInt("Level_7_Cube") == 1 )
		{
			level7Button = GameObject.Find("Level7Button");
			level7Button.GetComponent<UnityEngine.UI.Image>().enabled = true;
			level7Button.GetComponent<UnityEngine.UI.Button>().enabled = true;
		}
		if ( PlayerPrefs.GetInt("Level_8_Cube") == 1 )
		{
			level8Button = GameObject.Find("Level8Button");
			level8Button.GetComponent<UnityEngine.UI.Image>().enabled = true;
			level8Button.GetComponent<UnityEngine.UI.Button>().enabled = true;
		}
	}
}
