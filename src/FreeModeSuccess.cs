/*
 * Fills the free-mode success panel with a score for the ride each time the panel is enabled,
 * credits that score as cash, and closes the panel from a button. Start caches the UIManager,
 * which BackButtun later uses to give car controls back before it restarts fuel use.
 */
using UnityEngine;
using UnityEngine.UI;

public class FreeModeSuccess : MonoBehaviour {
    public Text passengerSatisfaction;
    public Text remainingTimeBonus;
    public Text reward;
    public Text totalCash;
    PlayerController player;
    UIManager ui_manager;
	// Use this for initialization
	void Start () {
        ui_manager = FindObjectOfType<UIManager>();
	
	}

    void OnEnable() {
        player = FindObjectOfType<PlayerController>();
        // The health fraction is scaled to 0–20 and truncated, so 0.5 of 1 health gives 10. The
        // time bonus below works the same way up to 5: 30 of 60 seconds gives 2.
        int passenger = (int)(player.gameObject.GetComponent<HealthManager>().currentHeath / player.gameObject.GetComponent<HealthManager>().totalHeath * 20f);
        int Remaining = (int)(TimeManage.instance.remainingTime / TimeManage.instance.totalTime * 5f);
        int mission = FreeModeLevelSelection.instance.currentLevel.Level.GetComponent<levelLimoSimulator>().reward;
        passengerSatisfaction.text = passenger.ToString();
        remainingTimeBonus.text = Remaining.ToString();
        reward.text = mission.ToString();
        totalCash.text = (passenger + Remaining + mission).ToString();
        // The sum shown in totalCash is passed here as a positive amount. RefillPopUp passes a
        // negative price to this same call.
        Constants.SetTotalCash(passenger + Remaining + mission);
    }

	public void BackButtun () {
        ui_manager.EnableCarControlls();
        this.gameObject.SetActive(false);
        FreeModeLevelSelection.instance.currentLevel = null;
        FreeModeLevelActivation.instance.ResetCallTime(60,60);
        RefillTank_Manager.instance.ConsumeFuel();
	
	}
}
