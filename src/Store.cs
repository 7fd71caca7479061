/*
 * Store panel that slides in on Start and sells three cash packs. CurrencyPack remembers the SKU
 * and asks IntegrationManager to buy it; PurchasePack, the success callback, maps that SKU to a
 * cash amount and refreshes the cash label if a UIController is present.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class Store : MonoBehaviour {
	public TweenPosition tweenPos;
	public Text[] goldPrices;
	public int[] PriceVales= new int[]{3,5,7};

	string currentSKU = string.Empty;

	// Use this for initialization
	void Start () {
		tweenPos.enabled = true;
		tweenPos.ResetToBeginning();
		tweenPos.PlayForward();

		SetServerValues ();
	}
	void SetServerValues ()
	{
		print ("server values");
	}
		
	void Update () {
	}

	public void BackBtnClicked () {
        
        // In MainMenu the panel is destroyed, letting UIController.StoreBtnClicked create a fresh
        // one; elsewhere it is only hidden.
        if (SceneManager.GetActiveScene().name == "MainMenu")
        {
            Destroy(gameObject);
        }
        else {
            gameObject.SetActive(false);
        }
	}
    public void Back_BtnClicked()
    {
        gameObject.SetActive(false);
    }

    public void CurrencyPack(string val)
    {
        // Stored because the callback takes no arguments and reads the SKU back from here.
        currentSKU = val;
        IntegrationManager.Instance.PurchaseProduct(val, PurchasePack);
    }

    void PurchasePack()
    {
        // cp_1, cp_2 and cp_3 pass 2000, 5000 and 8000 to Constants.SetTotalCash; any other SKU
        // does nothing.
        switch (currentSKU)
        {
            case "cp_1":
                Constants.SetTotalCash(2000);
                if (FindObjectOfType<UIController>())
                {
                    FindObjectOfType<UIController>().UpdateTotalCashUI();
                }
            break;
            case "cp_2":
                Constants.SetTotalCash(5000);
                if (FindObjectOfType<UIController>())
                {
                    FindObjectOfType<UIController>().UpdateTotalCashUI();
                }
            break;
            case "cp_3":
                Constants.SetTotalCash(8000);
                if (FindObjectOfType<UIController>())
                {
                    FindObjectOfType<UIController>().UpdateTotalCashUI();
                }
            break;
        }
    }
}
