/*
 * Shows the fuel refill dialog. Opening it disables player controls and pauses fuel use. A
 * successful Buy or the rewarded video calls refill, which closes the dialog, restarts fuel use
 * and restores car controls; Cancel does the same without adding fuel. An empty tank costs a fixed
 * 100. The pump-icon overload instead charges the missing percentage of the tank, hides the icon,
 * and shows it again eight seconds after the dialog closes.
 */
using UnityEngine;
using UnityEngine.UI;

public class RefillPopUp : MonoBehaviour {

    public static RefillPopUp instance;
    public GameObject emptyFuel;
    public GameObject pump;
    public GameObject notEnoughCoinPopUp;

    GameObject pumpObject;
    int price;
    public Text priceText;
    public Text discriptionPrice;

    /// <summary>
    /// RefillTank_Manager calls this when fuel runs out. When fuel is still above zero, this
    /// overload does not change price.
    /// </summary>
    public void FuelFinish() {
        this.gameObject.SetActive(true);

        PlayerController player = FindObjectOfType<PlayerController>();
        player.DisablePlayerControls();

        if (RefillTank_Manager.instance.remainingFuel <= 0f) {
            emptyFuel.SetActive(true);
            pump.SetActive(false);
           
            price = 100;
            priceText.text = price.ToString();
            discriptionPrice.text = "Fill the fuel tank for $"+price.ToString()+" Cash\nOR\nwatch video to refill fuel tank";
            
        }
        else {
            emptyFuel.SetActive(false);
            pump.SetActive(true);
          

        }
        RefillTank_Manager.instance.StopConsumingFuel();

    }

    /// <summary>
    /// Overload used from a pump icon; it also hides the icon and prices a partial refill.
    /// </summary>
    public void FuelFinish(GameObject pumpIcon) {
        this.gameObject.SetActive(true);
        pumpObject = pumpIcon;
        PlayerController player = FindObjectOfType<PlayerController>();
        player.DisablePlayerControls();

        if (RefillTank_Manager.instance.remainingFuel <= 0f) {
            emptyFuel.SetActive(true);
            pump.SetActive(false);
            price = 100;
            priceText.text = price.ToString();
            discriptionPrice.text = "Fill the fuel tank for $"+price.ToString()+" Cash\nOR\nwatch video to refill fuel tank";
            
        }
        else {
            emptyFuel.SetActive(false);
            pump.SetActive(true); 
            // With 30 of 120 fuel, the tank is 25 % full, so the price is 75. Because of
            // truncation, a full tank costs 0.
            price = (int)(RefillTank_Manager.instance.remainingFuel /RefillTank_Manager.instance.maxFeul * 100f);
            price = 100 - price;
            priceText.text = price.ToString();
            discriptionPrice.text = "Fill the fuel tank for $"+price.ToString()+" Cash\nOR\nwatch video to refill fuel tank";

        }
        pumpObject.SetActive(false);
        RefillTank_Manager.instance.StopConsumingFuel();

    }

    public void WatchVideo() {
        if (IntegrationManager.Instance.HasRewardedVideo())
            IntegrationManager.Instance.ShowRewardedVideo(refill);
    }

    public void Buy() {
        // Buy charges the price shown.
        if (Constants.GetTotalCash() >= price) {
            // A negative amount is passed so the price is taken off the player's cash.
            Constants.SetTotalCash(-price);
            refill();   
        
        }
        else {
            notEnoughCoinPopUp.SetActive(true);
        
        }
    }


    void refill() {

        // A partly filled tank is refilled to maxFeul, an empty one only to half of it. RestFuel
        // then restarts consumption.
        if (RefillTank_Manager.instance.remainingFuel > 0f) {
           
            RefillTank_Manager.instance.RestFuel(RefillTank_Manager.instance.maxFeul);
        }
        else {
            RefillTank_Manager.instance.RestFuel(RefillTank_Manager.instance.maxFeul / 2f);
        }
        this.gameObject.SetActive(false);

        // Invoke finds the method by its name string, so renaming activePumpImage breaks this call
        // without a compile error.
        Invoke("activePumpImage",8f);
        FindObjectOfType<UIManager>().EnableCarControlls();

    }

    public void Cancel() {
       
        this.gameObject.SetActive(false);
        FindObjectOfType<UIManager>().EnableCarControlls();
        // Passing 0 resumes consumption without overwriting remainingFuel or maxFeul.
        RefillTank_Manager.instance.ConsumeFuel(0f);
        Invoke("activePumpImage", 8f);


    }
    void activePumpImage() {
        // Only the pump-icon overload sets pumpObject, so it can be null here.
        if (pumpObject)
            pumpObject.SetActive(true);
    
    }
}
