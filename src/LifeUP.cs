/*
 * Combines three life pieces into one extra life. Pickup scripts on child objects set partOne,
 * partTwo and partThree when the player touches them. Each frame, Update checks all three flags
 * and, once they are all set, adds a life to PlayerRespawn and clears the flags. In the four bonus
 * levels it also saves a per-level flag and shows the 1UP image; Awake shows that image
 * immediately when the current level's flag was saved on an earlier run.
 */
using UnityEngine;
using UnityEngine.UI;

public class LifeUP : MonoBehaviour {

    public GameObject lifePieceOne;
    public GameObject lifePieceTwo;
    public GameObject lifePieceThree;
    /// <summary>
    /// Assigned only in the four bonus levels; in any other scene it stays null.
    /// </summary>
    private Image life1UP;

    private int totalLifeCount;

    public bool partOne = false;
    public bool partTwo = false;
    public bool partThree = false;

    private PlayerRespawn deathCount;

    void Awake()
    {
        if (Application.loadedLevelName == "BonusLevel_1" || Application.loadedLevelName == "BonusLevel_2" ||
            Application.loadedLevelName == "BonusLevel_3" || Application.loadedLevelName == "BonusLevel_4")
        {
            // Every line below that enables life1UP repeats one of these same level-name tests, so
            // the lookup always precedes its use.
            life1UP = GameObject.Find("1UPLife").GetComponent<Image>();
        }

        // A flag saved on an earlier run keeps the 1UP icon visible on reload, before any piece is
        // collected again.
        if (Application.loadedLevelName == "BonusLevel_1" && PlayerPrefs.GetInt("Bonus_Level_Life_1") == 1)
        {
            life1UP.enabled = true;
        }
        if (Application.loadedLevelName == "BonusLevel_2" && PlayerPrefs.GetInt("Bonus_Level_Life_2") == 1)
        {
            life1UP.enabled = true;
        }
        if (Application.loadedLevelName == "BonusLevel_3" && PlayerPrefs.GetInt("Bonus_Level_Life_3") == 1)
        {
            life1UP.enabled = true;
        }
        if (Application.loadedLevelName == "BonusLevel_4" && PlayerPrefs.GetInt("Bonus_Level_Life_4") == 1)
        {
            life1UP.enabled = true;
        }
    }

	void Start ()
    {
        // Clears any Inspector values, so only the pickups' triggers can set the flags.
        partOne = partTwo = partThree = false;
        deathCount = GameObject.Find("DeathCount").GetComponent<PlayerRespawn>();
        // All three piece icons start hidden; each pickup reveals its own icon when touched.
        lifePieceOne.GetComponent<Image>().enabled = false;
        lifePieceTwo.GetComponent<Image>().enabled = false;
        lifePieceThree.GetComponent<Image>().enabled = false;

    }
	// Update is called once per frame
	void Update () 
    {            
        if (partOne == true)
        { 
            if (partTwo == true)
            { 
                if (partThree == true)
                {
                    // The pieces can be collected in any order; the life is granted on the first
                    // frame after the last one is set.
                    deathCount.noOfLives++;
                    // Clearing the flags immediately stops the next frame from granting a second
                    // life.
                    partOne = partTwo = partThree = false;

                    // The != 1 test makes the save and the log happen once per bonus level; on
                    // later runs Awake shows the icon instead.
                    if (Application.loadedLevelName == "BonusLevel_1" && PlayerPrefs.GetInt("Bonus_Level_Life_1") != 1)
                    {  
                        life1UP.enabled = true;
                        PlayerPrefs.SetInt("Bonus_Level_Life_1", 1);
                        Debug.Log("Bonus Life 1 Added");
                    }
                    if (Application.loadedLevelName == "BonusLevel_2" && PlayerPrefs.GetInt("Bonus_Level_Life_2") != 1)
                    {
                        life1UP.enabled = true;
                        PlayerPrefs.SetInt("Bonus_Level_Life_2", 1);
                        Debug.Log("Bonus Life 2 Added");
                    }
                    if (Application.loadedLevelName == "BonusLevel_3" && PlayerPrefs.GetInt("Bonus_Level_Life_3") != 1)
                    {
                        life1UP.enabled = true;
                        PlayerPrefs.SetInt("Bonus_Level_Life_3", 1);
                        Debug.Log("Bonus Life 3 Added");
                    }
                    if (Application.loadedLevelName == "BonusLevel_4" && PlayerPrefs.GetInt("Bonus_Level_Life_4") != 1)
                    {
                        life1UP.enabled = true;
                        PlayerPrefs.SetInt("Bonus_Level_Life_4", 1);
                        Debug.Log("Bonus Life 4 Added");
                    }
                }
            }
        }
	}
}
