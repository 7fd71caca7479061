/*
 * In free mode, activates a random set of job markers grouped by vehicle tier. Tiers above the
 * selected vehicle are colored red and tiers it can use are colored green. A repeating Call shows
 * an incoming-call message while no job is selected. PickCall chooses a random reachable job,
 * disables player controls, hands the job to FreeModeLevelSelection and reschedules the calls.
 * Outside free mode, the second child is hidden instead.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class FreeModeLevelActivation : MonoBehaviour
{
    [System.Serializable]
    public class FreemodeLevel
    {
        /// <summary>
        /// One group per vehicle tier; the list index is compared against the selected vehicle
        /// index.
        /// </summary>
        public List<GameObject> levels;
    }
    [HideInInspector]
    public List<GameObject> ActivatedLevels;
    public List<FreemodeLevel> freeModeLevel;
    public static FreeModeLevelActivation instance;
    public GameObject message;
    int CarIndex;
    void Awake()
    {
        instance = GetComponent<FreeModeLevelActivation>();
    }

    void Start()
    {
        message.SetActive(false);
        if (Constants.gameMode == Constants.GameMode.Free)
        {
            CarIndex = PlayerPrefs.GetInt("SelectedVehicle", 0);
            FreeModeLevels();
            // Integer Random.Range excludes its upper bound, so the first call comes after 10 to
            // 14 s and then repeats every 60 to 79 s.
            InvokeRepeating("Call", Random.Range(10, 15), Random.Range(60, 80));
        }
        else
        {
            transform.GetChild(1).gameObject.SetActive(false);
        }
    }

    public void FreeModeLevels()
    {
        int greenJobs = 6;
        for (int i = 0; i < 3; i++)
        {
            // The Count check drops picks that fall outside the list, such as when the selected
            // vehicle is already the top tier.
            int currentIndex = Random.Range(CarIndex + 1, freeModeLevel.Count);
            if (freeModeLevel.Count > currentIndex)
            {
                // Each red job lowers the green count, so six picks are made in total, e.g. 3 red
                // and 3 green; repeated picks can land on the same marker.
                greenJobs -= 1;
                int currentLevel = Random.Range(0, freeModeLevel[currentIndex].levels.Count);
                freeModeLevel[currentIndex].levels[currentLevel].SetActive(true);
                freeModeLevel[currentIndex].levels[currentLevel].GetComponent<ParticleSystem>().startColor = Color.red;
                freeModeLevel[currentIndex].levels[currentLevel].GetComponent<makeMapObject>().color = Color.red;
            }
        }
        for (int j = 0; j < greenJobs; ++j)
        {
            // Green jobs come from tiers 0 up to and including the selected vehicle.
            int currentIndex = Random.Range(0, CarIndex + 1);
            int currentLevel = Random.Range(0, freeModeLevel[currentIndex].levels.Count);
            freeModeLevel[currentIndex].levels[currentLevel].SetActive(true);
           
            freeModeLevel[currentIndex].levels[currentLevel].GetComponent<ParticleSystem>().startColor = Color.green;
            freeModeLevel[currentIndex].levels[currentLevel].GetComponent<makeMapObject>().color = Color.green;
        }
    }
    IEnumerator activeObject(GameObject curentLevel)
    {
        yield return new WaitForSeconds(5);
        curentLevel.SetActive(true);
    }
    void Call()
    {
        // The call message appears only when no job is currently chosen in the selection panel.
        if(FreeModeLevelSelection.instance.currentLevel == null)
        {
            message.SetActive(true);
        }
    }

    public void PickCall()
    {

        int currentIndex = Random.Range(0,CarIndex+1);     
        int currentLevel = Random.Range(0, freeModeLevel[currentIndex].levels.Count);      
        FindObjectOfType<PlayerController>().DisablePlayerControls();               //Disabling CAR controlls and opening popup from a call      
        FreeModeLevelSelection.instance.DisplayFreeModeSelection(freeModeLevel[currentIndex].levels[currentLevel].GetComponent<levelLimoSimulator_FreeMode>(),true);
        // The arguments 60 and 60 give a first call after 50 to 69 s and repeats every 50 to 69 s.
        ResetCallTime(60, 60);
    }
    public void ResetCallTime(int start,int end)
    {
        CancelInvoke("Call");
        InvokeRepeating("Call", Random.Range(start-10, start+10), Random.Range(end-10, end+10));
        message.SetActive(false);
    }
    public void ActiveObjectAfterDelay(GameObject currentobject)
    {
        StartCoroutine(activeObject(currentobject));
    }

}
