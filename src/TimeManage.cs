/*
 * Keeps the level countdown shown in timeObject. StartTime sets the total, and a coroutine then
 * counts down one second at a time and ends the game through the PlayerController when time runs
 * out. The pause, resume, reset and stop methods each stop or restart that coroutine.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class TimeManage : MonoBehaviour {
    [HideInInspector]
    public float totalTime;
    [HideInInspector]
    public float remainingTime;
    public GameObject timeObject;
    public static TimeManage instance;
    PlayerController pl;

    Text timeCounterText;
    void Awake()
    {
        instance = this.GetComponent<TimeManage>();
        timeCounterText = timeObject.transform.GetChild(1).GetComponent<Text>();
    }

	// Use this for initialization
    void Start() {
        pl = FindObjectOfType<PlayerController>();
    }

    public void StartTime(float totalTime_ = 0f)
    {

        // Zero keeps the current remaining time, which is how ResumeTime and RestTime reuse this
        // method.
        if (totalTime_ != 0f) {
            remainingTime = totalTime = totalTime_;
        }
        timeObject.SetActive(true);
        if (!timeCounterText)
        {
            timeCounterText = timeObject.transform.GetChild(1).GetComponent<Text>();
        }
        timeCounterText.text = remainingTime.ToString();
        StartCoroutine(TimeCount());
    }

    public void PauseTime() {
        StopAllCoroutines();
    }
    public void ResumeTime() {
        if (remainingTime < 10f) {
            // If fewer than ten seconds remain, resuming sets the time to the total minus 20, so
            // 60 becomes 40.
            remainingTime = totalTime - 20f;
        }
        StartTime();
    }
    public void RestTime(float newTime) {
        remainingTime = newTime;
        StartTime();
    }

    IEnumerator TimeCount()
    {
        do
        {
            yield return new WaitForSeconds(1f);
            remainingTime--;
            updateUI();
        }
        while (remainingTime > 0f);
        // This is reached only once the count is at zero or below. StopTime and PauseTime stop the
        // coroutine before it gets here.
        pl.GameOver(true);

    }
    void updateUI()
    {
        timeCounterText.text = remainingTime.ToString();
    }
    public void StopTime() {
        PauseTime();
        timeObject.SetActive(false);
    }

}
