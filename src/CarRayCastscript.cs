/*
 * Fires a forward hitscan shot when raycast() is called and flashes the first child as a muzzle
 * effect for 0.2 seconds. Hits on "ClipBoard" objects feed a static counter shared by every
 * instance. Hits on enemies apply one step of damage through EnemyHealthManager.
 */
using UnityEngine;

public class CarRayCastscript : MonoBehaviour
{
    public static bool fired;
    /// <summary>
    /// Static, so clipboard hits from any instance add to one total; nothing here resets it.
    /// </summary>
    public static int Bulletshot1;
    public static bool isbulletcountcompleted=false;
    void Start()
    {
        transform.gameObject.transform.GetChild(0).gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void waitformuzzle()
    {
        transform.gameObject.transform.GetChild(0).gameObject.SetActive(false);
    }
    public void raycast()
    {
        transform.gameObject.transform.GetChild(0).gameObject.SetActive(true);
        Vector3 fwd = transform.TransformDirection(Vector3.forward);
        Invoke("waitformuzzle", 0.2f);
        // Range is 13 units; a miss does nothing beyond the muzzle flash.
        if (Physics.Raycast(transform.position, fwd, out RaycastHit hit, 13))
        {
            Debug.Log("There is something in front of the object!" + hit.transform.gameObject.name);
            Debug.Log("000");
            if (hit.transform.gameObject.tag == "ClipBoard")
            {
                // The count climbs 0 to 4 over the first four clipboard hits; only a fifth hit,
                // with the count already at 4, sets the flag that WorkShop_Trigger reads.
                if (Bulletshot1 != 4)
                {
                    Bulletshot1 += 1;
                    Debug.Log("BUllet COunt is" + Bulletshot1);
                }
                else
                {
                    Debug.Log("Bullet Count is Complete");
                     isbulletcountcompleted = true;
                }
            }
            else if (hit.transform.gameObject.tag == "Enemy" || hit.transform.gameObject.tag == "EnemyCar")
            {
                // Expects EnemyHealthManager on the hit object itself.
                hit.transform.gameObject.GetComponent<EnemyHealthManager>().ApplyEnemyDamage();
            }
            Debug.DrawRay(transform.position, fwd * 13, Color.red);
        }
    }
}
