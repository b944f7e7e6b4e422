/*
 * Makes a NavMeshAgent wander: whenever it has no path, it picks a random nearby point and heads
 * there.
 */
using UnityEngine;

/// <summary>
/// Example to move item.
/// </summary>
public class bl_RandomBot : MonoBehaviour
{
    UnityEngine.AI.NavMeshAgent m_Agent;
    [SerializeField] float Radius = 50f;

    void FixedUpdate()
    {
        if (!Agent.hasPath)
        {
            //run
            RandomBot();
        }
    }

    void RandomBot()
    {
        // Picks a point up to Radius units away in any direction, vertical included;
        // SamplePosition then snaps it to the nearest NavMesh within 75 units.
        Vector3 finalPosition = Random.insideUnitSphere * Radius;
        finalPosition += transform.position;
        UnityEngine.AI.NavMeshHit hit;
        UnityEngine.AI.NavMesh.SamplePosition(finalPosition, out hit, 75f, 1);
        Vector3 pointToGo = hit.position;
        Agent.SetDestination(pointToGo);
    }

    UnityEngine.AI.NavMeshAgent Agent
    {
        // Looks the agent up on first use and caches it.
        get { if (m_Agent == null) { m_Agent = GetComponent<UnityEngine.AI.NavMeshAgent>(); } return m_Agent; }
    }
}
