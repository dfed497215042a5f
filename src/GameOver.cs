using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class GameOver : MonoBehaviour {
	
	private string thisLevelName;
	
	public Button retryButton;
	public Button mainMenuButton;
	public GameObject ShareReplayButton;
	
	private int vibrationValue = 50;
	
	void Awake(){
		thisLevelName = PlayerPrefs.GetString("ThisLevel");
		
		if(thisLevelName == "Level_Tutorial"){
			ShareReplayButton.SetActive(false);
			DestroyImmediate(GameObject.Find("IntroMusicObject"));
		}
		
		if(!Everyplay.IsRecordingSupported()){
			ShareReplayButton.SetActive(false);
		}
		
		if(PlayerPrefs.GetString("Vibration").Equals("False")){vibrationValue = 0;}
		
		StartCoroutine(ShareReplayRoutine());
	}
	
	IEnumerator ShareReplayRoutine(){
		yield return new WaitForSeconds(0);
		
		if(Everyplay.IsRecordingSupported() && Everyplay.IsSupported() && thisLevelName != "Level_Tutorial"){
			Debug.Log("Show Sharing Module");
			Everyplay.ShowSharingModal();
			Everyplay.WasClosed += WasClosedDelegate;
		}
		else{
			Debug.Log("Show Unity Ad");
			#if UNITY_ANDROID || UNITY_IOS
            if(Advertisement.isReady("GAME_OVER_ZONE_ID"))
                Advertisement.Show("GAME_OVER_ZONE_ID");
			#endif
		}
	}
	
	public void WasClosedDelegate(){
		Debug.Log("Close Sharing Module");
		Debug.Log("Show Unity Ad");
		#if UNITY_ANDROID || UNITY_IOS
        if(Advertisement.isReady("GAME_OVER_ZONE_ID"))
            Advertisement.Show("GAME_OVER_ZONE_ID");
		#endif
		Everyplay.WasClosed -= WasClosedDelegate;
	}
	
	public void Retry(){
		StartCoroutine(RetryRoutine());
	}
	
	IEnumerator RetryRoutine(){
		VibrationManager.Vibrate(vibrationValue);
		thisLevelName = PlayerPrefs.GetString("ThisLevel");
		
		if(thisLevelName == string.Empty){
			Application.LoadLevel("Level_1");
		}
		else{
			Application.LoadLevel(thisLevelName);
		}
		yield return new WaitForSeconds(0);	
	}
	
	public void BackButtonGO(){
		StartCoroutine(BackButtonGoRoutine());
	}
	
	IEnumerator BackButtonGoRoutine(){
		VibrationManager.Vibrate(vibrationValue);
		Application.LoadLevel("MainMenu");
		yield return new WaitForSeconds(0);	
	}
	
	public void ShareReplay(){
		if(Everyplay.IsSupported() && Everyplay.IsRecordingSupported())	{
			Debug.Log("Show Sharing Module");
			Everyplay.ShowSharingModal();
		}
	}
}
