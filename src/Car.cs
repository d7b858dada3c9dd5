using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// A traffic car from spawnbotonwp: drives from waypoint to waypoint and leaves once it is farther
/// than maxDistanse from the player's car.
/// </summary>
public class Car : MonoBehaviour
{
    public Transform pustWP;
    public Transform currentWP;
    public spawnbotonwp spawner;
    public NavMeshAgent agent;

    void Awake()
    {
        // Taken here, since the spawner sets agent.speed right after Instantiate.
        agent = GetComponent<NavMeshAgent>();
    }

    void Update()
    {
        agent.SetDestination(currentWP.position);
        if (Vector3.Distance(transform.position, currentWP.position) < 1)
        {
            var next = currentWP.GetComponent<WP>().next_wps;
            var wp = next.Count > 0 ? next[Random.Range(0, next.Count)] : null;
            // A dead end or an unset entry keeps the car at its waypoint; it picks again next frame.
            if (wp != null)
            {
                pustWP = currentWP;
                currentWP = wp;
            }
        }
        if (Vector3.Distance(transform.position, spawner.car.transform.position) > spawner.maxDistanse)
        {
            spawner.currentCountBot--;
            Destroy(gameObject);
        }
    }
}
