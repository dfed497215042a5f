/*
 * Decides, when the scene loads, whether this level's collectible cube must still be placed or has
 * already been taken, using PlayerPrefs flags keyed by the level name set in the inspector. Awake
 * reads the saved cube total and, for the one level whose name matches levelNameCube, either
 * spawns a copy of the cube prefab at this object's position and rotation or shows the cube UI
 * image and button. CubeCounter and CubeSave are public and called from elsewhere: the first
 * raises the saved total, the second writes the per-level flag that Awake checks on the next load.
 * The two are independent, so collecting a cube needs both calls to update both the total and the
 * flag.
 */
using UnityEngine;

public class CubeSpawnScript : MonoBehaviour {

	/// <summary>
	/// Must equal one of the level strings tested below exactly, with matching case; any other
	/// value makes Awake spawn nothing and enable no UI, and makes CubeSave write nothing.
	/// </summary>
	public string levelNameCube;
	/// <summary>
	/// Holds the prefab until Awake spawns it, then is replaced by the spawned scene instance, so
	/// any later use of this field refers to the copy, not the prefab.
	/// </summary>
	public GameObject theCube;
	/// <summary>
	/// Working copy of the saved "CubeCount" total; Awake must load it before CubeCounter runs,
	/// since CubeCounter adds to this copy and writes it back over the saved value.
	/// </summary>
	private int cubeCount;
	/// <summary>
	/// Object expected to carry both a UI Image and a UI Button; both are only switched on, never
	/// off, and only when this level's cube was already collected.
	/// </summary>
	public GameObject cubeUI;
	
