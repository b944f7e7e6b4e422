/*
 * Tracks an enemy's health and a shrinking bar, splitting total health into equal steps so the
 * enemy dies after a set number of hits. ApplyEnemyDamage is the entry point; once health reaches
 * zero the next call runs EnemyDeath, which plays the death sound and animation, hides parts and
 * counts the kill in LevelMngr.
 */
using UnityEngine;

public class EnemyHealthManager : MonoBehaviour
{
    [Range(0, 100)] public float Totalhealth = 100;
    public int Totalhits;
    public float Damange;
    public Animator anim;
    public bool isdeath;
    public bool isdestroy;
    public string str;
    public AudioSource ad;
    public AudioClip DeathSound;

    public GameObject BarBase;
    public float scale;
    public float fillratevalue;
    void Start()
    {
        // Example: Totalhealth 100 and Totalhits 4 give 25 per hit, and a bar scale of 1 gives
        // 0.25 per hit. Health goes 100, 75, 50, 25, 0, and the fifth call kills.
        Damange = Totalhealth / Totalhits;
        // Children 8, 2, 3 and 7 are found by index, so the prefab's child order must not change.
        BarBase = transform.gameObject.transform.GetChild(8).gameObject;
        scale =BarBase.transform.localScale.x;
        fillratevalue = scale / Totalhits;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ApplyEnemyDamage()
    {
        if (Totalhealth > 0)
        {
            Totalhealth = Totalhealth - Damange;
            if (scale >= 0)
            {
                scale -= fillratevalue;
                BarBase.transform.localScale = new Vector3(scale, BarBase.transform.localScale.y, BarBase.transform.localScale.z);
            }

            Debug.Log("Enemy Health is" + Totalhealth);
        }
        else
        {
            // Death is not guarded here; CarRayCastscript stops reaching this because the tag
            // change or deactivation below stops the object matching its tag checks.
            EnemyDeath();
        }
    }

    public void EnemyDeath()
    {
        Debug.Log("11111111111111111111");
        
        ad.PlayOneShot(DeathSound);
        if (anim)
        {
            anim.SetBool("IsMissiled1", false);
            anim.SetBool("IsDeath", true);
            Debug.Log("Enemy is death123");
        }

        if(gameObject.tag== "EnemyCar")
        {
            gameObject.SetActive(false);
        }
        if (gameObject.tag == "Enemy")
        {
            gameObject.tag = "Untagged";
        }
        // Destroys whatever object currently has the name held in str.
        Destroy(GameObject.Find(str));
        transform.gameObject.transform.GetChild(2).gameObject.SetActive(false);
        transform.gameObject.transform.GetChild(3).gameObject.SetActive(false);
        transform.gameObject.transform.GetChild(7).gameObject.SetActive(false);
        LevelMngr.die_enemy++;
        Debug.Log("Die Enemy is" + LevelMngr.die_enemy);
        Debug.Log("Enemy is death");
    }
    public void wait4death()
    {
        // Removes the whole object, unlike EnemyDeath, which only hides parts.
        Destroy(gameObject);
    }
}
