// Stand-in for the minimap kit's MiniMapController, not the kit's code: the game only holds a reference.
using UnityEngine;

public class MiniMapController : MonoBehaviour
{
}
