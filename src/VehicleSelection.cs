/*
 * Runs the garage screen, showing one vehicle at a time along with its stats, lock state and
 * price, plus the color choices. Ownership is stored in PlayerPrefs keys "Vehicle_i" and
 * "Color_i", where 1 means owned and 0 means locked. The current choice is saved under
 * "SelectedVehicle" and "SelectedVehicleColor". The buy buttons only compare cash with the price
 * and open the purchasing popup with isPurchase and PurchasingType, which is true for a vehicle
 * and false for a color. PurchaseActiveVehicle and PurchaseActiveColor then write ownership and
 * deduct the price. Awake calls ShowVehicle before Start seeds the lock keys, so on first launch
 * vehicle 0 reads as locked until Start's CenterLock refreshes it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class VehicleSelection : MonoBehaviour
{
    SoundController soundController;
    public GameObject[] vehicleList;
    public GameObject[] vehicleBodyList;
    public Color[] vehicleColorList;
    public GameObject loadingPanel;
    public GameObject vehicleSelection_UI;
    public GameObject MsgPopUp;
    public GameObject carsPanel;
    public GameObject mainCam;
    public Text EnergyMsg;
    public GameObject[] vehicle_LowerLockList;
    public GameObject[] ColorBtnList;
    public GameObject[] ColorList;
    public GameObject vehicle_CenterLock, buyBtn, continueBtn;
    public Text vehicleBuy_txt;
    [HideInInspector]
    public int Counter = 0;
    [HideInInspector]
    public int ColorCounter = 0;
    public GameObject[] StatsList;
    int[] vehiclePriceList = new int[] { 5000, 6000, 7000, 8000, 10000 };
    int[] colorPriceList = new int[] { 1000, 1500, 2000, 2500, 3000 };
    public GameObject purchasingPopUp;

    void OnEnable()
    {
    }

    void HideBanner()
    {
    }

    void Awake()
    {
        ShowVehicle();
        soundController = FindObjectOfType<SoundController>();
    }

    void Start()
    {
        InitVehicleLock();
        VehicleLowerLocksEnable();
        CenterLock();
        ColorEnable();
    }

    void ShowVehicle()
    {
        // Hides every model, then shows only the one at Counter; the selection is saved on every
        // browse, even when that vehicle is locked.
        for (int i = 0; i < vehicleList.Length; i++)
        {
            vehicleList[i].SetActive(false);
        }

        vehicleList[Counter].SetActive(true);
        SetSelectedVehicle(Counter);
        StatsShow();
        CenterLock();
        ColorEnable();
    }
    void InitVehicleLock()
    {
        // Seeds the keys only when "Vehicle_0" is absent, making vehicle 0 free and every other
        // vehicle locked.
        if (!PlayerPrefs.HasKey("Vehicle_0"))
        {
            for (int i = 0; i < vehicle_LowerLockList.Length; i++)
            {
                if(i == 0)
                {
                    PlayerPrefs.SetInt("Vehicle_" + i, 1);
                }
                else
                {
                    PlayerPrefs.SetInt("Vehicle_" + i, 0);
                }
            }
        }
    }

    void VehicleLowerLocksEnable()
    {
        for (int i = 0; i < vehicle_LowerLockList.Length; i++)
        {
            // A missing key reads as 0, so any vehicle that was never written counts as locked.
            if (PlayerPrefs.GetInt("Vehicle_" + i) == 0)
            {
                vehicle_LowerLockList[i].SetActive(true);
            }
            else
            {
                vehicle_LowerLockList[i].SetActive(false);
            }
        }
    }
    public void PurchaseActiveVehicle()
    {
        PlayerPrefs.SetInt("Vehicle_" +Counter, 1);
        // Cash is not checked here; vehicleBuyBtnClicked checks it before the popup opens.
        Constants.ConsumeTotalCash(vehiclePriceList[Counter]);
        CenterLock();
        VehicleLowerLocksEnable();
    }

    public void PurchaseActiveColor()
    {
        PlayerPrefs.SetInt("Color_" + ColorCounter, 1);
        Constants.ConsumeTotalCash(colorPriceList[ColorCounter]);
        ColorEnable();
    }

    void ColorEnable()
    {
        for (int i = 0; i < ColorBtnList.Length; i++)
        {
            // Colors have no seeding, so every color, including index 0, starts locked: its lock
            // overlay shows and its button is not interactable.
            if (PlayerPrefs.GetInt("Color_" + i) == 0)
            {
                ColorBtnList[i].SetActive(true);
                ColorList[i].GetComponent<Button>().interactable = false;
            }
            else
            {
                ColorBtnList[i].SetActive(false);
                ColorList[i].GetComponent<Button>().interactable = true;
            }
        }
    }

    void CenterLock()
    {
        if (PlayerPrefs.GetInt("Vehicle_" + Counter) == 0)
        {
            vehicle_CenterLock.SetActive(true);
            buyBtn.SetActive(true);
            continueBtn.GetComponent<Button>().interactable = false;
        }
        else
        {
            vehicle_CenterLock.SetActive(false);
            buyBtn.SetActive(false);
            continueBtn.GetComponent<Button>().interactable = true;
        }

        // The price text is updated even for owned vehicles, where the buy button is hidden.
        vehicleBuy_txt.text = vehiclePriceList[Counter].ToString();
    }

    void StatsShow()
    {
        for (int i = 0; i < StatsList.Length; i++)
        {
            StatsList[i].SetActive(false);
        }
        StatsList[Counter].SetActive(true);
    }

    public void ColorBuyBtnClicked(int index)
    {
        ColorCounter = index;
        // Uses >=, so exactly 1000 cash is enough to buy color 0 at 1000.
        if (Constants.GetTotalCash() >= colorPriceList[index])
        {
            purchasingPopUp.GetComponent<PurchasingPopUp>().isPurchase = true;
            print("buy success");
        }
        else
        {
            purchasingPopUp.GetComponent<PurchasingPopUp>().isPurchase = false;
            print("not buy");
        }
        purchasingPopUp.SetActive(true);
        purchasingPopUp.GetComponent<PurchasingPopUp>().PurchasingType = false;
    }

    public void vehicleBuyBtnClicked()
    {
        if (Constants.GetTotalCash() >= vehiclePriceList[Counter])
        {
            purchasingPopUp.GetComponent<PurchasingPopUp>().isPurchase = true;
        }
        else
        {
            purchasingPopUp.GetComponent<PurchasingPopUp>().isPurchase = false;
        }
        purchasingPopUp.SetActive(true);
        purchasingPopUp.GetComponent<PurchasingPopUp>().PurchasingType = true;
    }

    public void ArrowBtnClicked(string arrowName)
    {
        // Wraps around: Left at 0 sets Counter to Length and then decrements it, so with 5
        // vehicles it lands on 4. Right at the last vehicle sets -1 and then increments to 0. Any
        // string other than "Left" moves right.
        if (arrowName.Equals("Left"))
        {
            if (Counter == 0)
            {
                Counter = vehicleList.Length;
            }
            Counter--;
            ShowVehicle();
        }
        else
        {
            if (Counter == (vehicleList.Length - 1))
            {
                Counter = -1;
            }
            Counter++;
            ShowVehicle();
        }

        if (soundController != null) { soundController.ButtonSoundPlay(); }
    }

    public void ColorClicked(int index)
    {
        // Reading .material gives this renderer its own material instance, so only this body's
        // color changes.
        vehicleBodyList[Counter].GetComponent<MeshRenderer>().material.color = vehicleColorList[index];
        if (soundController != null) { soundController.ButtonSoundPlay(); }
        SetSelectedVehicleColor(index);
    }

    public void DirectVehicleShow(int index)
    {
        // index is not range-checked; a value outside vehicleList makes ShowVehicle throw.
        Counter = index;
        ShowVehicle();
        if (soundController != null) { soundController.ButtonSoundPlay(); }
    }
    public void ContinueBtnClicked()
    {
        if (soundController != null) { soundController.ButtonSoundPlay(); }
        // Only shows the loading panel and reports the level start; no scene is loaded here.
        loadingPanel.SetActive(true);
        vehicleSelection_UI.SetActive(false);
        IntegrationManager.Instance.GameEvent(EventName.LevelStart);
        Debug.Log("Loading");
    }

    public void WatchVideoGetEnergy()
    {
        if (soundController != null) { soundController.ButtonSoundPlay(); }
    }
    public void BackBtnPopUp()
    {
        if (soundController != null) { soundController.ButtonSoundPlay(); }

        MsgPopUp.SetActive(false);
        carsPanel.SetActive(true);
    }

    public void BackBtnClicked()
    {
        if (soundController != null) { soundController.ButtonSoundPlay(); }
        vehicleSelection_UI.SetActive(false);
        mainCam.SetActive(true);
        // Refreshes the cash display, since purchases on this screen may have changed it.
        FindObjectOfType<UIController>().UpdateTotalCashUI();
    }

    public void UnlimitedEnergyClicked()
    {
        if (soundController != null) { soundController.ButtonSoundPlay(); }
    }
    
    public void SetSelectedVehicle(int index)
    {
        PlayerPrefs.SetInt("SelectedVehicle", index);
    }

    public void SetSelectedVehicleColor(int index)
    {
        PlayerPrefs.SetInt("SelectedVehicleColor", index);
    }

    public void IncentivizedHeyApp()
    {
    }
}
