/*
 * Pickup for the first life piece. When a Player-tagged object enters its trigger, it vibrates,
 * sets partOne on the parent's LifeUP, shows its icon and destroys itself.
 */
using UnityEngine;
using AndroidVibrationPlugin;
using UnityEngine.UI;

public class LifeUPOne : MonoBehaviour {

    public GameObject lifePieceOne;
    private int vibrationValue = 50;

    void Awake()
    {
        if (PlayerPrefs.GetString("Vibration").Equals("False")){
            vibrationValue = 0;
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            VibrationManager.Vibrate(new long[]{10, vibrationValue, 10, vibrationValue}, -1);
            transform.parent.gameObject.GetComponent<LifeUP>().partOne = true;
            lifePieceOne.GetComponent<Image>().enabled = true;
            Destroy(gameObject);
        }
    }
}
