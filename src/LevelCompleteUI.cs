/*
 * Level complete panel. At Start it adds a star unless the player died, unlocks levels and keeps
 * the best star count for the selected level. It then shows the bonus and adds it to cash and
 * score.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelCompleteUI : BaseUI
{
    public Text levelBonus_lbl;
    public Text starCollectBonus_lbl;
    public Text ringBonus_lbl;
    public Text totalBonus_lbl;

    int levelBonus;
    int starBonus;
    int ringBonus;
    int totalBonus;

    public GameObject doubleBonusBtn;

    public AudioClip scoreCounter_Clip;

    void OnEnable()
    {
    }

    // Use this for initialization
    void Start()
    {
        if (!UIManager.isPlayerDieOnce)
        {
            UIController.LevelStar += 1;
        }
        LevelSelection.SetTotalUnlockLevels();
        // Only a higher star count overwrites the saved one.
        if (LevelSelection.GetTotalStarsInEachLevel(UIController.SelectedLevel) < UIController.LevelStar)
        {
            LevelSelection.SetTotalStarsInEachLevel(UIController.LevelStar);
        }
        UpdateUI();
    }

    void UpdateUI()
    {
        levelBonus = 100;
        if (UIManager.isStarCollect)
        {
            starBonus = 50;
        }
        else
        {
            starBonus = 0;
        }
        // Each ring is worth 5: four rings plus a star give 100 + 50 + 20 = 170, which is added to
        // both cash and score.
        ringBonus = UIManager.RingCrossingCounter * 5;

        totalBonus = levelBonus + starBonus + ringBonus;

        levelBonus_lbl.text = "" + levelBonus;
        starCollectBonus_lbl.text = "" + starBonus;
        ringBonus_lbl.text = "" + ringBonus;
        totalBonus_lbl.text = "" + totalBonus;

        Constants.SetTotalCash(totalBonus);
        Constants.SetTotalScore(totalBonus);
    }

    public void NextPressed()
    {
        Time.timeScale = 1.0f;

        Home();
    }
}
