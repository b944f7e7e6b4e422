/*
 * Completes the task when the player, in car or robot form, enters this trigger after either
 * shooting script has finished its clipboard count.
 */
using UnityEngine;

public class WorkShop_Trigger : MonoBehaviour
{
    public Game_Manager G_M;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Car"||col.tag=="Robot")
        {
            Debug.Log("Helo i am the player Vehicle");
           
            if (raycastscript.isbulletcountcomplete|| CarRayCastscript.isbulletcountcompleted)
            {
                Debug.Log("Car is park ,Task Is Completed");
                print("------------ 2");
                // Nothing here stops repeat calls on later entries.
                G_M.taskcomplete();
            }
        }
    }
}
