/*
 * Each time the object is enabled, puts a random hint from the array into its Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOverHints : MonoBehaviour {

    public string[] text;
    string upgradeText = "upgrade vehicles ";
    public bool isGameOver = true;
	// Use this for initialization
	void OnEnable () {
        string hint = string.Empty;

        if (isGameOver)
        {
            
            // The upper bound is exclusive, so three slots past the array lead to the upgrade
            // hint. With 4 hints, the values 4–6 pick it, a 3-in-7 chance.
            int index = Random.Range(0, text.Length + 3);

            if (index >= text.Length)
            {
                hint = upgradeText;
            }else{
                hint = text[index];
            }

            GetComponent<Text>().text = hint;
        }
        else {

            int index = Random.Range(0, text.Length);
            hint = text[index];
            GetComponent<Text>().text = hint;
        }
    }
}
