/*
 * Sets mapCamera's aspect to aspactRatio.x / aspactRatio.y on each enable, e.g. 16 by 9 gives
 * about 1.78.
 */
using UnityEngine;

public class OrthographicMultiRes : MonoBehaviour
{
    public Camera mapCamera;
    public Vector2 aspactRatio;
    void OnEnable()
    {
        mapCamera.aspect = aspactRatio.x / aspactRatio.y;
    }
}