	void Awake()
	{		
		// PlayerPrefs.GetInt returns 0 for a key that was never set, so a first run starts the
		// total at zero.
		cubeCount = PlayerPrefs.GetInt ("CubeCount");
		
		Debug.Log(levelNameCube);
		// Reads the key again instead of using cubeCount; at this point both hold the same value.
		Debug.Log("" + PlayerPrefs.GetInt("CubeCount"));
		
		//Level_1
		if (levelNameCube == "Level_1")
		{
			// Each level has its own flag, the level name with "_Cube" appended; only the value 1
			// counts as collected, so an unset key (read as 0) spawns the cube. Example:
			// Level_1_Cube never saved gives 0, 0 != 1, so the cube is instantiated.
			if (PlayerPrefs.GetInt("Level_1_Cube") != 1)
			{
				// Spawns at this spawner's own transform, so the cube's placement is set by where
				// this object sits in the scene.
				theCube = Instantiate (theCube, transform.position, transform.rotation)as GameObject;
				Debug.Log ("Cube Instantiated");
			}else{
				// Already collected: instead of spawning, the saved cube is shown in the UI and
				// its button made clickable.
				cubeUI.GetComponent<UnityEngine.UI.Image>().enabled = true;
				cubeUI.GetComponent<UnityEngine.UI.Button>().enabled = true;
				Debug.Log("Cube already acquired");
			}
		}
		
		//Level_2
		if (levelNameCube == "Level_2")
		{
			// Same check as Level_1 with this level's own key; the blocks are separate if
			// statements rather than else-if, but since levelNameCube can equal only one string,
			// at most one block acts per Awake.
			if (PlayerPrefs.GetInt("Level_2_Cube") != 1)
			{
				// As in every block, the prefab reference is overwritten by the new instance.
				theCube = Instantiate (theCube, transform.position, transform.rotation)as GameObject;
			}else{
				cubeUI.GetComponent<UnityEngine.UI.Image>().enabled = true;
				cubeUI.GetComponent<UnityEngine.UI.Button>().enabled = true;				
			}
		}
		
		//Level_3
		if (levelNameCube == "Level_3")
		{
			if (PlayerPrefs.GetInt("Level_3_Cube") != 1)
			{
				theCube = Instantiate (theCube, transform.position, transform.rotation)as GameObject;
			}else{
				cubeUI.GetComponent<UnityEngine.UI.Image>().enabled = true;
				cubeUI.GetComponent<UnityEngine.UI.Button>().enabled = true;				
			}
		}
		
		//Level_4
		if (levelNameCube == "Level_4")
		{
			if (PlayerPrefs.GetInt("Level_4_Cube") != 1)
			{
				theCube = Instantiate (theCube, transform.position, transform.rotation)as GameObject;
			}else{
				cubeUI.GetComponent<UnityEngine.UI.Image>().enabled = true;
				cubeUI.GetComponent<UnityEngine.UI.Button>().enabled = true;				
			}
		}
		
		//Level_5
		if (levelNameCube == "Level_5")
		{
			if (PlayerPrefs.GetInt("Level_5_Cube") != 1)
			{
				theCube = Instantiate (theCube, transform.position, transform.rotation)as GameObject;
			}else{
				cubeUI.GetComponent<UnityEngine.UI.Image>().enabled = true;
				cubeUI.GetComponent<UnityEngine.UI.Button>().enabled = true;				
			}
		}
		
		//Level_6
		if (levelNameCube == "Level_6")
		{
			if (PlayerPrefs.GetInt("Level_6_Cube") != 1)
			{
				theCube = Instantiate (theCube, transform.position, transform.rotation)as GameObject;
			}else{
				cubeUI.GetComponent<UnityEngine.UI.Image>().enabled = true;
				cubeUI.GetComponent<UnityEngine.UI.Button>().enabled = true;				
			}
		}
		
		//Level_7
		if (levelNameCube == "Level_7")
		{
			if (PlayerPrefs.GetInt("Level_7_Cube") != 1)
			{
				theCube = Instantiate (theCube, transform.position, transform.rotation)as GameObject;
			}else{
				cubeUI.GetComponent<UnityEngine.UI.Image>().enabled = true;
				cubeUI.GetComponent<UnityEngine.UI.Button>().enabled = true;				
			}
		}
		
		//Level_8
		if (levelNameCube == "Level_8")
		{
			if (PlayerPrefs.GetInt("Level_8_Cube") != 1)
			{
				theCube = Instantiate (theCube, transform.position, transform.rotation)as GameObject;
			}else{
				cubeUI.GetComponent<UnityEngine.UI.Image>().enabled = true;
				cubeUI.GetComponent<UnityEngine.UI.Button>().enabled = true;				
			}
		}
		
		//Level_9
		if (levelNameCube == "Level_9")
		{
			if (PlayerPrefs.GetInt("Level_9_Cube") != 1)
			{
				theCube = Instantiate (theCube, transform.position, transform.rotation)as GameObject;
			}else{
				cubeUI.GetComponent<UnityEngine.UI.Image>().enabled = true;
				cubeUI.GetComponent<UnityEngine.UI.Button>().enabled = true;				
			}
		}
		
		//Level_10
		if (levelNameCube == "Level_10")
		{
			// From here the numbering continues the same pattern; a new level needs a matching
			// block here and in CubeSave with identical key spelling.
			if (PlayerPrefs.GetInt("Level_10_Cube") != 1)
			{
				theCube = Instantiate (theCube, transform.position, transform.rotation)as GameObject;
			}else{
				cubeUI.GetComponent<UnityEngine.UI.Image>().enabled = true;
				cubeUI.GetComponent<UnityEngine.UI.Button>().enabled = true;				
			}
		}
		
		//Level_11
		if (levelNameCube == "Level_11")
		{
			if (PlayerPrefs.GetInt("Level_11_Cube") != 1)
			{
				theCube = Instantiate (theCube, transform.position, transform.rotation)as GameObject;
			}else{
				cubeUI.GetComponent<UnityEngine.UI.Image>().enabled = true;
				cubeUI.GetComponent<UnityEngine.UI.Button>().enabled = true;				
			}
		}
		
		//Level_12
		if (levelNameCube == "Level_12")
		{
			if (PlayerPrefs.GetInt("Level_12_Cube") != 1)
			{
				theCube = Instantiate (theCube, transform.position, transform.rotation)as GameObject;
			}else{
				cubeUI.GetComponent<UnityEngine.UI.Image>().enabled = true;
				cubeUI.GetComponent<UnityEngine.UI.Button>().enabled = true;				
			}
		}
		
		//Level_13
		if (levelNameCube == "Level_13")
		{
			if (PlayerPrefs.GetInt("Level_13_Cube") != 1)
			{
				theCube = Instantiate (theCube, transform.position, transform.rotation)as GameObject;
			}else{
				cubeUI.GetComponent<UnityEngine.UI.Image>().enabled = true;
				cubeUI.GetComponent<UnityEngine.UI.Button>().enabled = true;				
			}
		}
		
		//Level_14
		if (levelNameCube == "Level_14")
		{
			if (PlayerPrefs.GetInt("Level_14_Cube") != 1)
			{
				theCube = Instantiate (theCube, transform.position, transform.rotation)as GameObject;
			}else{
				cubeUI.GetComponent<UnityEngine.UI.Image>().enabled = true;
				cubeUI.GetComponent<UnityEngine.UI.Button>().enabled = true;				
			}
		}
		
		//Level_15
		if (levelNameCube == "Level_15")
		{
			if (PlayerPrefs.GetInt("Level_15_Cube") != 1)
			{
				theCube = Instantiate (theCube, transform.position, transform.rotation)as GameObject;
			}else{
				cubeUI.GetComponent<UnityEngine.UI.Image>().enabled = true;
				cubeUI.GetComponent<UnityEngine.UI.Button>().enabled = true;				
			}
		}
		
		//Level_16
		if (levelNameCube == "Level_16")
		{
			if (PlayerPrefs.GetInt("Level_16_Cube") != 1)
			{
				theCube = Instantiate (theCube, transform.position, transform.rotation)as GameObject;
			}else{
				cubeUI.GetComponent<UnityEngine.UI.Image>().enabled = true;
				cubeUI.GetComponent<UnityEngine.UI.Button>().enabled = true;				
			}
		}
		
		//Level_17
		if (levelNameCube == "Level_17")
		{
			if (PlayerPrefs.GetInt("Level_17_Cube") != 1)
			{
				theCube = Instantiate (theCube, transform.position, transform.rotation)as GameObject;
			}else{
				cubeUI.GetComponent<UnityEngine.UI.Image>().enabled = true;
				cubeUI.GetComponent<UnityEngine.UI.Button>().enabled = true;				
			}
		}
		
		//Level_18
		if (levelNameCube == "Level_18")
		{
			if (PlayerPrefs.GetInt("Level_18_Cube") != 1)
			{
				theCube = Instantiate (theCube, transform.position, transform.rotation)as GameObject;
			}else{
				cubeUI.GetComponent<UnityEngine.UI.Image>().enabled = true;
				cubeUI.GetComponent<UnityEngine.UI.Button>().enabled = true;				
			}
		}
		
		//Level_19
		if (levelNameCube == "Level_19")
		{
			if (PlayerPrefs.GetInt("Level_19_Cube") != 1)
			{
				theCube = Instantiate (theCube, transform.position, transform.rotation)as GameObject;
			}else{
				cubeUI.GetComponent<UnityEngine.UI.Image>().enabled = true;
				cubeUI.GetComponent<UnityEngine.UI.Button>().enabled = true;				
			}
		}
		
		//Level_20
		if (levelNameCube == "Level_20")
		{
			if (PlayerPrefs.GetInt("Level_20_Cube") != 1)
			{
				theCube = Instantiate (theCube, transform.position, transform.rotation)as GameObject;
			}else{
				cubeUI.GetComponent<UnityEngine.UI.Image>().enabled = true;
				cubeUI.GetComponent<UnityEngine.UI.Button>().enabled = true;				
			}
		}
		
		//Level_21
		if (levelNameCube == "Level_21")
		{
			if (PlayerPrefs.GetInt("Level_21_Cube") != 1)
			{
				theCube = Instantiate (theCube, transform.position, transform.rotation)as GameObject;
			}else{
				cubeUI.GetComponent<UnityEngine.UI.Image>().enabled = true;
				cubeUI.GetComponent<UnityEngine.UI.Button>().enabled = true;				
			}
		}
		
		//Level_22
		if (levelNameCube == "Level_22")
		{
			if (PlayerPrefs.GetInt("Level_22_Cube") != 1)
			{
				theCube = Instantiate (theCube, transform.position, transform.rotation)as GameObject;
			}else{
				cubeUI.GetComponent<UnityEngine.UI.Image>().enabled = true;
				cubeUI.GetComponent<UnityEngine.UI.Button>().enabled = true;				
			}
		}
		
		//Level_23
		if (levelNameCube == "Level_23")
		{
			if (PlayerPrefs.GetInt("Level_23_Cube") != 1)
			{
				theCube = Instantiate (theCube, transform.position, transform.rotation)as GameObject;
			}else{
				cubeUI.GetComponent<UnityEngine.UI.Image>().enabled = true;
				cubeUI.GetComponent<UnityEngine.UI.Button>().enabled = true;				
			}
		}
		
		//Level_24
		if (levelNameCube == "Level_24")
		{
			if (PlayerPrefs.GetInt("Level_24_Cube") != 1)
			{
				theCube = Instantiate (theCube, transform.position, transform.rotation)as GameObject;
			}else{
				cubeUI.GetComponent<UnityEngine.UI.Image>().enabled = true;
				cubeUI.GetComponent<UnityEngine.UI.Button>().enabled = true;				
			}
		}
		
		//Level_25
		if (levelNameCube == "Level_25")
		{
			if (PlayerPrefs.GetInt("Level_25_Cube") != 1)
			{
				theCube = Instantiate (theCube, transform.position, transform.rotation)as GameObject;
			}else{
				cubeUI.GetComponent<UnityEngine.UI.Image>().enabled = true;
				cubeUI.GetComponent<UnityEngine.UI.Button>().enabled = true;				
			}
		}
		
		//Level_26
		if (levelNameCube == "Level_26")
		{
			if (PlayerPrefs.GetInt("Level_26_Cube") != 1)
			{
				theCube = Instantiate (theCube, transform.position, transform.rotation)as GameObject;
			}else{
				cubeUI.GetComponent<UnityEngine.UI.Image>().enabled = true;
				cubeUI.GetComponent<UnityEngine.UI.Button>().enabled = true;				
			}
		}
		
		//Level_Tutorial
		if (levelNameCube == "Level_Tutorial")
		{
			// The tutorial keeps its own collected flag even though CubeCounter leaves the total
			// unchanged there.
			if (PlayerPrefs.GetInt("Level_Tutorial_Cube") != 1)
			{
				theCube = Instantiate (theCube, transform.position, transform.rotation)as GameObject;
			}else{
				cubeUI.GetComponent<UnityEngine.UI.Image>().enabled = true;
				cubeUI.GetComponent<UnityEngine.UI.Button>().enabled = true;				
			}
		}
	}
	
