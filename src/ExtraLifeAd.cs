using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class ExtraLifeAd : MonoBehaviour {
	
	private GameObject extraLifeCanvas;
	private GameObject playerLifeCount;
	
	public Text countdown;
	
	private GameObject playerBlock;
	private TouchController controlFreak;
	
	void Start(){
		playerLifeCount = GameObject.FindGameObjectWithTag("LivesLeft");
	}
	
	public void GetStuffFromDeath(GameObject other, TouchController cf){
		playerBlock = other;
		controlFreak = cf;
		
	}
	
	public void GetExtraLife(){
		StartCoroutine(Extralife ());
	}
	
	IEnumerator Extralife(){
		
		int i = 5;
		
		while(i >= 0){
			countdown.text = "00:0" + i.ToString();
			yield return new WaitForSeconds(1);
			i--;
					}
		
		if(Everyplay.IsSupported() && Everyplay.IsRecordingSupported())	{
			if(Everyplay.IsRecording() || (Everyplay.IsPaused()))
				Everyplay.StopRecording();
		}
		
		Debug.Log("Game Over");
	
		CharacterControlScript.facingRight = true;
		Application.LoadLevel("GameOverMenu");
	}
	
	public void ExtraLifeButton(){
		StartCoroutine(ExtraLifeButtonRoutine());
	}
	
	IEnumerator ExtraLifeButtonRoutine(){
		
		Debug.Log("Show Unity Ad");
        #if UNITY_ANDROID || UNITY_IOS
            if(Advertisement.isReady("EXTRA_LIFE_ZONE_ID")){
                Advertisement.Show("EXTRA_LIFE_ZONE_ID", new ShowOptions{pause = true});
            }
        #endif
		
		playerLifeCount.GetComponent<PlayerRespawn>().noOfLives++;
		playerBlock.SetActive(true);
		controlFreak.enabled = true;
		
		if(Everyplay.IsSupported() && Everyplay.IsRecordingSupported()){
			if(Everyplay.IsRecording() || (Everyplay.IsPaused()))
				Everyplay.ResumeRecording();
		}
		
		Destroy(this.gameObject);
		yield return new WaitForSeconds(0);
	}
}
