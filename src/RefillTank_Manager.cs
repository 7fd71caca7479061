/*
 * Runs the free-mode fuel gauge. A coroutine removes one unit of fuel per second and updates the
 * counter text and fill bar, then opens the refill popup when fuel reaches zero. In free mode,
 * Awake registers itself and the popup as their static instances and starts consumption with a
 * full tank. Other modes leave the display hidden and the instance unset.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class RefillTank_Manager : MonoBehaviour {
    [HideInInspector]
    public float remainingFuel;
    public float maxFeul;
    public GameObject fuelDisplayer;
    public GameObject fuelPopUp;
    public static RefillTank_Manager instance;
    PlayerController pl;
    UIManager uimanager;
    Text fuelCounterText;
    Image bar;
    // Use this for initialization
	void Awake () {
        fuelDisplayer.SetActive(false);

        if (Constants.gameMode == Constants.GameMode.Free)
        {
            RefillPopUp.instance = fuelPopUp.GetComponent<RefillPopUp>();
            instance = this.GetComponent<RefillTank_Manager>();
            fuelCounterText = fuelDisplayer.transform.GetChild(2).GetComponent<Text>();
            bar = fuelDisplayer.transform.GetChild(0).GetChild(0).GetComponent<Image>();
            ConsumeFuel(maxFeul);
        }
       

    }
    void Start() {
        pl = FindObjectOfType<PlayerController>();
        uimanager = FindObjectOfType<UIManager>();
    }
    public void ConsumeFuel(float fuel = 0f)
    {

        // Zero keeps the current fuel. Any other value becomes both the remaining fuel and the
        // maximum.
        if (fuel != 0f) {
            remainingFuel = maxFeul = fuel;
        }
        fuelDisplayer.SetActive(true);
        if (!fuelCounterText)
        {
            fuelCounterText = fuelDisplayer.transform.GetChild(1).GetComponent<Text>();
        }
        if (!bar)
        {
            bar = fuelDisplayer.transform.GetChild(0).GetChild(0).GetComponent<Image>();
        }
        fuelCounterText.text = remainingFuel.ToString();
        if (remainingFuel <= 0f) {
            bar.fillAmount = 0f;
        }
        else
        {
            bar.fillAmount = remainingFuel / maxFeul;
        }
        // Each call adds one more coroutine. If another is already running, each subtracts a unit
        // per second, so StopConsumingFuel or PauseTime comes first in the popup flow.
        StartCoroutine(consumeFuel());
    }

    public void PauseTime() {
        StopAllCoroutines();
    }
    public void ResumeConsumeFuel() {
        if (remainingFuel < 10f)
        {
            // With maxFeul 60 and 5 fuel left, resuming sets fuel to 40.
            remainingFuel = maxFeul - 20f;
        }
        ConsumeFuel();
    }
    public void RestFuel(float newTime) {
        remainingFuel = newTime;
        ConsumeFuel();
    }

    IEnumerator consumeFuel()
    {
        // The loop waits a full second before the first decrement and checks for zero only
        // afterwards. A run started with 0 fuel therefore drops to -1 before it opens the popup.
        do
        {
            yield return new WaitForSeconds(1f);
            remainingFuel--;
            updateUI();
        }
        while (remainingFuel > 0f);
        RefillPopUp.instance.FuelFinish();

    }
    void updateUI()
    {
        fuelCounterText.text = remainingFuel.ToString();

        if (remainingFuel <= 0f)
        {
            bar.fillAmount = 0;
        }
        else
            bar.fillAmount = remainingFuel / maxFeul;

    }

    public void StopConsumingFuel() {
        fuelDisplayer.SetActive(false);
        PauseTime();
    }

}