	/// <summary>
	/// Adds one to the total and saves it; if the loaded scene is Level_Tutorial it then subtracts
	/// one and saves again, so a tutorial pickup leaves the total as it was. Example: count 4
	/// becomes 5 and stays 5 in Level_3, but returns to 4 in Level_Tutorial.
	/// </summary>
	public void CubeCounter () {
		cubeCount = cubeCount + 1;
		PlayerPrefs.SetInt("CubeCount",cubeCount);
		// Tests the scene name Unity reports, not levelNameCube, so the two decide independently;
		// a spawner whose inspector name differs from its scene still follows the scene name here.
		if (Application.loadedLevelName == "Level_Tutorial"){
			cubeCount = cubeCount - 1;
			PlayerPrefs.SetInt("CubeCount",cubeCount);
		}
	}
	
	/// <summary>
	/// Sets the current level's collected flag to 1, the exact value Awake tests on the next load,
	/// so that level then shows the UI instead of spawning the cube. Calling it again writes the
	/// same value with no further effect, and it does not touch the total.
	/// </summary>
	public void CubeSave () {
		Debug.Log ("Cube Saved");
			
		//Level_1
		if (levelNameCube == "Level_1")
		{
			// Key spelling must match Awake's check exactly, otherwise a collected cube would
			// spawn again on reload.
			PlayerPrefs.SetInt("Level_1_Cube",1);
			Debug.Log ("Cube Level_1 = 1");
		}
		
		//Level_2
		if (levelNameCube == "Level_2")
		{
			// Same pattern for each remaining level: one key per level name, always set to 1.
			PlayerPrefs.SetInt("Level_2_Cube",1);
		}
		
		//Level_3
		if (levelNameCube == "Level_3")
		{
			PlayerPrefs.SetInt("Level_3_Cube",1);
		}
		
		//Level_4
		if (levelNameCube == "Level_4")
		{
			PlayerPrefs.SetInt("Level_4_Cube",1);
		}
		
		//Level_5
		if (levelNameCube == "Level_5")
		{
			PlayerPrefs.SetInt("Level_5_Cube",1);
		}
		
		//Level_6
		if (levelNameCube == "Level_6")
		{
			PlayerPrefs.SetInt("Level_6_Cube",1);
		}
		
		//Level_7
		if (levelNameCube == "Level_7")
		{
			PlayerPrefs.SetInt("Level_7_Cube",1);
		}
		
		//Level_8
		if (levelNameCube == "Level_8")
		{
			PlayerPrefs.SetInt("Level_8_Cube",1);
		}
		
		//Level_9
		if (levelNameCube == "Level_9")
		{
			PlayerPrefs.SetInt("Level_9_Cube",1);
		}
		
		//Level_10
		if (levelNameCube == "Level_10")
		{
			// Double-digit levels follow the same naming, with no zero padding, e.g.
			// "Level_10_Cube".
			PlayerPrefs.SetInt("Level_10_Cube",1);
		}
		
		//Level_11
		if (levelNameCube == "Level_11")
		{
			PlayerPrefs.SetInt("Level_11_Cube",1);
		}
		
		//Level_12
		if (levelNameCube == "Level_12")
		{
			PlayerPrefs.SetInt("Level_12_Cube",1);
		}
		
		//Level_13
		if (levelNameCube == "Level_13")
		{
			PlayerPrefs.SetInt("Level_13_Cube",1);
		}
		
		//Level_14
		if (levelNameCube == "Level_14")
		{
			PlayerPrefs.SetInt("Level_14_Cube",1);
		}
		
		//Level_15
		if (levelNameCube == "Level_15")
		{
			PlayerPrefs.SetInt("Level_15_Cube",1);
		}
		
		//Level_16
		if (levelNameCube == "Level_16")
		{
			PlayerPrefs.SetInt("Level_16_Cube",1);
		}
		
		//Level_17
		if (levelNameCube == "Level_17")
		{
			PlayerPrefs.SetInt("Level_17_Cube",1);
		}
		
		//Level_18
		if (levelNameCube == "Level_18")
		{
			PlayerPrefs.SetInt("Level_18_Cube",1);
		}
		
		//Level_19
		if (levelNameCube == "Level_19")
		{
			PlayerPrefs.SetInt("Level_19_Cube",1);
		}
		
		//Level_20
		if (levelNameCube == "Level_20")
		{
			PlayerPrefs.SetInt("Level_20_Cube",1);
		}
		
		//Level_21
		if (levelNameCube == "Level_21")
		{
			PlayerPrefs.SetInt("Level_21_Cube",1);
		}
		
		//Level_22
		if (levelNameCube == "Level_22")
		{
			PlayerPrefs.SetInt("Level_22_Cube",1);
		}
		
		//Level_23
		if (levelNameCube == "Level_23")
		{
			PlayerPrefs.SetInt("Level_23_Cube",1);
		}
		//Level_24
		if (levelNameCube == "Level_24")
		{
			PlayerPrefs.SetInt("Level_24_Cube",1);
		}
		
		//Level_25
		if (levelNameCube == "Level_25")
		{
			PlayerPrefs.SetInt("Level_25_Cube",1);
		}
		
		//Level_26
		if (levelNameCube == "Level_26")
		{
			PlayerPrefs.SetInt("Level_26_Cube",1);
		}
		
		//Level_Tutorial
		if (levelNameCube == "Level_Tutorial")
		{
			// The tutorial's flag is written like the others, so its cube also stays collected
			// across loads.
			PlayerPrefs.SetInt("Level_Tutorial_Cube",1);
		}
	}
}
