/*
 * Confirmation or warning dialog for the vehicle shop: OnEnable reads isPurchase to show either
 * yes/no with "Are You Sure ?" or back/store with the not-enough-gold warning. Yes buys the active
 * vehicle or colour on VehicleSelection, chosen by PurchasingType, then hides the dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class PurchasingPopUp : MonoBehaviour {

	public bool isPurchase;
	public bool PurchasingType;
	public Text msg;
	public Text title;

	public GameObject noBtn;
	public GameObject yesBtn;
	public GameObject backBtn;
	public GameObject storeBtn;
	public GameObject storePop;

	/// <summary>
	/// isPurchase and PurchasingType must be set before the object is enabled, since OnEnable reads
	/// isPurchase right away.
	/// </summary>
	void OnEnable(){
		PopUpInit ();
		print ("isPurchasing " + isPurchase);
	}

	void PopUpInit(){

		if (isPurchase == true) {
			noBtn.SetActive (true);
			yesBtn.SetActive (true);
			backBtn.SetActive (false);
			storeBtn.SetActive (false);
			msg.text = "Are You Sure ?";
			title.text = "Confirmation";

		} else {
			noBtn.SetActive (false);
			yesBtn.SetActive (false);
			backBtn.SetActive (true);
			storeBtn.SetActive (true);
			msg.text = "Not Enough Gold To Buy This \n Go To Store";
			title.text = "Warning";

		}


	}

	public void NoBtnClicked(){
		BackBtnClicked();
	}

	public void YesBtnClicked(){
		if (PurchasingType == true) {
			FindObjectOfType<VehicleSelection> ().PurchaseActiveVehicle ();
		} else {
			FindObjectOfType<VehicleSelection> ().PurchaseActiveColor ();
		}

		BackBtnClicked ();

	}

	public void BackBtnClicked(){
		gameObject.SetActive (false);
	}

	public void StoreBtnClicked(){

		storePop.SetActive (true);
	}

}
