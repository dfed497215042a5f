using UnityEngine;
using System.Collections;
using UnityEngine.UI; 

/// <summary>
/// Runs the player death: hides the player, plays the death prefab, moves the player to the spawn
/// point, then either offers the extra life or hands control back.
/// </summary>
public class DeathScript : MonoBehaviour {

	private Transform spawnPoint; //If player dies at a certain boss level, this tells where the player respawn
	public GameObject touchController; //The Controllers
	public GameObject pauseButton; //Invokes the Pause Button
	public GameObject playerBlock; //A reference to the player
	public GameObject playerDeathAnimation; //Instantiates an animation prefab at the player's location
	private GameObject extraLife; //Invokes an instance of ExtraLifeAd
	private PlayerRespawn playerLifeCount; //A reference to the lives counter
	
	//Vibration
	private int vibrationValue = 250;
	
	void Awake()
	{
		// Both tagged objects must exist when Awake runs, or this throws.
		playerLifeCount = GameObject.FindGameObjectWithTag("LivesLeft").GetComponent<PlayerRespawn>();
		spawnPoint = GameObject.FindGameObjectWithTag("SpawnPoint").transform;
		// Any stored value other than "False", including a missing key, keeps vibration on.
		if (PlayerPrefs.GetString("Vibration").Equals("False"))
		{
			vibrationValue = 0;
		}
	}
	
	void Update()
	{
		// Keeps searching by name every frame until a spawned extra-life canvas appears, because
		// it is created at runtime and cannot be assigned in the Inspector.
		if (extraLife == null)
		{
			extraLife = GameObject.Find ("ExtraLifeCanvas(Clone)");	
		}
	}

	public void DeathStart()
	{
		VibrationManager.Vibrate (vibrationValue);
		StartCoroutine("DeathPlayerSequence");
	}

	/// <summary>
	/// Input and the pause button are disabled first, so the player cannot act or pause during the
	/// 3 second animation.
	/// </summary>
	IEnumerator DeathPlayerSequence()
	{
		playerBlock.SetActive (false);
		touchController.GetComponent<TouchController>().enabled = false;
		pauseButton.GetComponent<Button>().interactable = false;
		// Placed at the player's x and y but at this object's z, so the prefab sits on this
		// object's depth layer.
		GameObject deathCanvas = Instantiate (playerDeathAnimation, new Vector3(playerBlock.transform.position.x,playerBlock.transform.position.y,transform.position.z), transform.rotation)as GameObject;
		deathCanvas.transform.localScale = new Vector2(playerBlock.transform.localScale.x,transform.localScale.y);
		
		yield return new WaitForSeconds (3);
		Destroy (deathCanvas);
		// The player stays inactive while it is moved, so the move to the spawn point happens out
		// of sight.
		playerBlock.transform.position = spawnPoint.position;
		playerBlock.transform.rotation = spawnPoint.rotation;

		yield return new WaitForSeconds (0.5f);
		// When lives equals noOfLives the extra-life offer takes over and decides when the player
		// and controls come back. extraLife must have been found by this point.
		if(playerLifeCount.lives == playerLifeCount.noOfLives)
		{
			extraLife.GetComponent<ExtraLifeAd>().GetStuffFromDeath (playerBlock,touchController.GetComponent<TouchController>());
			pauseButton.GetComponent<Button>().interactable = true;
		}else{
			pauseButton.GetComponent<Button>().interactable = true;
			playerBlock.SetActive(true);
			touchController.GetComponent<TouchController>().enabled = true;
		}
	}
}
