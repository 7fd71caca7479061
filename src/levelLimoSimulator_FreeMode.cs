/*
 * Pairs a free-mode level object with a minimum car number.
 */
using UnityEngine;

public class levelLimoSimulator_FreeMode: MonoBehaviour {

    public GameObject Level;
    public int miniMumCarNumber;

}
