using UnityEngine;

/// <summary>
/// On impact, pushes and destroys nearby enemy bodies of the listed tags, and counts hits on the
/// Wazeer.
/// </summary>
public class Missile : MonoBehaviour {

    public float missileRadius;
    public Vector3 missileForce;
    
    public GameObject expTypeMissile;

    private float wazeerDeathCount;

    private EndingScript endingSequence;

    void Awake()
    {
        // The ending object exists only in the "Ending" scene, so endingSequence is null
        // everywhere else.
        if (Application.loadedLevelName == "Ending")
        {
            endingSequence = GameObject.Find("EndingObject").GetComponent<EndingScript>();
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // Only colliders on the "Enemy" layer within missileRadius are affected, whatever the
        // missile actually hit.
        Collider2D[] overlapSphere = Physics2D.OverlapCircleAll(transform.position, missileRadius, 1 << LayerMask.NameToLayer("Enemy"));

        foreach (Collider2D nearbyMissileObj in overlapSphere)
        {
            Rigidbody2D missileRigidBody2D = nearbyMissileObj.GetComponent<Rigidbody2D>();

            // Bodies without a Rigidbody2D, or with a tag not listed below, are left untouched.
            if (missileRigidBody2D != null && missileRigidBody2D.tag == "Spear")
            {
                //look at this for more detail : http://docs.unity3d.com/ScriptReference/Rigidbody.AddExplosionForce.html
                // Turning off fixedAngle lets the body spin from the force.
                missileRigidBody2D.fixedAngle = false;
                // The force is applied at the missile's own position, the point of the explosion.
                missileRigidBody2D.AddForceAtPosition(missileForce, transform.position);
                // The 0.25 second delay leaves the knockback visible before the body is removed.
                Destroy(missileRigidBody2D.transform.gameObject, 0.25f); //Destroy the enemies
            }

            if (missileRigidBody2D != null && missileRigidBody2D.tag == "Sword")
            {
                //look at this for more detail : http://docs.unity3d.com/ScriptReference/Rigidbody.AddExplosionForce.html
                missileRigidBody2D.fixedAngle = false;
                missileRigidBody2D.AddForceAtPosition(missileForce, transform.position);
                Destroy(missileRigidBody2D.transform.gameObject, 0.25f); //Destroy the enemies
            }

            if (missileRigidBody2D != null && missileRigidBody2D.tag == "Mace")
            {
                //look at this for more detail : http://docs.unity3d.com/ScriptReference/Rigidbody.AddExplosionForce.html
                missileRigidBody2D.fixedAngle = false;
                missileRigidBody2D.AddForceAtPosition(missileForce, transform.position);
                Destroy(missileRigidBody2D.transform.gameObject, 0.25f); //Destroy the enemies
            }

            if (missileRigidBody2D != null && missileRigidBody2D.tag == "Axe")
            {
                //look at this for more detail : http://docs.unity3d.com/ScriptReference/Rigidbody.AddExplosionForce.html
                missileRigidBody2D.fixedAngle = false;
                missileRigidBody2D.AddForceAtPosition(missileForce, transform.position);
                Destroy(missileRigidBody2D.transform.gameObject, 0.25f); //Destroy the enemies
            }

            if (missileRigidBody2D != null && missileRigidBody2D.tag == "BowArrow")
            {
                //look at this for more detail : http://docs.unity3d.com/ScriptReference/Rigidbody.AddExplosionForce.html
                missileRigidBody2D.fixedAngle = false;
                missileRigidBody2D.AddForceAtPosition(missileForce, transform.position);
                Destroy(missileRigidBody2D.transform.gameObject, 0.25f); //Destroy the enemies
            }

            if (missileRigidBody2D != null && missileRigidBody2D.tag == "EnemyWeapons")
            {              
                //look at this for more detail : http://docs.unity3d.com/ScriptReference/Rigidbody.AddExplosionForce.html
                missileRigidBody2D.fixedAngle = false;
                missileRigidBody2D.AddForceAtPosition(missileForce, transform.position);
                // Enemy weapons are removed at once, with no delay.
                Destroy(missileRigidBody2D.transform.gameObject); //Destroy the enemies
            }

            // The Wazeer hit count is kept in PlayerPrefs, so it lasts across missiles and scenes.
            if (missileRigidBody2D != null && missileRigidBody2D.tag == "Wazeer")
            {
                wazeerDeathCount = PlayerPrefs.GetFloat("WazeerDeathCount");

                missileRigidBody2D.AddForceAtPosition(missileForce, transform.position);
                wazeerDeathCount++;
                PlayerPrefs.SetFloat("WazeerDeathCount", wazeerDeathCount);

                // The third hit destroys the Wazeer, starts the ending, and resets the count to 0
                // for the next fight.
                if (PlayerPrefs.GetFloat("WazeerDeathCount") == 3)
                {
                    Destroy(missileRigidBody2D.transform.gameObject); //Destroy the Wazeer
                    endingSequence.WazeerDeath();
                    PlayerPrefs.SetFloat("WazeerDeathCount", 0);
                }
            }
        }       

        // Destroy takes effect at the end of the frame, so transform can still be read for the
        // explosion spawn.
        Destroy(gameObject);
        GameObject missileExplosion = Instantiate(expTypeMissile, transform.position, transform.rotation) as GameObject;
        Destroy(missileExplosion, 0.25f);
        
	}


}
