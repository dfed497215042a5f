/*
 * Main menu screen. Awake syncs the volume and mute icons with the saved music volume, writes a
 * default for Fixed_Mode and reads the vibration setting. Each public method is a button handler
 * that starts a coroutine, which vibrates and then loads a scene. Escape loads the quit menu. The
 * continue button resumes the level saved under ThisLevel, or opens Introduction when nothing is
 * saved.
 */
using UnityEngine;
using System.Collections;
using AndroidVibrationPlugin;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour {

    private string latestLevelName;

    public GameObject volume;
    public GameObject mute;

    public GameObject playGame;
    public GameObject quitGame;

    /// <summary>
    /// Value passed to the vibration plugin; it becomes 0 when the saved Vibration setting is
    /// "False".
    /// </summary>
    private int vibrationValue = 50;

    void Awake()
    {
        // A missing MusicVolume key reads as 0, so a fresh install shows the mute icon.
        if (PlayerPrefs.GetFloat("MusicVolume") == 0){
            volume.GetComponent<Image>().enabled = false;
            mute.GetComponent<Image>().enabled = true;
        }
        else{
            volume.GetComponent<Image>().enabled = true;
            mute.GetComponent<Image>().enabled = false;
        }

        // The default is written only when the key is absent or empty, so an existing choice
        // survives.
        if (PlayerPrefs.GetString("Fixed_Mode").Equals(string.Empty)){
            PlayerPrefs.SetString("Fixed_Mode","False");
        }

        // Any value other than exactly "False", including a missing key, keeps vibration on.
        if (PlayerPrefs.GetString("Vibration").Equals("False")){
            vibrationValue = 0;
        }
    }
	void Update ()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("QuitGameMenu");
        }
	}       
 
    public void LoadGame()
    {
        // ThisLevel is read at press time rather than in Awake, so it reflects the most recent
        // save.
        latestLevelName = PlayerPrefs.GetString("ThisLevel");
        StartCoroutine(LoadGameRoutine());
    }

    IEnumerator LoadGameRoutine()
    {
        // GetString returns an empty string for a missing key, so this branch covers a player with
        // no saved level.
        if (latestLevelName == string.Empty)
        {
            // The zero-second yield comes after the load call, so it ends the coroutine without
            // delaying the scene change.
            VibrationManager.Vibrate(vibrationValue);
            Application.LoadLevel("Introduction");
            yield return new WaitForSeconds(0);
        }

        else
        {
            VibrationManager.Vibrate(vibrationValue);
            Application.LoadLevel(latestLevelName);
            yield return new WaitForSeconds(0);
        }
    }

    public void LevelSelectMenu()
    {
        StartCoroutine(LevelSelectMenuRoutine());
    }

    IEnumerator LevelSelectMenuRoutine()
    {
        VibrationManager.Vibrate(vibrationValue);
        Application.LoadLevel("LevelSelect_1");
        yield return new WaitForSeconds(0);
    }    

    public void SettingsPage()
    {
        StartCoroutine(SettingsPageRoutine());
    }

    IEnumerator SettingsPageRoutine()
    {
        VibrationManager.Vibrate(vibrationValue);
        Application.LoadLevel("SettingsMenu");
        yield return new WaitForSeconds(0);
    }

    public void MusicControl()
    {
        StartCoroutine(MusicControlRoutine());
    }

    IEnumerator MusicControlRoutine()
    {
        VibrationManager.Vibrate(vibrationValue);
        Application.LoadLevel("MusicControl");
        yield return new WaitForSeconds(0);
    }

    public void CreditsPage()
    {
        StartCoroutine(CreditsPageRoutine());
    }

    IEnumerator CreditsPageRoutine()
    {
        VibrationManager.Vibrate(vibrationValue);
        Application.LoadLevel("Credits");
        yield return new WaitForSeconds(0);
    }

    public void EveryPlayModule()
    {
        StartCoroutine(EveryPlayModuleRoutine());
    }

    IEnumerator EveryPlayModuleRoutine()
    {
        VibrationManager.Vibrate(vibrationValue);
        // Show is called only where the plugin reports support; elsewhere the press only vibrates.
        if(Everyplay.IsSupported()) {
            Debug.Log("Show Everyplay");
                Everyplay.Show();
        }
        yield return new WaitForSeconds(0);
    }
}
