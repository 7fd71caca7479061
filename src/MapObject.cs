/*
 * Tints the first child's image 0.2 s after enable, so a color set right after SetActive(true), as
 * FreeModeLevelActivation does, is the one shown.
 */
using UnityEngine;
using UnityEngine.UI;
public class makeMapObject : MonoBehaviour
{
    public Image image;
    public Color color = Color.white;
    private void OnEnable()
    {
        image = transform.GetChild(0).GetComponent<Image>();
        Invoke("ShowItem", 0.2f);
    }
    void ShowItem()
    {
        image.color = color;
    }
}
public class MapObject
{

    public Image icon { get; set; }
    public GameObject owner { get; set; }

}
