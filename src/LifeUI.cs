/*
 * Shows the remaining life count from the DeathCount object's PlayerRespawn in this object's Text,
 * refreshed every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class LifeUI : MonoBehaviour {

    private int livesLeft;
    private Text lifeText;

    void Start()
    {
        lifeText = GetComponent<Text>();
    }

	void Update ()
    {
        livesLeft = GameObject.Find("DeathCount").GetComponent<PlayerRespawn>().livesLeft;
        lifeText.text = "" + livesLeft;
    }
}
