/*
 * Detection zone for an enemy. When a "Robot" or "Car" collider enters, the parent enemy faces it
 * every frame and its NavMeshAgent heads for that spot. Three seconds later waitedforanim stops
 * the agent. Walk animation is toggled only while EnemyTranformation.isrobot is true.
 */
using UnityEngine;
using UnityEngine.AI;
public class EnemyAI : MonoBehaviour
{
    GameObject player;
    public bool istrigger;
    public bool istriggered;
    void Start()
    {
        istrigger = false;
    }

    void Update()
    {
        if (istrigger)
        {
            // player is assigned before istrigger becomes true, so it is set whenever this runs.
            transform.parent.LookAt(player.transform);
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Robot" || other.tag == "Car")
        {
            player = other.gameObject;
            istrigger = true;
            Debug.Log("here is the robot");
            transform.GetComponentInParent<NavMeshAgent>().enabled = true;
            // The destination is the player's position at entry and is not refreshed as the player
            // moves.
            transform.GetComponentInParent<NavMeshAgent>().SetDestination(player.transform.position);
            if (EnemyTranformation.isrobot)
            {
                transform.GetComponentInParent<Animator>().SetBool("iswalk1", true);
            }
            Invoke("waitedforanim",3);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        // Only "Robot" exits are handled; a "Car" leaving keeps istrigger true and the parent
        // keeps facing it.
        if (other.tag == "Robot")
        {
            player = other.gameObject;
            istrigger = false;
            Debug.Log("here is the robot Exit");
            transform.GetComponentInParent<NavMeshAgent>().enabled = true;
            transform.GetComponentInParent<NavMeshAgent>().SetDestination(player.transform.position);
            if (EnemyTranformation.isrobot)
            {
                transform.GetComponentInParent<Animator>().SetBool("iswalk1", true);
            }
        }
    }

    public void waitedforanim()
    {
        // Set true here and never cleared by this class.
        istriggered = true;
        Debug.Log("parent name is" + transform.parent.name);
        if (transform.GetComponentInParent<NavMeshAgent>())
        {
            transform.GetComponentInParent<NavMeshAgent>().enabled = false;
        }
        if (EnemyTranformation.isrobot)
        {
            transform.GetComponentInParent<Animator>().SetBool("iswalk1", false);
        }
    }

}
