/*
 * Shows the accept-or-decline prompt for a free-mode job and applies the player's choice.
 * DisplayFreeModeSelection stores the job and checks the selected vehicle against the job's
 * minimum. It either offers a random cash reward or shows the upgrade prompt, and it stops fuel
 * use. Yes activates the job's level and hides the free-mode objects. No re-shows a map-found
 * marker after a delay, resumes fuel use and clears the stored job.
 */
using UnityEngine;
using UnityEngine.UI;

public class FreeModeLevelSelection : MonoBehaviour
{
    public GameObject FreeModeObjects;
    public GameObject PickPassenger;
    public GameObject upgradeVehical;
    public Text price;
    [HideInInspector]
    public UIManager uiManager;
    public static FreeModeLevelSelection instance;

    [HideInInspector]
    public levelLimoSimulator_FreeMode currentLevel;
    [HideInInspector]
    public bool _isFromCall;
    private PlayerController playerInitial;
    private PlayerController initialPosition;

    public void DisplayFreeModeSelection(levelLimoSimulator_FreeMode levelFreeMode,bool isFromCall = false)
    {
        _isFromCall = isFromCall;
        gameObject.SetActive(true);
        currentLevel = levelFreeMode;
        // For example, a job with minimum 2 and selected vehicle 1 shows the upgrade prompt
        // instead of the pick-up offer.
        if (levelFreeMode.miniMumCarNumber <= PlayerPrefs.GetInt("SelectedVehicle", 0))
        {
            // The reward is 100 to 299 and is rolled again each time the prompt opens.
            currentLevel.Level.GetComponent<levelLimoSimulator>().reward = Random.Range(100, 300);
            price.text = "For " + currentLevel.Level.GetComponent<levelLimoSimulator>().reward  + " Cash";
            PickPassenger.SetActive(true);
            upgradeVehical.SetActive(false);
        }
        else
        {
            PickPassenger.SetActive(false);
            upgradeVehical.SetActive(true);
        }
        playerInitial = FindObjectOfType<PlayerController>();
        RefillTank_Manager.instance.StopConsumingFuel();
    }
    public void btnYesClicke()
    {
        if (currentLevel)
        {
            currentLevel.Level.SetActive(true);
            FreeModeObjects.SetActive(false);
            // A job offered by a call first moves the player back to its stored initial position
            // and rotation.
            if (_isFromCall)
            {
                playerInitial.transform.position = playerInitial.initialPosition.position;
                playerInitial.transform.rotation = playerInitial.initialPosition.rotation;
            }
            FreeModeLevelActivation.instance.message.SetActive(false);
            gameObject.SetActive(false);
            uiManager.EnableCarControlls();
        }
    }
    public void btnNoClick()
    {
        // Only a job reached on the map has its marker hidden and re-enabled five seconds later,
        // along with a call-timer reset; a call-offered job leaves its marker as it is.
        if(!_isFromCall)
        {
            FreeModeLevelActivation.instance.ResetCallTime(60, 60);
            FreeModeLevelActivation.instance.ActiveObjectAfterDelay(currentLevel.gameObject);
            currentLevel.gameObject.SetActive(false);
        }
       
        gameObject.SetActive(false);
        uiManager.EnableCarControlls();
        // Clearing the job lets FreeModeLevelActivation's Call show the call message again.
        currentLevel = null;
        RefillTank_Manager.instance.ConsumeFuel(0);
    }
}
