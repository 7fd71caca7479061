/*
 * Runs a free-cash screen with a countdown reward that carries over between sessions, a
 * rewarded-video payout and a set of named sub-panels. Start reads the saved remaining seconds and
 * the saved timestamp from PlayerPrefs and subtracts the wall-clock time since then. It then
 * either marks the reward collectable or leaves Update to count down each frame.
 * CollectTimerReward pays out and restarts the countdown. Closing MainPanel stores the remaining
 * time with a fresh timestamp and destroys this object. OpenPanel enables the panel with the
 * matching name and starts its typed title on this object; ClosePanel stops those coroutines.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class FreeCashPanel : MonoBehaviour
{
    Animator anim;

    public enum rewards { Cash, Gold };
    public rewards RewardType;
    public Text FreeCashTimeTxt;                                 //For restoring time
    
    public enum tapjoycontents { Offerwall, Video, Interstitial };
    public tapjoycontents tapjoytype;
    public GameObject TapJoyPanel;

    public enum videos { UnityRewardVideo, HeyzappRewardVideo};
    public videos VideoType;

    /// <summary>
    /// The default of 1800 s is 30 minutes, which the hard-coded "30m 00s" text in OpenPanel
    /// repeats; changing this value does not change that text.
    /// </summary>
    public float TimeInSecondsToRewardAfter = 1800f;        // Time to reward after in seconds
    public int TimerReward = 250;                           // Variable for free Cash reward
    public int videoReward = 250;                           // How much cash to give after watching Reward Video
    
    /// <summary>
    /// Seconds left until the timer reward can be collected; it is held at 0 once collectable.
    /// </summary>
    private float rewardTime;                               //Timer for rest Rewards
    public DateTime CurrentTime;
    public DateTime PreviousTime;           // To store the time when you left the game
    DateTime OldDate;
    DateTime currentDate;
    TimeSpan Difference;
    bool canCollectReward;
    string tempMsg;
    public PanelSystem[] Panels;          // List of panels


    // This will be executed when freecash tab in clicked.
    public void TapJoyRewards()
    {
    }

    //for enabling disabling tapjoy panel which will show Offerwall or Reward Video
    public void TJPanel(bool enable)
    {
        if (TapJoyPanel != null)
        {
            TapJoyPanel.SetActive(enable);
        }
    }

    // This will be executed when freecash tab in clicked.
    public void VideoRewards()
    {
        // The payout happens only inside the callback given to ShowRewardedVideo; when no video is
        // available, nothing is shown or paid.
        if (IntegrationManager.Instance.HasRewardedVideo())
            IntegrationManager.Instance.ShowRewardedVideo(() =>
            {
                Constants.SetTotalCash(videoReward);
                if (FindObjectOfType<UIController>() != null)
                {
                    FindObjectOfType<UIController>().UpdateTotalCashUI();
                }
            });
    }

    // This will be executed when collect button is clicked
    public void CollectTimerReward()
    {
        if (canCollectReward == true)
        {
            if (RewardType == rewards.Cash)
            {
                Constants.SetTotalCash(TimerReward);
                if(FindObjectOfType<UIController>() != null)
                {
                    FindObjectOfType<UIController>().UpdateTotalCashUI();
                }
                
            }
            else
            if (RewardType == rewards.Gold)
            {
                Constants.SetTotalCash(TimerReward);
                if (FindObjectOfType<UIController>() != null)
                {
                    FindObjectOfType<UIController>().UpdateTotalCashUI();
                }
            }
            
            canCollectReward = false;
            // Restarts the countdown from the full interval and stores it, so Update counts down
            // again and a later Start sees the reward as pending.
            PlayerPrefs.SetFloat("RewardTimer", TimeInSecondsToRewardAfter);
            rewardTime = PlayerPrefs.GetFloat("RewardTimer");
            OpenPanel("TimerRewardPanel_No_Timer");
        }
        else
        {
            // The running-timer panel's title includes the countdown text as it reads at this
            // moment.
            OpenPanel("TimerRewardPanel_timer_running");
        }
    }

    // Use this for initialization
    void Start()
    {
        if (GetComponentInChildren<Animator>())
        {
            anim = GetComponentInChildren<Animator>();
        }

        // On first run there is no saved timer, so the reward can be collected at once.
        if (!PlayerPrefs.HasKey("RewardTimer"))
        {
            PlayerPrefs.SetFloat("RewardTimer", 0);
            canCollectReward = true;
            rewardTime = 0;
            FreeCashTimeTxt.text = "Collect!\n" + TimerReward.ToString() + " Cash ";
        }
        else
        {
            currentDate = System.DateTime.Now;                                                      // Current Time
            // LastGameTime holds a DateTime.ToBinary value stored as a string and is turned back
            // into a DateTime with FromBinary.
            long temp = Convert.ToInt64(PlayerPrefs.GetString("LastGameTime"));                     // Get PlayerPref
            DateTime oldDate = DateTime.FromBinary(temp);                                           // Load Old Date
            Difference = currentDate.Subtract(oldDate);                                             // Get Difference between Current and last Date
            // For example, a saved 1800 s with 600 s elapsed leaves 1200 s; with 2000 s elapsed
            // the result is -200, which the else branch clamps to 0 and marks collectable.
            rewardTime = PlayerPrefs.GetFloat("RewardTimer") - Convert.ToSingle(Difference.TotalSeconds);      // Subtracting current and last timnes

            if (rewardTime > 0)                                        // If the remaining reward time is not over, keep waiting; otherwise set it to 0
            {
                canCollectReward = false;
            }
            else
            {
                canCollectReward = true;
                rewardTime = 0;
                FreeCashTimeTxt.text = "Collect!\n" + TimerReward.ToString() + " Cash";
            }
        }

        // The timestamp is written here only when missing, so an existing one is kept; ClosePanel
        // refreshes it.
        if (!PlayerPrefs.HasKey("LastGameTime"))
        {
            PlayerPrefs.SetString("LastGameTime", System.DateTime.Now.ToBinary().ToString());
        }
        print("================================================================");
        print("reward time : " + rewardTime.ToString());
        print("Last game time : " + PlayerPrefs.GetString("LastGameTime"));
        // On the first-run path Difference was never assigned, so this prints 0.
        print("Difference : " + Convert.ToSingle(Difference.TotalSeconds));
        print("Reward Time Pref : " + PlayerPrefs.GetFloat("RewardTimer"));
        print("================================================================");


        OpenPanel("MainPanel");
    }

    // Update is called once per frame
    void Update()
    {
        if (canCollectReward == false)
        {

            // Counts down by frame time while the object is alive; time away from the game is
            // accounted for by Start instead.
            if (rewardTime > 0)
            {
                rewardTime -= Time.deltaTime;
                // For example, 1799.5 s formats as 00h 29m 59s; the Hours component drops whole
                // days, but the countdown starts below a day.
                TimeSpan t = TimeSpan.FromSeconds(rewardTime);
                FreeCashTimeTxt.text = "Collect In:\n" + String.Format("{0:D2}h {1:D2}m {2:D2}s", t.Hours, t.Minutes, t.Seconds);

            }
            else
            {
                rewardTime = 0;
                FreeCashTimeTxt.text = "Collect!\n" + TimerReward.ToString() + " Cash";
                canCollectReward = true;
            }
        }
    }

    /// <summary>
    /// Enables each panel whose GameObject name equals name and types its title; the other panels
    /// are disabled, except one named MainPanel, which is left as it is. A name matching none of
    /// the cases below gets an empty title.
    /// </summary>
    public void OpenPanel(string name)
    {
        tempMsg = string.Empty;
        foreach (PanelSystem panel in Panels)                           // Gets all panels from the list of panels
        {
            if (panel.panel.name.Equals(name))                          // Enable panel and set Title Message
            {
                panel.Enable();
                if (name.Equals("TapjoyPanel"))
                {
                    tempMsg = "Complete offers to earn \n Free Cash";
                }
                else
                if (name.Equals("VideoCashPanel"))
                {
                    tempMsg = "Watch video to earn \n" + videoReward.ToString() + " Cash";
                }
                else
                if (name.Equals("TimerRewardPanel_timer_running"))
                {
                    // The countdown text is copied into the title once, so the typed title does
                    // not keep ticking.
                    tempMsg = "Earn " + TimerReward.ToString() + " FREE CASH! \n" + FreeCashTimeTxt.text + "\n \n Watch Video or Complete offer to earn more Cash";
                }
                else
                if (name.Equals("TimerRewardPanel_No_Timer"))
                {
                    tempMsg = "Congratulations!\n You have earned " + TimerReward.ToString() + " Cash\nCome back in: \n 30m 00s";
                }
                else
                if (name.Equals("MainPanel"))
                {
                    tempMsg = "Free Cash";
                }
                setTitleMessage(panel, tempMsg);
            }
            else if (panel.panel.name != "MainPanel")
            {
                panel.Disable();
            }
        }
    }
    public void ClosePanel(string name)
    {
        foreach (PanelSystem panel in Panels)                             // Disable panel
        {
            if (panel.panel.name.Equals(name))
            {
                panel.Disable();
                // Stops every title-typing coroutine, because all of them run on this
                // MonoBehaviour rather than on the panels.
                StopAllCoroutines();
                if (name.Equals("MainPanel"))                              // if there is mainpanel, reset time panel and animation
                {
                    if(anim != null)
                    {
                        anim.SetTrigger("In");
                    }
                    
                    // The remaining time is saved only while counting down; a collectable reward
                    // leaves the stored RewardTimer unchanged.
                    if (canCollectReward == false)
                    {
                        PlayerPrefs.SetString("LastGameTime", System.DateTime.Now.ToBinary().ToString());
                        PlayerPrefs.SetFloat("RewardTimer", rewardTime);
                    }
                    // Destroying the object ends Update's countdown, and the saved timestamp lets
                    // the next Start subtract the time that passes meanwhile.
                    Destroy(gameObject);
                }
            }
        }
    }

    void setTitleMessage(PanelSystem CurrentPanel, string TitleMessage)
    {
        StartCoroutine(CurrentPanel.typeMessage(TitleMessage));
    }


    // This Class is Used for Panles and their Title Messages
    [System.Serializable]
    public class PanelSystem
    {
        public GameObject panel;                                                // Panel
        public Text TitleMsg;                                                   // Title Text
        public float msgSpeed = 0.2f;                                           // How much amount of time should pass between typing each char in string message

        public void Enable()
        {
            panel.SetActive(true);
        }

        public void Disable()
        {
            panel.SetActive(false);
        }

        /// <summary>
        /// Waits msgSpeed before each character, e.g. "Free Cash" has 9 characters and takes 1.8 s
        /// at the default 0.2 s.
        /// </summary>
        public IEnumerator typeMessage(string message)
        {
            TitleMsg.text = string.Empty;
            foreach (char Lettre in message)
            {
                yield return new WaitForSeconds(msgSpeed);
                TitleMsg.text += Lettre;
            }
        }
    }
}
