/*
 * Drives the MainMenu and Splash scenes through the same Game script runner and checks menu text,
 * sprites, saved PlayerPrefs, cash and the "Event:", "Audio:" and "OpenURL:" lines each run
 * returns. It covers mode and level selection, the garage's vehicle and colour purchases, the
 * store and currency packs, the dialogs, the options panel and the free-cash timer. PaidBilling
 * replaces IntegrationManager.Instance in the setup callback so purchases succeed; without it a
 * pack reports "not paid" and adds nothing. Several theories pin the unlock, star, wrap-around and
 * countdown rules to exact numbers.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests
{
    /// <summary>Billing that pays every purchase at once.</summary>
    class PaidBilling : IntegrationManager
    {
        /// <summary>
        /// Completes the purchase by calling the callback at once, so the store's payout code runs
        /// within the same Game.Run.
        /// </summary>
        public override void PurchaseProduct(string productId, Action onPurchased)
        {
            onPurchased();
        }
    }

    /// <summary>
    /// Name of the sprite on the named object's Image; tests use it to read lock, checkbox and
    /// on/off states.
    /// </summary>
    static string Sprite(string name) => Player.Named(name).GetComponent<Image>().sprite.name;
    static bool Interactable(string name) => Player.Named(name).GetComponent<Button>().interactable;
    /// <summary>
    /// Local x is used to see where slide-in panels are during and after their tweens.
    /// </summary>
    static float X(string name) => Player.Named(name).transform.localPosition.x;

    [Fact]
    public void SplashStartsKeptMusicAndLoadsMainMenu()
    {
        // The music is stopped in setup, so the checks below show that the splash screen restarts
        // it with MenuMusic.
        Game.StartAt("Splash", () => SoundController.instance.GetComponent<AudioSource>().Stop());
        AudioSource music = SoundController.instance.GetComponent<AudioSource>();
        Assert.True(music.isPlaying);
        Assert.Equal("MenuMusic", music.clip.name);
        Assert.Single(Resources.FindObjectsOfTypeAll<SoundController>());
        Text label = Player.Named("LoadingText").GetComponent<Text>();

        string output = Game.Run("call SplashUI.SceneChange");

        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        // The loading label keeps "Loading..." through the scene change, and the daily reward
        // pop-up event is sent on arrival in the menu.
        Assert.Equal("Loading...", label.text);
        Assert.Contains("Event: DailyRewardPopUp", output);
        Assert.True(SoundController.instance);
    }

    [Fact]
    public void MenuShowsTotalsAndSetsModes()
    {
        Game.StartAt("MainMenu", () =>
        {
            PlayerPrefs.SetInt("TotalCash", 1234);
            PlayerPrefs.SetInt("TotalScore", 56);
        });
        // Mode 1 sets Free mode; mode 0 sets Career, and PressedMissionMode stores the chosen
        // mission mode number.
        string output = Game.Run("look", "call UIController.modeSelection 1");
        Assert.Contains("text TotalCash: 1234", output);
        Assert.Contains("text TotalScore: 56", output);
        Assert.Equal(Constants.GameMode.Free, Constants.gameMode);

        Game.Run("call UIController.modeSelection 0", "call UIController.PressedMissionMode 3");
        Assert.Equal(Constants.GameMode.Career, Constants.gameMode);
        Assert.Equal(3, UIController.SelectedMissionMode);

        // Tween 1 slides HardMode to x −600 and tween 2 returns it to 0; 1.5 seconds is enough for
        // either to finish.
        Game.Run("call UIController.PlayTweenAnim 1", "wait 1.5");
        Assert.Equal(-600f, X("HardMode"));
        Game.Run("call UIController.PlayTweenAnim 2", "wait 1.5");
        Assert.Equal(0f, X("HardMode"));
    }

    [Fact]
    public void StoreOpensOnceSlidesInAndBackDestroysIt()
    {
        Game.StartAt("MainMenu");
        // Clicking twice still leaves exactly one Store(Clone).
        string output = Game.Run("call UIController.StoreBtnClicked", "call UIController.StoreBtnClicked");
        Assert.Single(Resources.FindObjectsOfTypeAll<Store>(), s => s.name == "Store(Clone)");
        // The store starts off to the right and reaches x 0 within one second.
        Assert.True(X("Store(Clone)") > 0f);
        Game.Run("wait 1");
        Assert.Equal(0f, X("Store(Clone)"));

        output = Game.Run("call Store.CurrencyPack cp_1");
        // With the default billing the pack is not paid, so cash stays 0.
        Assert.Contains("Purchase cp_1: not paid", output);
        Assert.Equal(0, Game.Cash);

        // Back destroys the store, and the next click creates a new one.
        Game.Run("click StoreBack");
        Assert.False(Game.Shown("Store(Clone)"));
        Game.Run("call UIController.StoreBtnClicked");
        Assert.True(Game.Shown("Store(Clone)"));
    }

    [Theory]
    [InlineData("cp_1", 2000)]
    [InlineData("cp_2", 5000)]
    [InlineData("cp_3", 8000)]
    [InlineData("cp_9", 0)]
    public void PaidCurrencyPackAddsItsCash(string pack, int cash)
    {
        // Known packs pay cp_1 = 2000, cp_2 = 5000 and cp_3 = 8000; an unknown id like cp_9 pays
        // nothing even when billing succeeds.
        Game.StartAt("MainMenu", () => IntegrationManager.Instance = new PaidBilling());
        Game.Run("call UIController.StoreBtnClicked", "call Store.CurrencyPack " + pack);
        Assert.Equal(cash, Game.Cash);
        Assert.Equal(cash.ToString(), Game.Text("TotalCash"));
    }

    [Fact]
    public void FreeCashVideoAddsHundredAndNoOnlyCloses()
    {
        Game.StartAt("MainMenu");
        Game.Run("call UIController.FreeCashBtnClicked");
        Assert.Equal("Watch Ad", Game.Text("Heading"));
        // Yes plays the rewarded video, adds 100 cash, refreshes the TotalCash label and closes
        // the dialog.
        string output = Game.Run("click PositiveButton");
        Assert.Contains("Rewarded video watched", output);
        Assert.Equal(100, Game.Cash);
        Assert.Equal("100", Game.Text("TotalCash"));
        Assert.False(Game.Shown("Dialog"));

        // No only closes the dialog; cash stays at 100.
        Game.Run("call UIController.FreeCashBtnClicked", "click NegativeButton");
        Assert.False(Game.Shown("Dialog"));
        Assert.Equal(100, Game.Cash);
    }

    [Theory]
    [InlineData("MoreGameBtnClicked", "More Games", "https://studio.example/more-games")]
    [InlineData("PrivcyPolicy", "Privacy Policy", "https://studio.example/privacy")]
    [InlineData("Rateus", "Rate Us", "https://play.google.com/store/apps/details?id=com.example.driving")]
    public void LinkDialogOpensItsLink(string button, string heading, string link)
    {
        Game.StartAt("MainMenu");
        Game.Run("call UIController." + button);
        Assert.True(Game.Shown("Dialog"));
        Assert.Equal(heading, Game.Text("Heading"));
        string output = Game.Run("click PositiveButton");
        // Carriage returns are stripped so the check works with either line ending; the "\n" makes
        // the whole link match, not just a prefix.
        Assert.Contains("OpenURL: " + link + "\n", output.Replace("\r", ""));
        Assert.False(Game.Shown("Dialog"));
    }

    [Fact]
    public void MenuButtonsSendEventsAndQuitStoresNowDate()
    {
        Game.StartAt("MainMenu");
        string output = Game.Run("call UIController.SettingBtnClicked", "call UIController.DailyBonusBtnClicked", "call UIController.ExitBtnClicked");
        Assert.Contains("Event: SettingPopUp", output);
        Assert.Contains("Event: DailyRewardPopUp", output);
        Assert.Contains("Event: PurchasePopUp", output);

        // Quitting stores the current time as DateTime.ToBinary text under NowDate; it is read
        // back with FromBinary and must be within 5 seconds of now.
        Game.Run("quit");
        DateTime saved = DateTime.FromBinary(long.Parse(PlayerPrefs.GetString("NowDate")));
        Assert.True(Math.Abs((DateTime.Now - saved).TotalSeconds) < 5);
    }

    [Fact]
    public void OptionsSwitchMusicSoundAndControls()
    {
        Game.StartAt("MainMenu");
        Game.Run("show Settings");
        string output = Game.Run("call OptionsUIController.MusicClicked");
        // The saved music value is inverted: 1 means off and 0 means on.
        Assert.Contains("Audio: stops MenuMusic", output);
        Assert.Equal(("ButtonOff", 1), (Sprite("MusicButton"), PlayerPrefs.GetInt("music")));
        output = Game.Run("call OptionsUIController.MusicClicked");
        Assert.Contains("Audio: plays MenuMusic", output);
        Assert.Equal(("ButtonOn", 0), (Sprite("MusicButton"), PlayerPrefs.GetInt("music")));

        output = Game.Run("call OptionsUIController.SoundClicked");
        // Turning sound off also silences the click of that very button; turning it back on plays
        // it.
        Assert.DoesNotContain("one shot", output);
        Assert.Equal(("ButtonOff", 1), (Sprite("SoundButton"), PlayerPrefs.GetInt("sound")));
        output = Game.Run("call OptionsUIController.SoundClicked");
        Assert.Contains("Audio: one shot ButtonClick", output);
        Assert.Equal(("ButtonOn", 0), (Sprite("SoundButton"), PlayerPrefs.GetInt("sound")));

        // Choosing tilt saves the mode and swaps the two checkbox sprites.
        output = Game.Run("click TiltCheckbox", "look");
        Assert.Equal("tilt", Constants.GetVehicleControl());
        Assert.Contains("image TiltCheckbox: CheckboxOn", output);
        Assert.Contains("image ButtonsCheckbox: CheckboxOff", output);
        Game.Run("click ButtonsCheckbox");
        Assert.Equal("buttons", Constants.GetVehicleControl());
    }

    [Fact]
    public void QuitDialogNoStaysYesQuits()
    {
        Game.StartAt("MainMenu");
        string output = Game.Run("show Quit", "call QuitUIController.NoPressed");
        Assert.Contains("Audio: one shot ButtonClick", output);
        // No leaves NowDate unsaved; only Yes goes through the quit path that saves it.
        Assert.False(PlayerPrefs.HasKey("NowDate"));
        Game.Run("call QuitUIController.YesPressed");
        Assert.True(PlayerPrefs.HasKey("NowDate"));
    }

    [Fact]
    public void LevelSelectionShowsUnlockedLevelsAndObjectives()
    {
        // With MissionMode_1 at 4, levels 1–4 are open and level 5 onward show LevelLocked and
        // cannot be pressed.
        Game.StartAt("MainMenu", () => PlayerPrefs.SetInt("MissionMode_1", 4));
        Game.Run("show LevelSelection");
        Assert.Equal(new[] { "LevelSprite0", "LevelSprite1", "LevelSprite2", "LevelSprite0", "LevelLocked" },
            Enumerable.Range(1, 5).Select(i => Sprite("Level" + i)));
        Assert.True(Interactable("Level4"));
        Assert.False(Interactable("Level5"));
        Assert.Equal("LevelLocked", Sprite("Level10"));

        // Choosing level 2 stores it and opens the description panel with Objective5 shown.
        Game.Run("call LevelSelection.LevelsClick 2");
        Assert.Equal(2, UIController.SelectedLevel);
        Assert.True(Game.Shown("DiscriptionPanel"));
        Assert.True(Game.Shown("Objective5"));

        // Back closes the panel, hides objectives and returns LevelPanel to x 440 within 0.5
        // seconds.
        Game.Run("call LevelSelection.BackBtnClicked", "wait 0.5");
        Assert.False(Game.Shown("DiscriptionPanel"));
        Assert.False(Game.Shown("Objective1"));
        Assert.Equal(440f, X("LevelPanel"));

        Game.Run("click MediumMode");
        // Switching to medium starts MissionMode_2 at 1, so only its first level is open.
        Assert.Equal(("LevelSprite0", "LevelLocked", 1), (Sprite("Level1"), Sprite("Level2"), PlayerPrefs.GetInt("MissionMode_2")));
        Game.Run("call LevelSelection.LevelsClick 1");
        // Level 1 in medium shows Objective4 rather than Objective5.
        Assert.True(Game.Shown("Objective4") && !Game.Shown("Objective5"));
    }

    [Fact]
    public void GarageShowsOneVehicleWithStatsLockAndPrice()
    {
        Game.StartAt("MainMenu");
        // Showroom cars and stats are named from 1, so index 1 is shown as ShowroomCar2 and
        // Stats2.
        Game.Run("show VehicleSelection", "call VehicleSelection.ArrowBtnClicked Right");
        Assert.Equal((false, true, true), (Game.Shown("ShowroomCar1"), Game.Shown("ShowroomCar2"), Game.Shown("Stats2")));
        Assert.Equal("6000", Game.Text("VehiclePrice"));
        Assert.True(Game.Shown("CenterLock"));
        // Browsing saves the shown index as SelectedVehicle, even for a locked car.
        Assert.Equal(1, PlayerPrefs.GetInt("SelectedVehicle"));

        Game.Run("call VehicleSelection.ArrowBtnClicked Left");
        // Index 0 has no lock.
        Assert.False(Game.Shown("CenterLock"));
        Assert.Equal(0, PlayerPrefs.GetInt("SelectedVehicle"));

        Game.Run("call VehicleSelection.DirectVehicleShow 3");
        // Jumping straight to index 3 shows only its car and stats, priced 8000.
        Assert.Equal((false, true, false), (Game.Shown("Stats2"), Game.Shown("Stats4"), Game.Shown("ShowroomCar1")));
        Assert.Equal("8000", Game.Text("VehiclePrice"));
        Assert.Equal(3, PlayerPrefs.GetInt("SelectedVehicle"));
    }

    [Fact]
    public void GarageBuysWithCashAndSendsToStoreWithout()
    {
        Game.StartAt("MainMenu", () => PlayerPrefs.SetInt("TotalCash", 6000));
        // 6000 cash is not enough for index 2, so the pop-up is a warning with no Yes button and
        // nothing is bought.
        Game.Run("show VehicleSelection", "call VehicleSelection.DirectVehicleShow 2", "call VehicleSelection.vehicleBuyBtnClicked");
        Assert.Equal(("Warning", "Not Enough Gold To Buy This \n Go To Store"), (Game.Text("PurchaseTitle"), Game.Text("PurchaseMessage")));
        Assert.Contains("No active button named Yes", Game.Run("click Yes"));
        Assert.Equal((0, 6000), (PlayerPrefs.GetInt("Vehicle_2"), Game.Cash));
        // The pop-up's store button opens the store; StoreBack closes it and a second press opens
        // it again.
        Game.Run("call PurchasingPopUp.StoreBtnClicked", "click StoreBack");
        Assert.False(Game.Shown("Store"));
        Game.Run("call PurchasingPopUp.StoreBtnClicked");
        Assert.True(Game.Shown("Store"));

        Game.Run("call PurchasingPopUp.BackBtnClicked", "call VehicleSelection.DirectVehicleShow 1", "call VehicleSelection.vehicleBuyBtnClicked");
        Assert.Equal("Are You Sure ?", Game.Text("PurchaseMessage"));
        Game.Run("call PurchasingPopUp.YesBtnClicked");
        // Index 1 costs exactly 6000, so buying it leaves 0 and clears both of its locks.
        Assert.Equal((1, 0), (PlayerPrefs.GetInt("Vehicle_1"), Game.Cash));
        Assert.False(Game.Shown("PurchasingPopUp"));
        Assert.False(Game.Shown("CenterLock"));
        Assert.False(Game.Shown("LowerLock2"));
    }

    [Fact]
    public void GaragePaintsShownBodyAndBuysColour()
    {
        Game.StartAt("MainMenu", () => PlayerPrefs.SetInt("TotalCash", 1500));
        // Colour 2 paints only the shown body (index 0) blue, leaves the next body white and saves
        // the colour choice.
        Game.Run("show VehicleSelection", "call VehicleSelection.ColorClicked 2");
        VehicleSelection garage = UnityEngine.Object.FindObjectOfType<VehicleSelection>();
        Assert.Equal(Color.blue, garage.vehicleBodyList[0].GetComponent<MeshRenderer>().material.color);
        Assert.Equal(Color.white, garage.vehicleBodyList[1].GetComponent<MeshRenderer>().material.color);
        Assert.Equal(2, PlayerPrefs.GetInt("SelectedVehicleColor"));

        // The first two calls open and close the purchase pop-up; then colour 1 is bought.
        Game.Run("call VehicleSelection.vehicleBuyBtnClicked", "call PurchasingPopUp.BackBtnClicked", "call VehicleSelection.ColorBuyBtnClicked 1");
        Assert.Equal("Are You Sure ?", Game.Text("PurchaseMessage"));
        Game.Run("call PurchasingPopUp.YesBtnClicked");
        // The colour costs the whole 1500, and Vehicle_1 stays unbought.
        Assert.Equal((1, 0, 0), (PlayerPrefs.GetInt("Color_1"), PlayerPrefs.GetInt("Vehicle_1"), Game.Cash));
        Assert.False(Game.Shown("ColorLock2"));
        // Colour index 1 is the button named Color2, which loses its lock and becomes pressable.
        Assert.True(Interactable("Color2"));
    }

    [Fact]
    public void GarageContinueShowsLoadingAndBackRefreshesCash()
    {
        Game.StartAt("MainMenu");
        Game.Run("show VehicleSelection", "hide MenuCamera");
        // Cash is changed behind the menu's back; going back re-reads it into the label and turns
        // MenuCamera on again.
        Constants.SetTotalCash(500);
        Game.Run("call VehicleSelection.BackBtnClicked");
        Assert.Equal("500", Game.Text("TotalCash"));
        Assert.False(Game.Shown("VehicleSelection"));
        Assert.True(Game.Shown("MenuCamera"));

        string output = Game.Run("show VehicleSelection", "call VehicleSelection.ContinueBtnClicked");
        // Continue sends LevelStart and swaps the garage for the loading panel.
        Assert.Contains("Event: LevelStart", output);
        Assert.True(Game.Shown("Loading"));
        Assert.False(Game.Shown("VehicleSelection"));
    }

    [Fact]
    public void LoadingFillsThenContinueLoadsGamePlay()
    {
        Game.StartAt("MainMenu", () => UIController.SelectedLevel = 3);
        Game.Run("show Loading", "wait 3");
        Assert.False(Game.Shown("LoadingContinue"));
        // The bar is past 0.85 at 3 seconds; by 4 seconds it is replaced by the continue button
        // with the level number and career info.
        Assert.True(Player.Named("ProgressBar").GetComponent<Image>().fillAmount > 0.85f);
        Game.Run("wait 1");
        Assert.True(Game.Shown("LoadingContinue"));
        Assert.False(Game.Shown("ProgressBarPanel"));
        Assert.Equal("level # 3", Game.Text("LevelNo"));
        Assert.True(Game.Shown("CareerModeInfo"));

        Game.Run("call Loading.ContinueBtnClicked", "wait 0.5");
        Assert.Equal("GamePlaynew", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void FreeCashPaysTimerOnceThenCountsDownAndSavesOnClose()
    {
        Game.StartAt("MainMenu");
        Game.Run("show FreeCash");
        // A fresh timer is collectable at once with 250. The panel title is empty at first and
        // reads "Free Cash" 2 seconds later.
        Assert.Equal("Collect!\n250 Cash ", Game.Text("FreeCashTime"));
        Assert.Equal("", Game.Text("MainPanelTitle"));
        Game.Run("wait 2");
        Assert.Equal("Free Cash", Game.Text("MainPanelTitle"));

        // Collecting pays 250 and starts a 30-minute countdown, shown as 00h 29m once a moment has
        // passed; a second collect pays nothing and shows the running-timer panel.
        Game.Run("call FreeCashPanel.CollectTimerReward");
        Assert.Equal(250, Game.Cash);
        Assert.True(Game.Shown("TimerRewardPanel_No_Timer"));
        Assert.StartsWith("Collect In:\n00h 29m", Game.Text("FreeCashTime"));
        Game.Run("call FreeCashPanel.CollectTimerReward");
        Assert.Equal(250, Game.Cash);
        Assert.True(Game.Shown("TimerRewardPanel_timer_running"));

        // The video reward pays another 250 on top and refreshes the menu total.
        Game.Run("call FreeCashPanel.VideoRewards");
        Assert.Equal(500, Game.Cash);
        Assert.Equal("500", Game.Text("TotalCash"));

        string opened = PlayerPrefs.GetString("LastGameTime");
        // Closing saves the current time as LastGameTime and the time left, which lands between
        // 1790 and 1799.99, a few seconds under 1800.
        Game.Run("call FreeCashPanel.ClosePanel MainPanel");
        Assert.False(Game.Shown("FreeCash"));
        Assert.NotEqual(opened, PlayerPrefs.GetString("LastGameTime"));
        Assert.InRange(PlayerPrefs.GetFloat("RewardTimer"), 1790f, 1799.99f);
    }

    [Theory]
    [InlineData(3, 3, 4)]
    [InlineData(3, 2, 3)]
    [InlineData(10, 10, 10)]
    public void LevelUnlocksOnlyFromHighestAndNeverPastTen(int unlocked, int finished, int expected)
    {
        // A finished level unlocks the next one only when it is the highest unlocked: 3 finished
        // with 3 open gives 4, 2 gives no change, and the count never goes past 10.
        Game.StartAt("MainMenu", () => PlayerPrefs.SetInt("MissionMode_1", unlocked));
        Game.Run("show LevelSelection", "call LevelSelection.LevelsClick " + finished, "call LevelSelection.SetTotalUnlockLevels");
        Assert.Equal(expected, PlayerPrefs.GetInt("MissionMode_1"));
    }

    [Theory]
    [InlineData(1, 2, 1, 2)]
    [InlineData(2, 3, 2, 3)]
    [InlineData(2, 2, 1, 2)]
    public void StarsAddOnlyWhenBeatenAndCapAtThree(int saved, int levelStar, int added, int expected)
    {
        // The saved stars change only when LevelStar is above them, and they never exceed 3. Saved
        // 1 with LevelStar 2 adds 1 to reach 2. Saved 2 with LevelStar 3 gives 3, not 2 + 2 = 4.
        // Saved 2 with LevelStar 2 stays 2.
        Game.StartAt("MainMenu", () =>
        {
            PlayerPrefs.SetInt("MissionModeStars_1_1", saved);
            UIController.LevelStar = levelStar;
        });
        Game.Run("show LevelSelection", "call LevelSelection.SetTotalStarsInEachLevel " + added);
        Assert.Equal(expected, PlayerPrefs.GetInt("MissionModeStars_1_1"));
    }

    [Theory]
    [InlineData(0, "Left", 4, "10000")]
    [InlineData(4, "Right", 0, "5000")]
    public void GarageArrowsWrap(int from, string arrow, int to, string price)
    {
        Game.StartAt("MainMenu");
        // The arrows wrap: Left from index 0 shows index 4 priced 10000, and Right from 4 shows
        // index 0 priced 5000.
        Game.Run("show VehicleSelection", "call VehicleSelection.DirectVehicleShow " + from, "call VehicleSelection.ArrowBtnClicked " + arrow);
        Assert.True(Game.Shown("ShowroomCar" + (to + 1)));
        Assert.True(Game.Shown("Stats" + (to + 1)));
        Assert.Equal(price, Game.Text("VehiclePrice"));
        Assert.Equal(to, PlayerPrefs.GetInt("SelectedVehicle"));
    }

    [Theory]
    [InlineData(900, "Collect In:\n00h 04m", 0)]
    [InlineData(1500, "Collect!\n250 Cash", 250)]
    public void FreeCashCountdownRestoredFromSavedTime(int secondsAway, string shown, int paid)
    {
        Game.StartAt("MainMenu", () =>
        {
            // The saved countdown goes down by the real time away. 1200 − 900 = 300 seconds left
            // reads 00h 04m and pays nothing, while 1500 seconds away is past 1200 and pays 250.
            PlayerPrefs.SetFloat("RewardTimer", 1200f);
            PlayerPrefs.SetString("LastGameTime", DateTime.Now.AddSeconds(-secondsAway).ToBinary().ToString());
        });
        Game.Run("show FreeCash");
        Assert.StartsWith(shown, Game.Text("FreeCashTime"));
        Game.Run("call FreeCashPanel.CollectTimerReward");
        Assert.Equal(paid, Game.Cash);
    }

    [Fact]
    public void UnlockAllOpensAllLevels()
    {
        Game.StartAt("MainMenu", () =>
        {
            // With Unlock_All set, opening level selection sets the chosen mode to all 10 levels,
            // and every level is pressable and unlocked.
            PlayerPrefs.SetInt("Unlock_All", 1);
            UIController.SelectedMissionMode = 2;
        });
        Game.Run("show LevelSelection");
        Assert.Equal(10, PlayerPrefs.GetInt("MissionMode_2"));
        Assert.All(Enumerable.Range(1, 10), i => Assert.True(Interactable("Level" + i)));
        Assert.Equal("LevelSprite0", Sprite("Level10"));
    }

    [Fact]
    public void DialogYesRunsOnlyTheLatestCallback()
    {
        Game.StartAt("MainMenu");
        // Each dialog opening replaces the Yes action, so after a cancelled link dialog only the
        // free-cash reward runs and no URL opens.
        string output = Game.Run("call UIController.MoreGameBtnClicked", "click NegativeButton",
            "call UIController.FreeCashBtnClicked", "click PositiveButton");
        Assert.DoesNotContain("OpenURL", output);
        Assert.Equal(100, Game.Cash);
    }

    [Fact]
    public void OptionsShowSavedSettings()
    {
        Game.StartAt("MainMenu", () =>
        {
            // Music and sound at 1 mean off, and the panel shows both as ButtonOff together with
            // the saved tilt choice.
            Constants.setMusic(1);
            Constants.setSound(1);
            Constants.SetVehicleControl("tilt");
        });
        Game.Run("show Settings");
        Assert.Equal(("ButtonOff", "ButtonOff"), (Sprite("MusicButton"), Sprite("SoundButton")));
        Assert.Equal(("CheckboxOn", "CheckboxOff"), (Sprite("TiltCheckbox"), Sprite("ButtonsCheckbox")));
    }
}
