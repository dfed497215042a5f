/*
 * Settings screen for music volume and vibration. Awake loads the saved volume into the slider and
 * the saved vibration choice into the toggle. The slider and toggle handlers write their values
 * back to PlayerPrefs. The back button vibrates and returns to MainMenu.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using AndroidVibrationPlugin;

public class MusicControlSet : MonoBehaviour
{
    public Slider musicVolume; //MusicVolumeSlide
    public Toggle vibrationBox;
    private int vibrationValue = 50;

    void Awake ()
    {
        musicVolume.value = PlayerPrefs.GetFloat("MusicVolume");

        // On first run the toggle's scene default is saved, so the next check always finds a
        // value.
        if (PlayerPrefs.GetString("Vibration").Equals(string.Empty))
        {
            PlayerPrefs.SetString("Vibration", vibrationBox.isOn.ToString());
        }

        if (!PlayerPrefs.GetString("Vibration").Equals(string.Empty)){
            // bool.ToString writes "True" or "False", which Convert.ToBoolean reads back.
            vibrationBox.isOn = System.Convert.ToBoolean(PlayerPrefs.GetString("Vibration"));            
        }

        if (PlayerPrefs.GetString("Vibration").Equals("False")){
            vibrationValue = 0;
        }
    }
 
	public void SaveMusicValues ()
    {
        PlayerPrefs.SetFloat("MusicVolume", musicVolume.value);
        // Applies the new volume to the running menu music at once; an object named
        // MenuMusicObject must exist.
        GameObject.Find("MenuMusicObject").GetComponent<MusicMenuControl>().SetMusicVolume();
	}

    public void BackToMenu()
    {
        StartCoroutine(BackToMenuRoutine());
    }

    IEnumerator BackToMenuRoutine()
    {
        VibrationManager.Vibrate(vibrationValue);
        yield return new WaitForSeconds(0);
        Application.LoadLevel("MainMenu");
        Debug.Log(PlayerPrefs.GetFloat("MusicVolume"));
    }

    public void SetToggle()
    {
        PlayerPrefs.SetString("Vibration", vibrationBox.isOn.ToString());
        Debug.Log(PlayerPrefs.GetString("Vibration"));
        // Updating vibrationValue here makes the back button follow the toggle without a reload.
        if (PlayerPrefs.GetString("Vibration").Equals("False")){
            vibrationValue = 0;
        }
        else{
            vibrationValue = 50;
        }

    }
}
