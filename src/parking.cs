/*
 * Completes the task when an object tagged "Car" enters this trigger, with no shooting condition;
 * robot form does not count.
 */
using UnityEngine;

public class parking : MonoBehaviour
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
        if (col.tag == "Car")
        {
            Debug.Log("Car is park ,Task Is Completed");
            print("------------ 3");
            G_M.taskcomplete();
        }
    }
}
