/*
 * Guides the player along an ordered route of waypoints, which are the children of this object's
 * first child, handing them out one at a time. Both GetNextPoint overloads share
 * currentPointNumber. The parameterless one steps forward and hides the point it returned last
 * time. The Transform overload resyncs the counter from whichever point was hit. When the list is
 * used up, nextDirection is shown and null is returned, or Destination is returned by the overload
 * when it is set. The list is built in Awake, so these calls depend on it having run.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class DirectionArrow : MonoBehaviour {

    public static DirectionArrow instance;
    public GameObject Destination;
    public GameObject nextDirection;
    List<Transform> directionPoints;
    int currentPointNumber;



    private void Awake()
    {
        instance = GetComponent<DirectionArrow>();
        GetDirectionPoints();
    }
    /// <summary>
    /// Maps mission mode and level to a zero-based index in blocks of ten, e.g. mode 2 level 3
    /// gives 10 + 3 - 1 = 12; any other mode gives -1.
    /// </summary>
    int GetLEvelNumber()
    {
        int currentLevel = 0;
        if (UIController.SelectedMissionMode == 1)
        {
            currentLevel = UIController.SelectedLevel;
        }
        else if (UIController.SelectedMissionMode == 2)
        {
            currentLevel = 10 + UIController.SelectedLevel;
        }
        else if (UIController.SelectedMissionMode == 3)
        {
            currentLevel = 20 + UIController.SelectedLevel;
        }
        return currentLevel - 1;
    }

    void GetDirectionPoints()
    {
        directionPoints = new List<Transform>();

        // Only direct children of the first child are collected, in hierarchy order; their own
        // children are not.
        Transform father = transform.GetChild(0);
        for (int i = 0; i < father.childCount; i++)
        {
            directionPoints.Add(father.GetChild(i));
        }

        currentPointNumber = 0;
    }

    public GameObject GetNextPoint()
    {
        if (directionPoints.Count > currentPointNumber)
        {
            // The counter already points past the last returned point, so index currentPointNumber
            // - 1 is the one to hide.
            if (currentPointNumber > 0)
            {
                if (directionPoints.Count > currentPointNumber && directionPoints[currentPointNumber - 1])
                {
                    directionPoints[currentPointNumber - 1].gameObject.SetActive(false);
                }
            }
            // Post-increment returns the current point and then advances, e.g. counter 0 returns
            // point 0 and the next call hides it.
            return directionPoints[currentPointNumber++].gameObject;
        }
        else
        {
            if (nextDirection)
            {
                nextDirection.SetActive(true);
            }
            return null;
        }
    }

    public GameObject GetNextPoint(Transform collidedObject)
    {
        // A waypoint's grandparent is this object, so when the hit transform's grandparent lacks
        // DirectionArrow it is treated as a child of a waypoint and its parent is used.
        if (!collidedObject.parent.parent.GetComponent<DirectionArrow>())
        {
            collidedObject = collidedObject.parent;
        }
        collidedObject.gameObject.SetActive(false);
        // IndexOf gives -1 for a transform not in the list, which makes the counter 0 and returns
        // the first point.
        currentPointNumber = directionPoints.IndexOf(collidedObject) + 1;
        if (directionPoints.Count > currentPointNumber)
        {
            // Hitting point 2 returns point 3 and leaves the counter at 4.
            return directionPoints[currentPointNumber++].gameObject;
        }
        else
        {
            if (Destination)
            {
                if (nextDirection)
                {
                    nextDirection.SetActive(true);
                }
                return Destination;
            }
            else
            {
                if (nextDirection)
                {
                    nextDirection.SetActive(true);
                }
            }
            return null;
        }
    }
}
