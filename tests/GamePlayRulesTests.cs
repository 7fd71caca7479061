/*
 * Each test starts play through GamePlayTests.Play, sometimes with a setup lambda that sets the
 * mission mode, level, vehicle, cash or sound switches. It then drives the game with Game.Run
 * commands and checks what is shown, the UI texts, the cash and the printed output. Game.Run
 * captures the console, so the stubs' Audio lines and Debug.LogError's Error prefix can be
 * searched. The game keeps its state in statics and PlayerPrefs, which is why Game.cs turns off
 * parallel test runs.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules, branches and error paths that play rests on.</summary>
public class GamePlayRulesTests
{
    /// <summary>
    /// In the first row, mode 1 and level 4 expect CareerLevel4 under SunnySky with no rain. In the
    /// second, mode 3 and level 2 expect CareerLevel22 under RainySky with rain.
    /// </summary>
    [Theory]
    [InlineData(1, 4, "CareerLevel4", "SunnySky", false)]
    [InlineData(3, 2, "CareerLevel22", "RainySky", true)]
    public void MissionModePicksItsLevelSkyAndRain(int mode, int level, string trip, string sky, bool rain)
    {
        GamePlayTests.Play(() =>
        {
            UIController.SelectedMissionMode = mode;
            UIController.SelectedLevel = level;
        });
        Assert.True(Game.Shown(trip));
        // Skybox.material is a plain property in the stub, so the name comes back without the "
        // (Instance)" suffix that reading MeshRenderer.material adds.
        Assert.Equal(sky, Player.Named("MainCamera").GetComponent<Skybox>().material.name);
        Assert.Equal(rain, Game.Shown("Rain"));
    }

    [Fact]
    public void EachHurdleTakesOnePointOnceAndSmokeShowsAtTheLast()
    {
        GamePlayTests.Play();
        // Two hits with no time between them cost one point only, and a point is a quarter, so
        // Health reads 75 % and not 50 %.
        Game.Run("hit Hurdle", "hit Hurdle");
        Assert.Equal("75 %", Game.Text("Health"));
        // After two seconds a hit counts again.
        Game.Run("wait 2", "hit Hurdle");
        Assert.Equal("50 %", Game.Text("Health"));
        Assert.False(Game.Shown("Smoke"));
        Game.Run("wait 2", "hit Hurdle");
        Assert.Equal("25 %", Game.Text("Health"));
        // Smoke appears only at the last point, 25 %, and the car has not crashed yet.
        Assert.True(Game.Shown("Smoke"));
        Assert.False(Game.Shown("CrashedImage"));
    }

    [Fact]
    public void VideoContinueBelowTenSecondsGivesTwentyLessThanTheLevelTime()
    {
        GamePlayTests.Play();
        // After 52.5 seconds, Time reads 8, which fits a 60-second level with 7.5 left, rounded
        // up. Continuing by video from below ten then gives 60 - 20 = 40.
        Game.Run("wait 52.5");
        Assert.Equal("8", Game.Text("Time"));
        GamePlayTests.Crash();
        Game.Run("call CrashPopUP.WatchVideoToContinue");
        Assert.Equal("40", Game.Text("Time"));
    }

    [Theory]
    [InlineData("btnHome")]
    [InlineData("BackBtn")]
    public void CrashPopUpButtonsEndTheCareerGame(string button)
    {
        GamePlayTests.Play();
        GamePlayTests.Crash();
        Assert.True(Game.Shown("CareerModeButtons") && !Game.Shown("FreeModeButtons"));
        // In career mode, both btnHome and BackBtn end the game and print the GameOver event.
        string said = Game.Run("call CrashPopUP." + button);
        Assert.True(Game.Shown("GameOver"));
        Assert.Contains("Event: GameOver", said);
    }

    [Fact]
    public void CrashBackInFreeModeRestoresTheCarAndFuelFallsOneASecond()
    {
        GamePlayTests.Play(GamePlayTests.Free);
        GamePlayTests.Crash();
        Assert.True(Game.Shown("FreeModeButtons") && !Game.Shown("CareerModeButtons"));
        Game.Run("call CrashPopUP.BackBtn");
        Assert.False(Game.Shown("CrashPopUp") || Game.Shown("CrashedImage"));
        Assert.Equal("100 %", Game.Text("Health"));
        Assert.True(Game.Shown("VehicleControls") && Game.Shown("FuelPanel"));
        int fuel = int.Parse(Game.Text("Fuel"));
        // Fuel shows whole units and falls one a second, so 3.5 seconds takes off 3.
        Game.Run("wait 3.5");
        Assert.Equal(fuel - 3, int.Parse(Game.Text("Fuel")));

        Game.Run("call FreeModeLevelActivation.PickCall", "call FreeModeLevelSelection.btnYesClicke");
        GamePlayTests.Crash();
        // A second crash during an accepted call's trip, going back, then 80 seconds of play
        // brings a call message again.
        Game.Run("click CrashBack", "wait 80");
        Assert.True(Game.Shown("CallMessage"));
    }

    [Theory]
    [InlineData(0, 1, 3)]
    [InlineData(4, 0, 0)]
    public void JobMarkersAreRedForBetterVehiclesAndGreenForTheSelectedOnes(int vehicle, int minRed, int maxRed)
    {
        GamePlayTests.Play(() =>
        {
            GamePlayTests.Free();
            PlayerPrefs.SetInt("SelectedVehicle", vehicle);
        });
        Game.Run("wait 0.3");
        int red = 0, green = 0;
        // Markers are named Job1-1 to Job5-2, with tier + 1 first, and a missing one is skipped.
        // With vehicle 0, Job1 markers must be green and all higher tiers red. The range of 1 to 3
        // red allows for markers that are not shown, and vehicle 4 allows none.
        for (int tier = 0; tier < 5; tier++)
            for (int k = 1; k <= 2; k++)
            {
                GameObject job = GameObject.Find("Job" + (tier + 1) + "-" + k);
                if (job == null) continue;
                Color color = job.GetComponent<ParticleSystem>().startColor;
                // The particle colour and the map icon colour must agree.
                Assert.Equal(color, job.transform.Find("MapIcon").GetComponent<Image>().color);
                Assert.Equal(tier > vehicle ? Color.red : Color.green, color);
                if (tier > vehicle) red++; else green++;
            }
        Assert.InRange(red, minRed, maxRed);
        Assert.True(green > 0);
    }

    [Fact]
    public void BetterVehiclesJobAsksForAnUpgradeAndComesBackFiveSecondsAfterDeclining()
    {
        GamePlayTests.Play(GamePlayTests.Free);
        string job = null;
        // i runs down from 10 to find the highest shown job: i = 10 gives Job5-1, 9 gives Job4-2,
        // 8 gives Job4-1 and 2 gives Job1-1.
        for (int i = 10; job == null; i--)
            if (Game.Shown("Job" + (i / 2) + "-" + (i % 2 + 1))) job = "Job" + (i / 2) + "-" + (i % 2 + 1);
        Game.Run("enter " + job);
        Assert.True(Game.Shown("UpgradeVehicle") && !Game.Shown("PickPassenger"));
        Assert.False(Game.Shown("FuelPanel"));
        // Declining hides the job. At 4.8 seconds it is still hidden, while the controls and fuel
        // panel are back. At 5.1 seconds it shows again.
        Game.Run("call FreeModeLevelSelection.btnNoClick", "wait 4.8");
        Assert.False(Game.Shown(job) || Game.Shown("FreeModeLevelSelection"));
        Assert.True(Game.Shown("VehicleControls") && Game.Shown("FuelPanel"));
        Game.Run("wait 0.3");
        Assert.True(Game.Shown(job));
    }

    [Fact]
    public void CallComesInAndItsTripStartsFromTheInitialPosition()
    {
        GamePlayTests.Play(GamePlayTests.Free);
        // Driving forward, no call has come after 9.9 seconds, but one has after 14.9.
        Game.Run("call VehicleCamera.CarAccelForward 1", "wait 9.9");
        Assert.False(Game.Shown("CallMessage"));
        Game.Run("wait 5");
        Assert.True(Game.Shown("CallMessage"));
        Game.Run("call FreeModeLevelActivation.PickCall");
        Assert.False(Game.Shown("CallMessage"));
        // The pattern takes prices from 100 to 299.
        Assert.Matches("^For [12][0-9][0-9] Cash$", Game.Text("Price"));
        // The car has driven away from the start, and accepting the call puts it at (0, 0.5, -20).
        Assert.DoesNotContain("Car1 at (0.00, 0.00, -20.00)", Game.Run("where Car1"));
        Game.Run("call FreeModeLevelSelection.btnYesClicke");
        Assert.Contains("Car1 at (0.00, 0.50, -20.00)", Game.Run("where Car1"));
        Assert.False(Game.Shown("FreeMode"));
    }

    [Theory]
    [InlineData(3, true)]
    [InlineData(2, false)]
    public void BuyRefillsForTheShownPriceOnly(int cash, bool refilled)
    {
        GamePlayTests.Play(() =>
        {
            GamePlayTests.Free();
            Constants.SetTotalCash(cash);
        });
        // Three seconds take fuel from 100 to 97, and here the refill costs exactly 3. With 3 cash
        // it is paid, leaving 0 and a full tank. With 2 cash it is refused, and the popup stays
        // with NotEnoughCash.
        Game.Run("wait 3", "enter FuelPump", "call RefillPopUp.Buy");
        Assert.Equal(refilled ? 0 : 2, Game.Cash);
        Assert.Equal(refilled ? "100" : "97", Game.Text("Fuel"));
        Assert.Equal(!refilled, Game.Shown("NotEnoughCash"));
        Assert.Equal(!refilled, Game.Shown("RefillPopUp"));
    }

    [Fact]
    public void EmptyTankOpensTheRefillByItselfCostsAHundredAndGetsHalf()
    {
        GamePlayTests.Play(() =>
        {
            GamePlayTests.Free();
            Constants.SetTotalCash(99);
        });
        // At one unit a second, 101 seconds empty the tank, and the refill popup opens by itself
        // in its empty-fuel form.
        Game.Run("wait 101");
        Assert.True(Game.Shown("RefillPopUp") && Game.Shown("EmptyFuel"));
        Assert.False(Game.Shown("PumpImage") || Game.Shown("VehicleControls"));
        Game.Run("call RefillPopUp.Buy");
        Assert.True(Game.Shown("NotEnoughCash") && Game.Cash == 99);
        Game.Run("enter FuelPump");
        // The refill price is read from the private price field by reflection. For an empty tank
        // it is 100, above the 99 cash, so buying was refused and the video path gives half a
        // tank.
        Assert.Equal(100, typeof(RefillPopUp).GetField("price", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(RefillPopUp.instance));
        Game.Run("call RefillPopUp.WatchVideo");
        Assert.Equal("50", Game.Text("Fuel"));
    }

    [Fact]
    public void BonusStaysLockedBeforeTheLuckyLevel()
    {
        GamePlayTests.Play(() => UIController.SelectedLevel = 2);
        // Completing level 2 shows the bonus as coming on level 3, and the bonus button stays
        // locked and not interactable.
        Game.Run("call UIManager.LevelComplete");
        Assert.Equal("on Level: 3", Game.Text("BonusText"));
        Assert.False(Player.Named("BonusButton").GetComponent<Button>().interactable);
        Assert.True(Game.Shown("Locker") && !Game.Shown("HandPointing"));
    }

    [Fact]
    public void DirectionArrowRestartsAfterAnUnknownHit()
    {
        GamePlayTests.Play();
        Game.Run("call DirectionArrow.GetNextPoint", "call DirectionArrow.GetNextPoint");
        // The argument TargetTask goes to the one-parameter form of GetNextPoint. After two plain
        // calls, that hit sends the arrow back to Waypoint1, and the next call gives Waypoint2.
        Assert.Contains("-> Waypoint1", Game.Run("call DirectionArrow.GetNextPoint TargetTask"));
        Assert.Contains("-> Waypoint2", Game.Run("call DirectionArrow.GetNextPoint"));
    }

    [Fact]
    public void ServiceTasksStopAtTheLastTask()
    {
        GamePlayTests.Play();
        // Debug.LogError prints the Error prefix, and World.Run logs any thrown exception through
        // it. So six calls, one past the last task, must neither log nor throw, and they end on
        // Task5.
        for (int i = 0; i < 6; i++) Assert.DoesNotContain("Error", Game.Run("call Level.AssignNextTask"));
        Assert.True(Game.Shown("Task5") && !Game.Shown("Task4"));
    }

    [Fact]
    public void GenericPopUpBackEndsTheGame()
    {
        GamePlayTests.Play();
        Game.Run("show GenericPopUp", "call GenericPopUp.BackButtonCLicked");
        Assert.True(Game.Shown("GameOver"));
        // After the back button, the popup can no longer be found by name.
        Assert.Contains("No object named GenericPopUp", Game.Run("show GenericPopUp"));
    }

    [Fact]
    public void SoundsAndMusicStaySilentWhenSwitchedOff()
    {
        GamePlayTests.Play(() =>
        {
            Constants.setSound(1);
            Constants.setMusic(1);
        });
        // Every Play, Stop and PlayOneShot of the AudioSource stub prints an Audio line. So no
        // such line means no sound was started at all, with sound and music set to 1.
        Assert.DoesNotContain("Audio:", Game.Run(GamePlayTests.Noisy));
    }
}
