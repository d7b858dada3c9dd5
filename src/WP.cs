/*
 * In the editor, draws a magenta gizmo line from this waypoint to each non-null entry of next_wps,
 * lifting both ends 0.2 units.
 */
using System.Collections.Generic;
using UnityEngine;

public class WP : MonoBehaviour {
    public List<Transform> next_wps;
    public GameObject wpPrefab;
    public Transform prev_wps;

    void OnDrawGizmos()
    {
        foreach (var wp in next_wps)
        {
            if (wp != null)
            {
                Gizmos.color = Color.magenta;             
                Gizmos.DrawLine(new Vector3(transform.position.x, transform.position.y + 0.2f, transform.position.z), new Vector3(wp.position.x, wp.position.y + 0.2f, wp.position.z));
            }

        }
    }

}
