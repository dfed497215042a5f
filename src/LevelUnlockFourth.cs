/*
 * Applies the same unlock pass to levels 25 and 26. On Awake, a "Level_N_Unlocked" value of
 * exactly 1 makes the Button on LevelN interactable, and a "Level_N_Cube" value of 1 enables the
 * Image and Button on LevelNButton. Each object is found by name among active objects.
 */
using UnityEngine;

public class LevelUnlockFourth : MonoBehaviour {
	
	private GameObject level25, level26; 
	
	private GameObject level25Button, level26Button; 
	
	
	void Awake()
	{
		//Level Selector
		if ( PlayerPrefs.GetInt("Level_25_Unlocked") == 1 )
		{
			level25 = GameObject.Find("Level25");
			level25.GetComponent<UnityEngine.UI.Button>().interactable = true;
		}
		if ( PlayerPrefs.GetInt("Level_26_Unlocked") == 1 )
		{
			level26 = GameObject.Find("Level26");
			level26.GetComponent<UnityEngine.UI.Button>().interactable = true;
		}
		//Cube Selector
		if ( PlayerPrefs.GetInt("Level_25_Cube") == 1 )
		{
			level25Button = GameObject.Find("Level25Button");
			level25Button.GetComponent<UnityEngine.UI.Image>().enabled = true;
			level25Button.GetComponent<UnityEngine.UI.Button>().enabled = true;
		}
		if ( PlayerPrefs.GetInt("Level_26_Cube") == 1 )
		{
			level26Button = GameObject.Find("Level26Button");
			level26Button.GetComponent<UnityEngine.UI.Image>().enabled = true;
			level26Button.GetComponent<UnityEngine.UI.Button>().enabled = true;
		}
	}
}
