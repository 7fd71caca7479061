// Stand-in for the waypoint-path kit (hoMove and PathManager), not the kit's code: hoMove walks its
// object along the path's waypoints at speed, and can be paused and resumed.
using UnityEngine;

public class PathManager : MonoBehaviour
{
    public Transform[] waypoints;
}

public class hoMove : MonoBehaviour
{
    public PathManager pathContainer;
    public float speed = 5f;
    int currentPoint;
    bool paused;

    void Update()
    {
        if (paused || pathContainer == null || currentPoint >= pathContainer.waypoints.Length) return;
        Transform target = pathContainer.waypoints[currentPoint];
        transform.LookAt(target);
        transform.position = Vector3.MoveTowards(transform.position, target.position, speed * Time.deltaTime);
        if (Vector3.Distance(transform.position, target.position) < 0.01f) currentPoint++;
    }

    public void Pause()
    {
        paused = true;
    }

    public void Resume()
    {
        paused = false;
    }
}
