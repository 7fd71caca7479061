/*
 * Plays the GamePlaynew scene end to end through the Game script runner and checks HUD text, saved
 * PlayerPrefs, cash and the "Audio:"/"Event:" lines in the text each Game.Run returns. Most tests
 * start through Play, which picks car index 0 and marks the controls popup as seen. Passengers,
 * timers, crashes, fuel, traffic, bonuses and pop-ups are then driven with enter, hit, wait and
 * call commands. Trip, Noisy and Crash are shared command sequences, and Free is a setup callback
 * that switches to Free mode. One test also starts MainMenu to check the showroom orbit and drag.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>Play in GamePlaynew (and the MainMenu showroom).</summary>
public class GamePlayTests
{
    /// <summary>
    /// A complete delivery: boarding finishes within the first 3 seconds, and the drop-off result
    /// screen appears within the next 6 seconds (the passenger is still visible at 1.1 s).
    /// </summary>
    internal static readonly string[] Trip = { "enter TargetTask", "wait 3", "enter FinalDestination", "wait 6" };

    /// <summary>
    /// One run that touches every sound source: star and ring pickups, boarding, pause and resume,
    /// a crash, then game over and the way home to the menu.
    /// </summary>
    internal static readonly string[] Noisy = { "enter Star", "enter GreenRing", "enter TargetTask", "wait 3", "call UIManager.GamePause", "call BaseUI.Resume", "hit Civilian", "call UIManager.GameOver", "call GameOverUI.Home" };

    /// <summary>
    /// Passed to Play as a setup callback, so the mode is switched by the time the scene starts.
    /// </summary>
    internal static void Free() => Constants.gameMode = Constants.GameMode.Free;

    /// <summary>Starts in play with car 1 and the control-settings popup already seen.</summary>
    internal static void Play(Action setup = null)
    {
        // Car index 0 appears in the scene as Car1, which is why tests that use Play look up
        // "Car1".
        Game.StartAt("GamePlaynew", () =>
        {
            PlayerPrefs.SetInt("SelectedVehicle", 0);
            // A value of 1 marks the control-settings popup as already seen; tests that leave it
            // unset see VehicleSettings(Clone) appear on start.
            PlayerPrefs.SetInt("ControlsPopUpOnceShow", 1);
            // Runs after the defaults, so a caller's setup can override them.
            setup?.Invoke();
        });
    }

    /// <summary>
    /// The 4-second wait lets the crash pop-up appear: it shows between 3.9 and 4.1 seconds after
    /// the hit.
    /// </summary>
    internal static void Crash() => Game.Run("hit Civilian", "wait 4");

    [Fact]
    public void CareerLevelStartsWithTheChosenCarLevelAndClock()
    {
        // Mission mode 2 with level 3 loads the level object named CareerLevel13. Vehicle index 2
        // appears as Car3, and colour index 3 paints its body green.
        Game.StartAt("GamePlaynew", () =>
        {
            UIController.SelectedMissionMode = 2;
            UIController.SelectedLevel = 3;
            PlayerPrefs.SetInt("SelectedVehicle", 2);
            PlayerPrefs.SetInt("SelectedVehicleColor", 3);
        });
        Assert.Contains("Car3 at (200.00, 0.00, -20.00)", Game.Run("where Car3"));
        Assert.Equal(Color.green, Player.Named("Car3").transform.Find("Body").GetComponent<MeshRenderer>().material.color);
        Assert.True(Game.Shown("CareerLevel13"));
        Assert.Equal("NightSky", Player.Named("MainCamera").GetComponent<Skybox>().material.name);
        Assert.Equal(new Color(0.05f, 0.05f, 0.15f), RenderSettings.fogColor);
        // The career clock starts at 60 and drops one per second, so 2 seconds later it reads 58.
        Assert.Equal("60", Game.Text("Time"));
        Assert.True(Game.Shown("VehicleSettings(Clone)"));
        Game.Run("wait 2");
        Assert.Equal("58", Game.Text("Time"));
        // Replaying from pause reloads the level, and the controls popup does not come back after
        // a replay.
        Game.Run("call UIManager.GamePause", "call BaseUI.Replay", "wait 0.1");
        Assert.False(Game.Shown("VehicleSettings(Clone)"));
    }

    [Fact]
    public void PickUpBoardsThePassengersAndShowsTheDestination()
    {
        Play();
        // Entering the pick-up point takes control away while the passengers board.
        Game.Run("enter TargetTask");
        Assert.False(Game.Shown("VehicleControls"));
        Assert.False(Player.Named("Car1").GetComponent<VehicleControl>().activeControl);
        // By 3 seconds the Male/Female passenger figures are gone, control is back and the
        // destination marker is shown.
        string said = Game.Run("wait 3");
        Assert.False(Game.Shown("Male") || Game.Shown("Female"));
        Assert.True(Game.Shown("VehicleControls"));
        Assert.True(Player.Named("Car1").GetComponent<VehicleControl>().activeControl);
        Assert.True(Game.Shown("FinalDestination"));
        Assert.Contains("Audio: one shot Greeting", said);
    }

    [Fact]
    public void DropOffCompletesTheLevelPaysUnlocksAndSavesStars()
    {
        // The level finishes by unlocking level 2: MissionMode_1 goes from 1 to 2.
        Play(() =>
        {
            PlayerPrefs.SetInt("MissionMode_1", 1);
            UIController.LevelStar = 3;
        });
        // At 1.1 seconds after reaching the destination, only the Male passenger figure is
        // visible, stepping out.
        Game.Run("enter TargetTask", "wait 3", "enter FinalDestination", "wait 1.1");
        Assert.True(Game.Shown("Male") && !Game.Shown("Female"));
        string said = Game.Run("wait 5");
        Assert.True(Game.Shown("LevelComplete"));
        // With no star or ring collected, only the 100 level bonus counts, so the total is 100.
        Assert.Equal(new[] { "100", "0", "0", "100" }, new[] { "LevelBonus", "StarBonus", "RingBonus", "TotalBonus" }.Select(Game.Text));
        Assert.Equal(100, Game.Cash);
        Assert.Equal(100, Constants.GetTotalScore());
        Assert.Equal(2, PlayerPrefs.GetInt("MissionMode_1"));
        // A plain finish saves 2 stars for mode 1, level 1, even though LevelStar is 3 beforehand;
        // collecting the star raises it to 3.
        Assert.Equal(2, PlayerPrefs.GetInt("MissionModeStars_1_1"));
        Assert.Contains("Audio: plays LevelCompleteMusic", said);
        Game.Run("call LevelCompleteUI.NextPressed");
        // Next from the level-complete screen leads back to the main menu scene.
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void StarAndRingAreCollectedIntoTheBonus()
    {
        Play();
        // Picked-up items are hidden at once.
        Game.Run("enter Star", "enter GreenRing");
        Assert.False(Game.Shown("Star") || Game.Shown("GreenRing"));
        Game.Run(Trip);
        Assert.Equal("50", Game.Text("StarBonus"));
        Assert.Equal("5", Game.Text("RingBonus"));
        // The payout adds up as 100 level bonus + 50 star bonus + 5 ring bonus = 155.
        Assert.Equal(155, Game.Cash);
        Assert.Equal(3, PlayerPrefs.GetInt("MissionModeStars_1_1"));
    }

    [Fact]
    public void HitsTakeHealthAndTheCrashPopUpFollows()
    {
        Play();
        // A hurdle takes 25 percent of health, leaving 75 %; a civilian takes the rest.
        Game.Run("hit Hurdle");
        Assert.Equal("75 %", Game.Text("Health"));
        string said = Game.Run("hit Civilian");
        Assert.Equal("0 %", Game.Text("Health"));
        Assert.True(Game.Shown("CrashedImage"));
        Assert.Contains("Audio: one shot CarCrashSound", said);
        // The crash pop-up waits between 3.9 and 4.1 seconds after the crash.
        Game.Run("wait 3.9");
        Assert.False(Game.Shown("CrashPopUp"));
        Game.Run("wait 0.2");
        Assert.True(Game.Shown("CrashPopUp"));
    }

    [Fact]
    public void RunningOutOfTimeEndsTheGameWithTheTimeImage()
    {
        Play();
        // At 59.5 seconds the 60-second clock has not expired; one more second ends the game and
        // disables the vehicle controls.
        Game.Run("wait 59.5");
        Assert.False(Game.Shown("TimeUpImage"));
        Game.Run("wait 1");
        Assert.True(Game.Shown("TimeUpImage"));
        Assert.Equal("0", Game.Text("Time"));
        Assert.False(Game.Shown("VehicleControls"));
    }

    [Fact]
    public void CrashPopUpVideoContinuesTheLevel()
    {
        Play();
        // After 5.5 seconds the clock shows 55. It still shows 55 after the crash wait and the
        // video, so time spent crashed does not count, and counting resumes afterwards (54 one
        // second later).
        Game.Run("wait 5.5");
        Crash();
        string said = Game.Run("call CrashPopUP.WatchVideoToContinue");
        Assert.Contains("Rewarded video watched", said);
        // The video restores full health and control and clears both crash screens.
        Assert.False(Game.Shown("CrashPopUp") || Game.Shown("CrashedImage"));
        Assert.Equal("100 %", Game.Text("Health"));
        Assert.True(Game.Shown("VehicleControls"));
        Assert.Equal("55", Game.Text("Time"));
        Game.Run("wait 1");
        Assert.Equal("54", Game.Text("Time"));
    }

    [Fact]
    public void PauseHelpPanelsAndGameOverReplayOrHome()
    {
        Play();
        // Opening the store from pause and backing out returns to the pause screen;
        // VehicleSettings is hidden first so the next call is seen to reopen it.
        Game.Run("call UIManager.GamePause", "call BaseUI.StoreBtnClicked", "click StoreBack", "hide VehicleSettings", "call BaseUI.VehicleSettingsClicked");
        Assert.True(Game.Shown("Pause") && !Game.Shown("Store") && Game.Shown("VehicleSettings"));
        // The main camera is off while paused and comes back on resume.
        Assert.False(Game.Shown("MainCamera"));
        Game.Run("call BaseUI.Resume");
        Assert.False(Game.Shown("Pause"));
        Assert.True(Game.Shown("MainCamera"));
        Game.Run("call UIManager.ShowHelp");
        // Help freezes the game by setting Time.timeScale to 0.
        Assert.True(Game.Shown("Help") && Time.timeScale == 0f);
        Game.Run("call UIManager.CloseHelp", "wait 3", "call UIManager.GameOver");
        Assert.False(Game.Shown("Help"));
        // The hint shown is either one of the GameOverHints texts or the extra "upgrade vehicles "
        // entry.
        Assert.Contains(Game.Text("Hint"), Player.Named("Hint").GetComponent<GameOverHints>().text.Append("upgrade vehicles "));
        string said = Game.Run("call GameOverUI.Replay", "wait 0.1");
        Assert.Contains("Event: REPLAY_LEVEL", said);
        Assert.Contains("Audio: plays InGameMusic", said);
        Assert.False(Game.Shown("GameOver"));
        // Replay restarts the level with the clock back at 60.
        Assert.Equal("60", Game.Text("Time"));
        Game.Run("call UIManager.GameOver", "call GameOverUI.Home");
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ControlSettingsSaveTheModeAndPlaceTheButtons()
    {
        // No setup is given, so the controls popup is not marked as seen and opens on start.
        Game.StartAt("GamePlaynew");
        Game.Run("click TiltControl");
        // Choosing tilt saves the mode as "tilt", hides the steering buttons and closes the popup.
        Assert.Equal("tilt", Constants.GetVehicleControl());
        Assert.False(Game.Shown("SteerButtons") || Game.Shown("VehicleSettings(Clone)"));
        // Tilt mode survives a replay: the controls are shown without steering buttons.
        Game.Run("call UIManager.GamePause", "call BaseUI.Replay", "wait 0.1");
        Assert.True(Game.Shown("VehicleControls") && !Game.Shown("SteerButtons"));
        Game.Run("call UIManager.GamePause", "call BaseUI.VehicleSettingsClicked", "click ButtonsControl");
        Assert.Equal("buttons", Constants.GetVehicleControl());
        Assert.True(Game.Shown("SteerButtons"));
        // Choosing buttons from pause saves the mode, shows the steering buttons and closes the
        // settings panel.
        Assert.False(Game.Shown("VehicleSettings"));
    }

    [Fact]
    public void FreeModeTripPaysItsRewardAndResumes()
    {
        Play(Free);
        // Only one of the two job markers is active at a time, so the test takes whichever is
        // shown.
        string job = Game.Shown("Job1-1") ? "Job1-1" : "Job1-2";
        Game.Run("enter " + job);
        string price = Game.Text("Price");
        // The offer reads "For N Cash" with N from 100 to 299.
        Assert.Matches("^For [12][0-9][0-9] Cash$", price);
        Game.Run("call FreeModeLevelSelection.btnYesClicke");
        // Accepting job "Job1-1" shows the trip object "FreeTrip1-1", using the job name minus its
        // "Job" prefix.
        Assert.True(Game.Shown("FreeTrip" + job.Substring(3)));
        Assert.False(Game.Shown("FreeMode"));
        Game.Run(Trip);
        Assert.True(Game.Shown("FreeModeSuccess"));
        Assert.Equal(price, "For " + Game.Text("TripReward") + " Cash");
        // The trip total is the sum of satisfaction, time bonus and the offered reward, and the
        // whole sum is added to cash.
        int total = new[] { "PassengerSatisfaction", "TimeBonus", "TripReward" }.Sum(t => int.Parse(Game.Text(t)));
        Assert.Equal(total.ToString(), Game.Text("TripTotal"));
        Assert.Equal(total, Game.Cash);
        Game.Run("call FreeModeSuccess.BackButtun");
        // Going back after a trip leaves the car movable again (not kinematic) and returns to the
        // free-mode HUD.
        Assert.False(Game.Shown("FreeModeSuccess") || Player.Named("Car1").GetComponent<Rigidbody>().isKinematic);
        Assert.True(Game.Shown("FreeMode") && Game.Shown("VehicleControls"));
        // A second job can be taken after returning; its pick-up again hides the controls and the
        // fuel pump.
        Assert.DoesNotContain("No active", Game.Run("enter " + job, "call FreeModeLevelSelection.btnYesClicke", "enter TargetTask"));
        Assert.False(Game.Shown("VehicleControls") || Game.Shown("FuelPump"));
    }

    [Fact]
    public void FuelFallsAndThePumpSellsOrGivesARefill()
    {
        Play();
        // Outside Free mode the fuel pump is not active.
        Assert.Contains("No active FuelPump", Game.Run("enter FuelPump"));
        Play(Free);
        Game.Run("wait 3");
        // In Free mode fuel drops one unit per second from 100: 100 − 3 = 97.
        Assert.Equal("97", Game.Text("Fuel"));
        Game.Run("enter FuelPump");
        Assert.True(Game.Shown("RefillPopUp"));
        // The refill price equals the missing fuel: 100 − 97 = 3.
        Assert.Equal("3", Game.Text("RefillPrice"));
        // The pump hides itself once entered; after 6.2 more seconds it is back and can be entered
        // again.
        Assert.False(Game.Shown("FuelPump"));
        Game.Run("call RefillPopUp.Cancel", "wait 2");
        Assert.False(Game.Shown("RefillPopUp"));
        // Fuel keeps falling after cancelling: 97 − 2 = 95.
        Assert.Equal("95", Game.Text("Fuel"));
        Game.Run("wait 6.2", "enter FuelPump");
        Assert.Contains("Rewarded video watched", Game.Run("call RefillPopUp.WatchVideo"));
        Assert.False(Game.Shown("RefillPopUp"));
        Assert.Equal("100", Game.Text("Fuel"));
        Game.Run("wait 1.1");
        // After the video refill to 100, the drain goes on: 1.1 seconds later it reads 99.
        Assert.Equal("99", Game.Text("Fuel"));
    }

    [Fact]
    public void TrafficSpawnsMovesAndWaitsForTheCar()
    {
        Play();
        // The first traffic car exists by 2.5 seconds, with one of three body materials, and
        // starts between x 4 and 7.
        Game.Run("wait 2.5");
        GameObject car = GameObject.Find("TrafficCar(Clone)");
        Assert.Contains(car.transform.Find("Body").GetComponent<MeshRenderer>().sharedMaterial.name, new[] { "TrafficRed", "TrafficBlue", "TrafficYellow" });
        Assert.InRange(car.transform.position.x, 4f, 7f);
        Vector3 spot = car.transform.position;
        // While the player's car is in the trigger the traffic car sounds its horn and stops. It
        // stays put 1.9 seconds after the player leaves, and the repeat shows a second entry does
        // not release it early.
        Assert.Contains("Audio: one shot Horn", Game.Run("enter TrafficTrigger", "wait 1", "leave TrafficTrigger", "wait 1.9"));
        Assert.Equal(spot, car.transform.position);
        Game.Run("enter TrafficTrigger", "wait 1", "leave TrafficTrigger", "wait 1.9");
        Assert.Equal(spot, car.transform.position);
        // Between 1.9 and 2.4 seconds after the player leaves, the car drives on with wheel
        // rotation tweens running; 7 seconds later it has stopped and the tween is off.
        Game.Run("wait 0.5");
        Assert.NotEqual(spot, car.transform.position);
        Assert.True(car.transform.Find("Wheel1").GetComponent<TweenRotation>().enabled);
        Game.Run("wait 7");
        Assert.False(car.transform.Find("Wheel1").GetComponent<TweenRotation>().enabled);
        // Three hoMove movers are active in the scene at this point.
        Assert.Equal(3, Resources.FindObjectsOfTypeAll<hoMove>().Count(m => m.gameObject.activeInHierarchy));
    }

    [Fact]
    public void LuckyLevelBonusPaysAndMovesToTheNextLuckyLevel()
    {
        Play(() => UIController.SelectedLevel = 3);
        // Level 3 counts as a lucky level, so the bonus button can be pressed on level complete.
        Game.Run("call UIManager.LevelComplete");
        Button bonus = Player.Named("BonusButton").GetComponent<Button>();
        Assert.True(bonus.interactable);
        Game.Run("call GameStatePanel.bonusClick");
        Assert.True(Game.Shown("CongratsPanel"));
        Game.Run("call GameStatePanel.showRewardPOP");
        // Completing the level already paid 100, so anything above that is the lucky reward: 100,
        // 150 or 200.
        int reward = Game.Cash - 100;
        Assert.Contains(reward, new[] { 100, 150, 200 });
        Assert.Equal("You have been awarded with " + reward + " Cash", Game.Text("BonusMessage"));
        Game.Run("call GameStatePanel.disableCongratsPanel");
        // Closing the congrats panel points to the next lucky level, 6, marks luckyLevelStatus0 as
        // taken and disables the button.
        Assert.Equal("On Level: 6", Game.Text("BonusText"));
        Assert.Equal(1, PlayerPrefs.GetInt("luckyLevelStatus0"));
        Assert.False(bonus.interactable || Game.Shown("CongratsPanel"));
    }

    [Fact]
    public void DirectionArrowHandsOutTheWaypointsInOrder()
    {
        Play();
        // Each plain call hands out the next waypoint in order and hides the one just passed.
        Assert.Contains("-> Waypoint1", Game.Run("call DirectionArrow.GetNextPoint"));
        Assert.Contains("-> Waypoint2", Game.Run("call DirectionArrow.GetNextPoint"));
        Assert.False(Game.Shown("Waypoint1"));
        // Passing a marker or waypoint name jumps ahead: Waypoint4Marker gives Waypoint5 and hides
        // Waypoint4, and Waypoint5 gives the destination.
        Assert.Contains("-> Waypoint5", Game.Run("call DirectionArrow.GetNextPoint Waypoint4Marker"));
        Assert.False(Game.Shown("Waypoint4"));
        Assert.Contains("-> Destination", Game.Run("call DirectionArrow.GetNextPoint Waypoint5"));
        Assert.True(Game.Shown("NextDirection"));
    }

    [Fact]
    public void ShowroomTurnsStickersChangeAndTheMapKeepsItsAspect()
    {
        Game.StartAt("MainMenu");
        Transform cam = Player.Named("MenuCamera").transform, room = Player.Named("Showroom").transform;
        Vector3 before = cam.position - room.position;
        // The menu camera orbits the showroom at a radius of 6 and turns 80 degrees around it in
        // one second.
        Assert.Equal(6f, before.magnitude, 2);
        Game.Run("wait 1");
        Vector3 after = cam.position - room.position;
        Assert.Equal(6f, after.magnitude, 2);
        Assert.Equal(80.0, (Math.Atan2(after.x, after.z) - Math.Atan2(before.x, before.z)) * 180 / Math.PI, 1);
        float turn = room.rotation.eulerAngles.y;
        Game.Run("drag 40");
        // A 40-unit drag turns the room by −40 × 2 × 0.8 / 30 ≈ −4.27 degrees. Adding 540, taking
        // mod 360 and subtracting 180 keeps the difference within −180 to 180 across the 0/360
        // wrap: 355 after 359 gives (355 − 359 + 540) % 360 − 180 = −4.
        Assert.Equal(-40f * 2f * 0.8f / 30f, (room.rotation.eulerAngles.y - turn + 540f) % 360f - 180f, 2);
        Play();
        // Texture index 1 puts the Sticker2 material on every sticker renderer of the car.
        Game.Run("call Stickers.StickersTexturesChange 1");
        Assert.All(Player.Named("Car1").GetComponent<Stickers>().stickersList, s => Assert.Equal("Sticker2", s.sharedMaterial.name));
        Camera map = Player.Named("MapCamera").GetComponent<Camera>();
        map.aspect = 1f;
        Game.Run("hide MapCamera", "show MapCamera");
        // Re-enabling the map camera resets its aspect to 16:9 whatever it was set to.
        Assert.Equal(16f / 9f, map.aspect, 3);
    }

    [Fact]
    public void ServiceTasksShowOneAtATimeWithTheirMessage()
    {
        Play();
        // Each call moves to the next task and hides the previous one, so two calls leave only
        // Task2 shown.
        Game.Run("call Level.AssignNextTask", "call Level.AssignNextTask");
        Assert.True(Game.Shown("Task2") && !Game.Shown("Task1"));
        // Index 0 places the description panel at y 600 and index 1 at the origin. Quoted
        // arguments keep spaces, as in "Hi there".
        Game.Run("call UIManager.PopUpShow_TaskDesciptionPanel 0 Bye", "wait 1");
        Assert.Equal("Bye", Game.Text("TaskMessage"));
        Assert.Contains("at (0.00, 600.00, 0.00)", Game.Run("where TaskDescription"));
        Game.Run("call UIManager.PopUpShow_TaskDesciptionPanel 1 \"Hi there\"", "wait 1");
        Assert.Equal("Hi there", Game.Text("TaskMessage"));
        Assert.Contains("at (0.00, 0.00, 0.00)", Game.Run("where TaskDescription"));
    }

    [Fact]
    public void GenericPopUpsShowTheirTextsAndClose()
    {
        Play();
        // The generic pop-up is opened over a crash; its button clears the crash image and
        // destroys the pop-up, so it can no longer be found by name.
        Game.Run("hit Civilian", "show GenericPopUp", "call GenericPopUp.setPopUp \"T\" \"M\" \"OK\" \"\"");
        Assert.Equal(new[] { "T", "M", "OK" }, new[] { "GenericTitle", "GenericMessage", "GenericButtonText" }.Select(Game.Text));
        Game.Run("call GenericPopUp.ButtonCLicked");
        Assert.False(Game.Shown("CrashedImage"));
        Assert.Contains("No object named GenericPopUp", Game.Run("show GenericPopUp"));
        Game.Run("show PopUp", "call PopUp.InitPopUp \"T\" \"M\" \"OK\" \"\"");
        Assert.Equal(new[] { "T", "M", "OK" }, new[] { "PopUpTitle", "PopUpMessage", "PopUpButtonText" }.Select(Game.Text));
        Game.Run("call PopUp.BackBtn");
        Assert.Contains("No object named PopUp", Game.Run("show PopUp"));
    }

    [Fact]
    public void SoundsAndMusicFollowThePlay()
    {
        Game.StartAt("Splash");
        // After the splash scene only one SoundController exists, and it stays in use for the game
        // scene.
        Assert.Single(Resources.FindObjectsOfTypeAll<SoundController>());
        Play();
        string said = Game.Run(Noisy);
        foreach (string sound in new[] { "one shot StarSound", "one shot GreenRingSound", "one shot Greeting", "one shot CarCrashSound", "one shot Crash", "plays GameOverMusic", "one shot ButtonClick", "plays MenuMusic" })
            Assert.Contains("Audio: " + sound, said);
    }
}
