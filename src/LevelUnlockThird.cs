/*
 * Restores saved progress for levels 17 through 24 on a level-select screen as soon as the object
 * awakes. For each level, a stored integer of 1 under its unlock key makes the matching level
 * button clickable. A stored 1 under its cube key shows and enables a second marker object for
 * that level. Keys that were never saved read as 0, so those objects keep whatever state the scene
 * gave them.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelUnlockThird : MonoBehaviour
{

    /// <summary>
    /// Each level field is assigned only when its unlock flag is 1; otherwise it stays null, and
    /// nothing in this class reads it later.
    /// </summary>
    GameObject level17;
    GameObject level18;
    GameObject level19;
    GameObject level20;
    GameObject level21;
    GameObject level22;
    GameObject level23;
    GameObject level24;

    /// <summary>
    /// Same pattern as the level fields: each marker is looked up only when its cube flag is 1.
    /// </summary>
    GameObject level17Button;
    GameObject level18Button;
    GameObject level19Button;
    GameObject level20Button;
    GameObject level21Button;
    GameObject level22Button;
    GameObject level23Button;
    GameObject level24Button;

    /// <summary>
    /// Because this runs in Awake, the buttons already carry their saved state before any Start
    /// method in the scene runs.
    /// </summary>
    void Awake()
	{
        // Only an exact value of 1 counts. A stored 2, for example, leaves the button as the scene
        // set it.
        if (PlayerPrefs.GetInt("Level_17_Unlocked") == 1){
            // GameObject.Find matches by name and finds only active objects, so the scene must
            // hold an active Level17 with a Button component.
            level17 = GameObject.Find("Level17");
            level17.GetComponent<Button> ().interactable = true;
        }
        if (PlayerPrefs.GetInt("Level_18_Unlocked") == 1){
            level18 = GameObject.Find("Level18");
            level18.GetComponent<Button> ().interactable = true;
        }
        if (PlayerPrefs.GetInt("Level_19_Unlocked") == 1){
            level19 = GameObject.Find("Level19");
            level19.GetComponent<Button> ().interactable = true;
        }
        if (PlayerPrefs.GetInt("Level_20_Unlocked") == 1){
            level20 = GameObject.Find("Level20");
            level20.GetComponent<Button> ().interactable = true;
        }
        if (PlayerPrefs.GetInt("Level_21_Unlocked") == 1){
            level21 = GameObject.Find("Level21");
            level21.GetComponent<Button> ().interactable = true;
        }
        if (PlayerPrefs.GetInt("Level_22_Unlocked") == 1){
            level22 = GameObject.Find("Level22");
            level22.GetComponent<Button> ().interactable = true;
        }
        if (PlayerPrefs.GetInt("Level_23_Unlocked") == 1){
            level23 = GameObject.Find("Level23");
            level23.GetComponent<Button> ().interactable = true;
        }
        if (PlayerPrefs.GetInt("Level_24_Unlocked") == 1){
            level24 = GameObject.Find("Level24");
            level24.GetComponent<Button> ().interactable = true;
        }

        // Cube flags are checked independently of the unlock flags above, so a marker can appear
        // for a level whose button stays locked.
        if (PlayerPrefs.GetInt("Level_17_Cube") == 1){
            level17Button = GameObject.Find("Level17Button");
            // Both components are switched on so the marker becomes visible and clickable
            // together.
            level17Button.GetComponent<Image>().enabled = true;
            level17Button.GetComponent<Button> ().enabled = true;
        }
        if (PlayerPrefs.GetInt("Level_18_Cube") == 1){
            level18Button = GameObject.Find("Level18Button");
            level18Button.GetComponent<Image>().enabled = true;
            level18Button.GetComponent<Button> ().enabled = true;
        }
        if (PlayerPrefs.GetInt("Level_19_Cube") == 1){
            level19Button = GameObject.Find("Level19Button");
            level19Button.GetComponent<Image>().enabled = true;
            level19Button.GetComponent<Button>().enabled = true;
        }
        if (PlayerPrefs.GetInt("Level_20_Cube") == 1){
            level20Button = GameObject.Find("Level20Button");
            level20Button.GetComponent<Image>().enabled = true;
            level20Button.GetComponent<Button> ().enabled = true;
        }
        if (PlayerPrefs.GetInt("Level_21_Cube") == 1){
            level21Button = GameObject.Find("Level21Button");
            level21Button.GetComponent<Image>().enabled = true;
            level21Button.GetComponent<Button> ().enabled = true;
        }
        if (PlayerPrefs.GetInt("Level_22_Cube") == 1){
            level22Button = GameObject.Find("Level22Button");
            level22Button.GetComponent<Image>().enabled = true;
            level22Button.GetComponent<Button> ().enabled = true;
        }
        if (PlayerPrefs.GetInt("Level_23_Cube") == 1){
            level23Button = GameObject.Find("Level23Button");
            level23Button.GetComponent<Image>().enabled = true;
            level23Button.GetComponent<Button> ().enabled = true;
        }
        if (PlayerPrefs.GetInt("Level_24_Cube") == 1){
            level24Button = GameObject.Find("Level24Button");
            level24Button.GetComponent<Image>().enabled = true;
            level24Button.GetComponent<Button> ().enabled = true;
        }
	}
}
