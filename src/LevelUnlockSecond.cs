/*
 * Restores saved progress for levels 9 to 16. On Awake it reads an unlock flag and a cube flag per
 * level and acts only on values equal to exactly 1. An unlock flag makes the Button on LevelN
 * interactable. A cube flag enables both the Image and Button components on LevelNButton. Nothing
 * is ever switched off, so unflagged objects keep their scene state, and the lookups run only for
 * flagged levels.
 */
using UnityEngine;

public class LevelUnlockSecond : MonoBehaviour {


	/// <summary>
	/// Each is filled only when its Level_N_Unlocked flag is 1, and otherwise stays null.
	/// </summary>
	private GameObject level9, level10, level11, level12, level13, level14, level15, level16; 
	
	/// <summary>
	/// Each is filled only when its Level_N_Cube flag is 1.
	/// </summary>
	private GameObject level9Button, level10Button, level11Button, level12Button, level13Button, level14Button, level15Button, level16Button; 
	
	
	void Awake()
	{
		//Level Selector
		if ( PlayerPrefs.GetInt("Level_9_Unlocked") == 1 )
		{
			// The saved key and the object name share the level number but differ in form: the key
			// is Level_9_Unlocked, the object is Level9. A flag of 1 with no active object named
			// Level9 makes Find return null, and the next line then fails.
			level9 = GameObject.Find("Level9");
			level9.GetComponent<UnityEngine.UI.Button>().interactable = true;
		}
		if ( PlayerPrefs.GetInt("Level_10_Unlocked") == 1 )
		{
			level10 = GameObject.Find("Level10");
			level10.GetComponent<UnityEngine.UI.Button>().interactable = true;
		}
		if ( PlayerPrefs.GetInt("Level_11_Unlocked") == 1 )
		{
			level11 = GameObject.Find("Level11");
			level11.GetComponent<UnityEngine.UI.Button>().interactable = true;
		}
		if ( PlayerPrefs.GetInt("Level_12_Unlocked") == 1 )
		{
			level12 = GameObject.Find("Level12");
			level12.GetComponent<UnityEngine.UI.Button>().interactable = true;
		}
		if ( PlayerPrefs.GetInt("Level_13_Unlocked") == 1 )
		{
			level13 = GameObject.Find("Level13");
			level13.GetComponent<UnityEngine.UI.Button>().interactable = true;
		}
		if ( PlayerPrefs.GetInt("Level_14_Unlocked") == 1 )
		{
			level14 = GameObject.Find("Level14");
			level14.GetComponent<UnityEngine.UI.Button>().interactable = true;
		}
		if ( PlayerPrefs.GetInt("Level_15_Unlocked") == 1 )
		{
			level15 = GameObject.Find("Level15");
			level15.GetComponent<UnityEngine.UI.Button>().interactable = true;
		}
		if ( PlayerPrefs.GetInt("Level_16_Unlocked") == 1 )
		{
			level16 = GameObject.Find("Level16");
			level16.GetComponent<UnityEngine.UI.Button>().interactable = true;
		}
		//Cube Selector
		if ( PlayerPrefs.GetInt("Level_9_Cube") == 1 )
		{
			// The Image must be enabled for the marker to be drawn and the Button for it to take
			// clicks. Enabling only one would leave it either invisible or inert.
			level9Button = GameObject.Find("Level9Button");
			level9Button.GetComponent<UnityEngine.UI.Image>().enabled = true;
			level9Button.GetComponent<UnityEngine.UI.Button>().enabled = true;
		}
		if ( PlayerPrefs.GetInt("Level_10_Cube") == 1 )
		{
			level10Button = GameObject.Find("Level10Button");
			level10Button.GetComponent<UnityEngine.UI.Image>().enabled = true;
			level10Button.GetComponent<UnityEngine.UI.Button>().enabled = true;
		}
		if ( PlayerPrefs.GetInt("Level_11_Cube") == 1 )
		{
			level11Button = GameObject.Find("Level11Button");
			level11Button.GetComponent<UnityEngine.UI.Image>().enabled = true;
			level11Button.GetComponent<UnityEngine.UI.Button>().enabled = true;
		}
		if ( PlayerPrefs.GetInt("Level_12_Cube") == 1 )
		{
			level12Button = GameObject.Find("Level12Button");
			level12Button.GetComponent<UnityEngine.UI.Image>().enabled = true;
			level12Button.GetComponent<UnityEngine.UI.Button>().enabled = true;
		}
		if ( PlayerPrefs.GetInt("Level_13_Cube") == 1 )
		{
			level13Button = GameObject.Find("Level13Button");
			level13Button.GetComponent<UnityEngine.UI.Image>().enabled = true;
			level13Button.GetComponent<UnityEngine.UI.Button>().enabled = true;		}
		if ( PlayerPrefs.GetInt("Level_14_Cube") == 1 )
		{
			level14Button = GameObject.Find("Level14Button");
			level14Button.GetComponent<UnityEngine.UI.Image>().enabled = true;
			level14Button.GetComponent<UnityEngine.UI.Button>().enabled = true;
		}
		if ( PlayerPrefs.GetInt("Level_15_Cube") == 1 )
		{
			level15Button = GameObject.Find("Level15Button");
			level15Button.GetComponent<UnityEngine.UI.Image>().enabled = true;
			level15Button.GetComponent<UnityEngine.UI.Button>().enabled = true;
		}
		if ( PlayerPrefs.GetInt("Level_16_Cube") == 1 )
		{
			// This is the last check. Level 16's flags work the same way, and a missing key reads
			// as 0 and changes nothing.
			level16Button = GameObject.Find("Level16Button");
			level16Button.GetComponent<UnityEngine.UI.Image>().enabled = true;
			level16Button.GetComponent<UnityEngine.UI.Button>().enabled = true;
		}
	}
}
