/*
 * Tracks the player's health, losing one point per SetHeath call, and shows it as a fill bar and a
 * percentage. A smoke effect turns on when health is low. SetHeath untags the object that was hit,
 * and a coroutine gives it back the Hurdles tag 1.5 seconds later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class HealthManager : MonoBehaviour {
    public float totalHeath = 1f;
    [HideInInspector]
    public float currentHeath;
    public Text HeathText;
    public Image HeathImage;
    public GameObject smoke;
    // Use this for initialization
    void Start()
    {
        smoke.SetActive(false);
        currentHeath = totalHeath;
        HeathImage.fillAmount = totalHeath;
        HeathText.text = "100 %";

    }

    public float SetHeath(Collision coll)
    {
        currentHeath--;
        coll.gameObject.tag = "Untagged"; // to avoid taking damage  multiple time from same object
        StartCoroutine(ActiveOtherCollider("Hurdles", coll.gameObject));

        if (coll.gameObject.GetComponent<Animator>())
        {
            Animator passengerAnimator = coll.gameObject.GetComponent<Animator>();
            // Hitting an object whose animator controller is named Civilian drops health straight
            // to zero.
            if (passengerAnimator.runtimeAnimatorController.name == "Civilian") {
                currentHeath = 0f;
            }
        }
        // Smoke turns on at 1 point or less. With totalHeath 3, that happens after the second hit.
        if (currentHeath <= 1f)
        {
            smoke.SetActive(true);
        }
        else {
            smoke.SetActive(false);
        }
        if (currentHeath <= 0f)
        {
            currentHeath = 0;
            HeathImage.fillAmount = 0;
            HeathText.text = "0 %";
        }
        else
        {
            HeathImage.fillAmount =  currentHeath / totalHeath;
            // The ratio is printed without rounding, so 2 of 3 health shows as roughly 66.67 %.
            HeathText.text = ((currentHeath / totalHeath) * 100f).ToString()+" %";
        }

        return currentHeath;

    }
    public void ResetHealth()
    {
        smoke.SetActive(false);
        currentHeath = totalHeath;
        HeathImage.fillAmount = totalHeath;
        HeathText.text = "100 %";

    }

   IEnumerator ActiveOtherCollider(string tag, GameObject otherCollider) {
        yield return new WaitForSeconds(1.5f);
        otherCollider.tag = tag;
        // Turning the collider off and on again re-registers it with physics, so an object still
        // touching the car can raise a new collision.
        otherCollider.GetComponent<Collider>().enabled = false;
        otherCollider.GetComponent<Collider>().enabled = true;

    }


}
