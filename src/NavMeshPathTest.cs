/*
 * Each frame draws a line to target, red if a NavMesh raycast hits an edge and green if the way is
 * clear. It also draws the last computed path in blue, recalculating that path at most once per
 * second.
 */
using UnityEngine;
using UnityEngine.AI;

public class NavMeshPathTest : MonoBehaviour
{
    public Transform target;

    private NavMeshPath path;
    private float elapsed = 0.0f;

    void Start()
    {
        path = new NavMeshPath();
        elapsed = 0.0f;
    }

    void Update()
    {
        bool b = NavMesh.Raycast(this.transform.position, target.position, out var hit, -1);
        Debug.DrawLine(this.transform.position, target.position, b ? Color.red : Color.green);
        if (b)
            Debug.DrawRay(hit.position, Vector3.up, Color.red);

        elapsed += Time.deltaTime;
        if (elapsed > 1.0f)
        {
            // Subtracting rather than resetting keeps the leftover time, so recalculations stay on
            // a one-second rhythm.
            elapsed -= 1.0f;
            NavMesh.CalculatePath(this.transform.position, target.position, -1, path);
        }

        for (int i = 0; i < path.corners.Length - 1; i++)
            Debug.DrawLine(path.corners[i], path.corners[i + 1], Color.blue);
    }
}
