/*
 * Builds the whole play scene in code from one static Build call, creating objects through the
 * Make helpers and wiring components to each other by field assignment and button listeners. The
 * sections run in a fixed order because later ones reach back to earlier objects: every car's
 * HealthManager gets the HUD health text and bar, the TimeManage gets the time panel, and the fuel
 * manager gets the refill popup. The LevelManager, the free-mode selection panel and the crash
 * popup all share one FreeMode object. Trip builds each career and free-mode trip as a child of
 * the LevelManager root.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The play scene: the LevelManager with the cars and the career and free-mode trips, the game canvas
/// with the HUD and panels, cameras, free-mode jobs, fuel, traffic, the direction arrow, and the
/// bodies the car meets.
/// </summary>
static class GamePlayScene
{
    public static void Build()
    {
        // Prefabs
        GameObject prefabs = Make.Prefabs();
        // One star particle object is created here and handed to all five PlayerControllers
        // further down.
        GameObject starEffect = Make.Obj("StarEffect", prefabs);
        starEffect.AddComponent<ParticleSystem>();
        // The traffic car is built once under the prefabs holder, and TrafficGenerator later
        // receives it as its only vehicle prefab.
        GameObject trafficCar = Make.Body("TrafficCar", prefabs, "TrafficVehicle");
        trafficCar.AddComponent<hoMove>();
        CarColorChange paint = trafficCar.AddComponent<CarColorChange>();
        paint.CarColorList = new[] { Make.Mat("TrafficRed"), Make.Mat("TrafficBlue"), Make.Mat("TrafficYellow") };
        paint.bodyMesh = Make.Add<MeshRenderer>("Body", trafficCar);
        paint.bodyMesh.material = Make.Mat("TrafficBody");
        // One TweenRotation per wheel, named Wheel1 to Wheel4. Each is set to loop a full 360
        // degree turn about x every 0.5 seconds.
        paint.tweenRotaionList = new TweenRotation[4];
        for (int i = 0; i < 4; i++)
        {
            TweenRotation wheel = paint.tweenRotaionList[i] = Make.Add<TweenRotation>("Wheel" + (i + 1), trafficCar);
            wheel.to = new Vector3(360f, 0f, 0f);
            wheel.duration = 0.5f;
            wheel.loop = true;
        }
        paint.DisableTime = 10f;
        // The trigger body is a child of the traffic car and carries the TrafficController. It is
        // passed null where other bodies get a tag string.
        Make.Body("TrafficTrigger", trafficCar, null).AddComponent<TrafficController>();

        // Cameras
        GameObject mainCam = Make.Obj("MainCamera");
        mainCam.AddComponent<Camera>();
        // This Skybox is kept in a local so the LevelManager can take it as mainCamSkybox when the
        // sky materials are set.
        Skybox skybox = mainCam.AddComponent<Skybox>();
        GameObject mapCam = Make.Obj("MapCamera").At(0f, 200f, 0f);
        OrthographicMultiRes multiRes = mapCam.AddComponent<OrthographicMultiRes>();
        multiRes.mapCamera = mapCam.AddComponent<Camera>();
        // The map camera sits 200 units up at the origin and is given a 16:9 ratio. The same
        // Camera is assigned as OrthographicMultiRes.mapCamera.
        multiRes.aspactRatio = new Vector2(16f, 9f);
        MiniMapController miniMap = mapCam.AddComponent<MiniMapController>();
        VehicleCamera vehicleCam = Make.Add<VehicleCamera>("VehicleCamera");
        // The first view is created with the default flag and the second with false, so the two
        // views start out differently.
        vehicleCam.cameraViews = new[] { Make.Obj("CameraView1", vehicleCam.gameObject), Make.Obj("CameraView2", vehicleCam.gameObject, false) };

        // HUD
        GameObject canvas = Make.Obj("GameCanvas");
        UIManager ui = canvas.AddComponent<UIManager>();
        // The time panel is created with the false flag. The LevelManager's TimeManage later takes
        // it as timeObject.
        GameObject timePanel = Make.Obj("TimePanel", canvas, false);
        Make.Img("TimeIcon", timePanel);
        Make.Label("Time", timePanel, "0");
        // The health label and bar are shared: each of the five cars' HealthManagers receives
        // these same two references.
        Text healthText = Make.Label("Health", canvas, "100 %");
        Image healthBar = Make.Img("HealthBar", canvas);
        GameObject fuelPanel = Make.Obj("FuelPanel", canvas);
        Make.Img("FuelFill", Make.Img("FuelBar", fuelPanel).gameObject);
        Make.Img("FuelIcon", fuelPanel);
        Make.Label("Fuel", fuelPanel, "100");
        ui.VehicleControlsPanel = Make.Obj("VehicleControls", canvas);
        // The steer buttons sit inside VehicleControlsPanel but are also stored on the
        // VehicleCamera, so that camera holds its own reference to them.
        vehicleCam.steerButtons = Make.Obj("SteerButtons", ui.VehicleControlsPanel);
        Make.Btn("SteerLeft", vehicleCam.steerButtons);
        Make.Btn("SteerRight", vehicleCam.steerButtons);
        Make.Btn("Accelerator", ui.VehicleControlsPanel);
        Make.Btn("Brake", ui.VehicleControlsPanel);
        // Camera switching is wired straight to the VehicleCamera built above, not routed through
        // UIManager.
        Make.Btn("CameraButton", ui.VehicleControlsPanel).onClick.AddListener(vehicleCam.CameraSwitch);
        Make.Btn("PauseButton", canvas).onClick.AddListener(ui.GamePause);
        Make.Btn("HelpButton", canvas).onClick.AddListener(ui.ShowHelp);
        ui.vehiclesBtn = Make.Btn("VehiclesButton", canvas).gameObject;
        ui.mainCam = mainCam;
        ui.taskTimerPanel = Make.Obj("TaskTimer", canvas, false);
        ui.gameTotalTask_txt = Make.Label("TotalTask", ui.taskTimerPanel);
        ui.eachTaskTimer_txt = Make.Label("TaskTimerText", ui.taskTimerPanel);
        Make.Btn("SkipButton", ui.taskTimerPanel, "Skip").onClick.AddListener(ui.SkipToContinueClick);
        ui.taskDesPanel = Make.Add<TweenPosition>("TaskDescription", canvas);
        // The chained assignment sets both the tween's start point and the panel's actual position
        // to (0, 600, 0). The panel therefore sits where the tween begins, and it stays there
        // until the tween component is enabled.
        ui.taskDesPanel.from = ui.taskDesPanel.transform.localPosition = new Vector3(0f, 600f, 0f);
        ui.taskDesPanel.duration = 0.5f;
        // The tween is left disabled so it does not play when the scene loads.
        ui.taskDesPanel.enabled = false;
        ui.msgTaskDoing = Make.Label("TaskMessage", ui.taskDesPanel.gameObject);
        ui.crashedImg = Make.Img("CrashedImage", canvas, null, false).gameObject;
        ui.TimeImg = Make.Img("TimeUpImage", canvas, null, false).gameObject;

        // Game over, level complete with the lucky-level bonus, pause with the control settings
        ui.gameOver = Make.Obj("GameOver", canvas, false);
        GameOverUI over = ui.gameOver.AddComponent<GameOverUI>();
        // GameOverHints receives three hint strings, and the Hint label is its host object.
        Make.Label("Hint", ui.gameOver).gameObject.AddComponent<GameOverHints>().text =
            new[] { "Avoid the hurdles to keep your health", "Watch the clock and take the short way", "Collect stars and drive through green rings for a bonus" };
        Make.Btn("ReplayButton", ui.gameOver, "Replay").onClick.AddListener(over.Replay);
        Make.Btn("HomeButton", ui.gameOver, "Home").onClick.AddListener(over.Home);

        ui.levelComplete = Make.Obj("LevelComplete", canvas, false);
        LevelCompleteUI complete = ui.levelComplete.AddComponent<LevelCompleteUI>();
        complete.levelBonus_lbl = Make.Label("LevelBonus", ui.levelComplete);
        complete.starCollectBonus_lbl = Make.Label("StarBonus", ui.levelComplete);
        complete.ringBonus_lbl = Make.Label("RingBonus", ui.levelComplete);
        complete.totalBonus_lbl = Make.Label("TotalBonus", ui.levelComplete);
        complete.doubleBonusBtn = Make.Btn("DoubleBonus", ui.levelComplete, "Double Bonus").gameObject;
        // ScoreCounter is stored as an audio clip on LevelCompleteUI and is not attached to any
        // button.
        complete.scoreCounter_Clip = Make.Clip("ScoreCounter");
        Make.Btn("NextButton", ui.levelComplete, "Next").onClick.AddListener(complete.NextPressed);
        GameStatePanel lucky = Make.Add<GameStatePanel>("LuckyBonus", ui.levelComplete);
        // Levels 3, 6 and 9 are the lucky levels. isLevelClearState marks this panel as the one
        // used on the level-complete screen.
        lucky.luckyLevels = new[] { 3, 6, 9 };
        lucky.isLevelClearState = true;
        lucky.CoinSound = Make.Clip("CoinSound");
        lucky.ref_BonusText = Make.Label("BonusText", lucky.gameObject);
        lucky.ref_Bonus_btn = Make.Btn("BonusButton", lucky.gameObject, "Bonus");
        // The bonus button starts non-interactable. Its click listener is registered anyway, so it
        // only fires once something makes the button interactable.
        lucky.ref_Bonus_btn.interactable = false;
        lucky.ref_Bonus_btn.onClick.AddListener(lucky.bonusClick);
        lucky.ref_Locker = Make.Img("Locker", lucky.gameObject);
        lucky.ref_HandPointing = Make.Img("HandPointing", lucky.gameObject, null, false).gameObject;
        lucky.ref_congratsPanel = Make.Obj("CongratsPanel", lucky.gameObject, false);
        lucky.ref_bonusMsg = Make.Label("BonusMessage", lucky.ref_congratsPanel);
        lucky.ref_inventory = Make.Img("Inventory", lucky.ref_congratsPanel);
        // There are three reward sprites, and ref_inventory on the congrats panel shows one of
        // them.
        lucky.ref_inventorySprites = new[] { Make.Sprite("Reward100"), Make.Sprite("Reward150"), Make.Sprite("Reward200") };
        Make.Btn("OpenReward", lucky.ref_congratsPanel, "Open").onClick.AddListener(lucky.showRewardPOP);
        Make.Btn("CloseReward", lucky.ref_congratsPanel, "OK").onClick.AddListener(lucky.disableCongratsPanel);

        ui.pause = Make.Obj("Pause", canvas, false);
        BaseUI pause = ui.pause.AddComponent<BaseUI>();
        Make.Btn("ResumeButton", ui.pause, "Resume").onClick.AddListener(pause.Resume);
        Make.Btn("PauseReplay", ui.pause, "Replay").onClick.AddListener(pause.Replay);
        Make.Btn("PauseHome", ui.pause, "Home").onClick.AddListener(pause.Home);
        Make.Btn("StoreButton", ui.pause, "Store").onClick.AddListener(pause.StoreBtnClicked);
        Make.Btn("SettingsButton", ui.pause, "Settings").onClick.AddListener(pause.VehicleSettingsClicked);
        // The control settings panel is a child of Pause, so it shares the pause panel's
        // visibility.
        ui.controlSettings = Make.Obj("VehicleSettings", ui.pause);
        VehicleSettings settings = ui.controlSettings.AddComponent<VehicleSettings>();
        Make.Label("ControlsTitle", ui.controlSettings, "Choose Controls");
        // Each control button passes a literal mode string to ControlSelection; the lambda closes
        // over the settings component.
        Make.Btn("TiltControl", ui.controlSettings, "Tilt").onClick.AddListener(() => settings.ControlSelection("tilt"));
        Make.Btn("ButtonsControl", ui.controlSettings, "Buttons").onClick.AddListener(() => settings.ControlSelection("buttons"));

        // Crash popup, free-mode panels, help, store
        ui.crashPopUp = Make.Obj("CrashPopUp", canvas, false);
        CrashPopUP crash = ui.crashPopUp.AddComponent<CrashPopUP>();
        crash.msg = Make.Label("CrashMessage", ui.crashPopUp, "You Crashed!");
        // The crash popup gets two button groups, one for free mode and one for career. BackBtn is
        // wired in both groups.
        crash.freeModeBtns = Make.Obj("FreeModeButtons", ui.crashPopUp);
        Make.Btn("BackToFreeMode", crash.freeModeBtns, "Continue").onClick.AddListener(crash.BackBtn);
        crash.CareerModeBtns = Make.Obj("CareerModeButtons", ui.crashPopUp);
        Make.Btn("WatchVideoToContinue", crash.CareerModeBtns, "Watch Video").onClick.AddListener(crash.WatchVideoToContinue);
        Make.Btn("CrashHome", crash.CareerModeBtns, "Home").onClick.AddListener(crash.btnHome);
        Make.Btn("CrashBack", crash.CareerModeBtns, "Back").onClick.AddListener(crash.BackBtn);

        ui.freemodeLevelSelection = Make.Obj("FreeModeLevelSelection", canvas, false);
        FreeModeLevelSelection selection = ui.freemodeLevelSelection.AddComponent<FreeModeLevelSelection>();
        selection.PickPassenger = Make.Obj("PickPassenger", ui.freemodeLevelSelection);
        selection.price = Make.Label("Price", selection.PickPassenger);
        Make.Btn("YesButton", selection.PickPassenger, "Yes").onClick.AddListener(selection.btnYesClicke);
        Make.Btn("NoButton", selection.PickPassenger, "No").onClick.AddListener(selection.btnNoClick);
        selection.upgradeVehical = Make.Obj("UpgradeVehicle", ui.freemodeLevelSelection, false);
        Make.Label("UpgradeMessage", selection.upgradeVehical, "Upgrade your vehicle to take this trip");
        // The upgrade panel's OK button reuses btnNoClick, the same handler as the No button on
        // the pick-passenger panel.
        Make.Btn("UpgradeOk", selection.upgradeVehical, "OK").onClick.AddListener(selection.btnNoClick);

        ui.freeModeSuccess = Make.Obj("FreeModeSuccess", canvas, false);
        FreeModeSuccess success = ui.freeModeSuccess.AddComponent<FreeModeSuccess>();
        success.passengerSatisfaction = Make.Label("PassengerSatisfaction", ui.freeModeSuccess);
        success.remainingTimeBonus = Make.Label("TimeBonus", ui.freeModeSuccess);
        success.reward = Make.Label("TripReward", ui.freeModeSuccess);
        success.totalCash = Make.Label("TripTotal", ui.freeModeSuccess);
        Make.Btn("SuccessBack", ui.freeModeSuccess, "Continue").onClick.AddListener(success.BackButtun);

        ui.helpMenu = Make.Obj("Help", canvas, false);
        Make.Label("HelpText", ui.helpMenu, "Pick up the passengers and drop them at the destination before time runs out");
        Make.Btn("CloseHelp", ui.helpMenu, "Close").onClick.AddListener(ui.CloseHelp);
        // The store is built by the shared Scenes.Store helper. The main menu calls the same
        // helper with other arguments.
        ui.storeUI = Scenes.Store(canvas, false).gameObject;

        // Refill popup, generic popups, shared dialogs
        RefillPopUp refill = Make.Add<RefillPopUp>("RefillPopUp", canvas, false);
        refill.emptyFuel = Make.Img("EmptyFuel", refill.gameObject).gameObject;
        refill.pump = Make.Img("PumpImage", refill.gameObject).gameObject;
        refill.priceText = Make.Label("RefillPrice", refill.gameObject, "100");
        refill.discriptionPrice = Make.Label("RefillDescription", refill.gameObject);
        // The not-enough-cash popup is nested inside the refill popup. Its OK button at the next
        // listener only hides that inner popup.
        refill.notEnoughCoinPopUp = Make.Obj("NotEnoughCash", refill.gameObject, false);
        Make.Label("NotEnoughCashText", refill.notEnoughCoinPopUp, "Not Enough Cash");
        Make.Btn("NotEnoughCashOk", refill.notEnoughCoinPopUp, "OK").onClick.AddListener(() => refill.notEnoughCoinPopUp.SetActive(false));
        Make.Btn("BuyFuel", refill.gameObject, "Buy").onClick.AddListener(refill.Buy);
        Make.Btn("CancelRefill", refill.gameObject, "Cancel").onClick.AddListener(refill.Cancel);
        Make.Btn("WatchVideoFuel", refill.gameObject, "Watch Video").onClick.AddListener(refill.WatchVideo);

        GenericPopUp generic = Make.Add<GenericPopUp>("GenericPopUp", canvas, false);
        generic.title = Make.Label("GenericTitle", generic.gameObject);
        generic.msg = Make.Label("GenericMessage", generic.gameObject);
        Button genericOk = Make.Btn("GenericButton", generic.gameObject);
        genericOk.onClick.AddListener(generic.ButtonCLicked);
        generic.btnText = Make.Label("GenericButtonText", genericOk.gameObject);
        generic.backBtn = Make.Btn("GenericBack", generic.gameObject).gameObject;
        // backBtn is stored as a GameObject, so the Button component has to be fetched again to
        // attach the listener.
        generic.backBtn.GetComponent<Button>().onClick.AddListener(generic.BackButtonCLicked);
        PopUp popUp = Make.Add<PopUp>("PopUp", canvas, false);
        popUp.title_txt = Make.Label("PopUpTitle", popUp.gameObject);
        popUp.msg_txt = Make.Label("PopUpMessage", popUp.gameObject);
        Button popUpOk = Make.Btn("PopUpButton", popUp.gameObject);
        // The popup's single button closes it through BackBtn.
        popUpOk.onClick.AddListener(popUp.BackBtn);
        popUp.btn_txt = Make.Label("PopUpButtonText", popUpOk.gameObject);
        Scenes.Dialogs(canvas);

        // LevelManager: cars, career levels, start points, sky
        GameObject root = Make.Obj("LevelManager");
        LevelManager levels = root.AddComponent<LevelManager>();
        // TimeManage lives on the LevelManager root and drives the time panel made in the HUD
        // section.
        root.AddComponent<TimeManage>().timeObject = timePanel;
        Transform carInitial = Make.Obj("CarInitialPosition").transform;
        // Three sticker materials are shared by all cars. Every sticker renderer starts with the
        // first one, and each car's Stickers component keeps all three in matList.
        Material[] stickerMats = { Make.Mat("Sticker1"), Make.Mat("Sticker2"), Make.Mat("Sticker3") };
        levels.CarsList = new GameObject[5];
        levels.CarsBodyList = new MeshRenderer[5];
        // Builds five player cars, Car1 to Car5, under the root with the Player tag. They all
        // share carInitial, starEffect, the health label and the health bar. Each car's body
        // renderer is also stored in CarsBodyList at the same index as the car in CarsList.
        for (int i = 0; i < 5; i++)
        {
            GameObject car = levels.CarsList[i] = Make.Obj("Car" + (i + 1), root, false, "Player");
            PlayerController player = car.AddComponent<PlayerController>();
            player.starParticlesEffect = starEffect;
            player.initialPosition = carInitial;
            HealthManager health = car.AddComponent<HealthManager>();
            // Each car starts with a total health value of 4.
            health.totalHeath = 4f;
            health.HeathText = healthText;
            health.HeathImage = healthBar;
            car.AddComponent<VehicleControl>();
            car.AddComponent<Rigidbody>();
            car.AddComponent<Collider>();
            Stickers stickers = car.AddComponent<Stickers>();
            Make.Obj("Collision", car);
            levels.CarsBodyList[i] = Make.Add<MeshRenderer>("Body", car);
            levels.CarsBodyList[i].material = Make.Mat("Car" + (i + 1) + "Body");
            health.smoke = Make.Obj("Smoke", car);
            health.smoke.AddComponent<ParticleSystem>();
            // Each car has two sticker renderers, both named Sticker.
            stickers.stickersList = new[] { Make.Add<MeshRenderer>("Sticker", car), Make.Add<MeshRenderer>("Sticker", car) };
            foreach (MeshRenderer sticker in stickers.stickersList) sticker.material = stickerMats[0];
            stickers.matList = stickerMats;
        }
        // The five colours match the garage's vehicleColorList in MainMenuScene in both order and
        // value.
        levels.CarColorList = new[] { Color.white, Color.red, Color.blue, Color.green, Color.black };
        levels.LevelList = new GameObject[30];
        for (int i = 0; i < 30; i++)
            levels.LevelList[i] = Trip("CareerLevel" + (i + 1), root, new Vector3(100f * (i % 10), 0f, 100f * (i / 10)), 60f, 50);
        levels.StartingPoint = new Transform[10];
        for (int i = 0; i < 10; i++)
            levels.StartingPoint[i] = Make.Obj("StartPoint" + (i + 1), root).At(100f * i, 0f, -20f).transform;
        levels.CarInitPos = new Transform[3];
        for (int i = 0; i < 3; i++)
            levels.CarInitPos[i] = Make.Obj("CarInitPos" + (i + 1), root).At(-20f, 0f, 100f * i).transform;
        // The sky materials and light colours each have three entries in the same sunny, night,
        // rainy order as the separate sunny, night and rainy colours below.
        levels.skyList = new[] { Make.Mat("SunnySky"), Make.Mat("NightSky"), Make.Mat("RainySky") };
        levels.lightColorList = new[] { Color.white, new Color(0.3f, 0.3f, 0.5f), new Color(0.6f, 0.6f, 0.6f) };
        levels.sunny = new Color(0.8f, 0.9f, 1f);
        levels.night = new Color(0.05f, 0.05f, 0.15f);
        levels.rainy = new Color(0.5f, 0.5f, 0.55f);
        levels.rain = Make.Obj("Rain");
        levels.rain.AddComponent<ParticleSystem>();
        levels.mainCamSkybox = skybox;
        levels.directionalLight = Make.Add<Light>("DirectionalLight");
        levels.miniMapController = miniMap;

        // Free-mode jobs: five tiers of two markers, each with its trip under the LevelManager
        FreeModeLevelActivation activation = Make.Add<FreeModeLevelActivation>("FreeModeLevelActivation");
        activation.message = Make.Obj("CallMessage", activation.gameObject);
        Make.Label("CallText", activation.message, "A passenger is calling for a ride");
        Make.Btn("PickCall", activation.message, "Pick").onClick.AddListener(activation.PickCall);
        // A single FreeMode object, a child of the activation object, is assigned to the
        // LevelManager, the free-mode selection panel and the crash popup at once. All job markers
        // and the fuel pump are then parented under it.
        GameObject freeMode = levels.FreeMode = selection.FreeModeObjects = crash.FreeMode = Make.Obj("FreeMode", activation.gameObject);
        crash.levelManager = levels;
        activation.freeModeLevel = new List<FreeModeLevelActivation.FreemodeLevel>();
        // Five tiers, each with two jobs. Job t-k sits at (100t, 0, 400 + 100k); for example,
        // Job3-2 is at (300, 0, 600).
        for (int t = 1; t <= 5; t++)
        {
            var tier = new FreeModeLevelActivation.FreemodeLevel { levels = new List<GameObject>() };
            for (int k = 1; k <= 2; k++)
            {
                Vector3 p = new Vector3(100f * t, 0f, 400f + 100f * k);
                GameObject job = Make.Body("Job" + t + "-" + k, freeMode, "FreeModeTask", false).At(p.x, 0f, p.z);
                job.AddComponent<ParticleSystem>();
                Make.Img("MapIcon", job);
                job.AddComponent<makeMapObject>();
                levelLimoSimulator_FreeMode trip = job.AddComponent<levelLimoSimulator_FreeMode>();
                // The job's trip is parented to the LevelManager root, not to the marker. Free
                // trips allow 90 seconds and pay 100, against 60 and 50 for career trips.
                trip.Level = Trip("FreeTrip" + t + "-" + k, root, p, 90f, 100);
                // miniMumCarNumber is t - 1, running from 0 in tier 1 to 4 in tier 5. That is the
                // same range as the indices of the five cars in CarsList.
                trip.miniMumCarNumber = t - 1;
                tier.levels.Add(job);
            }
            activation.freeModeLevel.Add(tier);
        }
        Make.Body("FuelPump", freeMode, "Fuel").At(30f, 0f, 30f);

        // Fuel
        RefillTank_Manager tank = Make.Add<RefillTank_Manager>("RefillTankManager");
        tank.maxFeul = 100f;
        tank.fuelDisplayer = fuelPanel;
        // The fuel manager takes the refill popup built with the dialogs, along with the HUD fuel
        // panel, and a maximum of 100.
        tank.fuelPopUp = refill.gameObject;

        // Traffic along one path
        TrafficGenerator traffic = Make.Add<TrafficGenerator>("TrafficGenerator");
        PathManager path = Make.Add<PathManager>("TrafficPath", traffic.gameObject);
        path.waypoints = new Transform[4];
        for (int i = 0; i < 4; i++)
            path.waypoints[i] = Make.Obj("PathPoint" + (i + 1), path.gameObject).At(i == 1 || i == 2 ? 200f : 0f, 0f, i >= 2 ? 200f : 0f).transform;
        traffic.path = new[] { path.gameObject };
        traffic.vehiclePrefab = new[] { trafficCar };
        traffic.trafficSettingPerLevel = new TrafficSettingPerLevel[2];
        // There are two per-level settings. Both use path 0 and vehicle 0, the only entries of
        // traffic.path and traffic.vehiclePrefab. Level 0 has 3 vehicles and level 1 has 2, both
        // spawning every 2 seconds at speed 10.
        for (int i = 0; i < 2; i++)
            traffic.trafficSettingPerLevel[i] = new TrafficSettingPerLevel
            {
                settingForDiffrentPath = new[] { new PathsSetting { pathIndex = 0, vehicalIndexes = new[] { 0 }, number_Of_vhecals_For_this_Path = 3 - i, timeIntervalForSpawning = 2f } },
                vehicalSpeed = 10f,
            };
        traffic.reverseDirectionIndex = new List<int>();

        // Direction arrow with its waypoints
        DirectionArrow arrow = Make.Add<DirectionArrow>("DirectionArrow");
        GameObject waypoints = Make.Obj("Waypoints", arrow.gameObject);
        // Five arrow waypoints run along z at 40, 80, 120, 160 and 200, each with a marker body
        // passed a null tag. The destination sits 40 beyond the last, at 240.
        for (int i = 1; i <= 5; i++)
            Make.Body("Waypoint" + i + "Marker", Make.Obj("Waypoint" + i, waypoints).At(0f, 0f, 40f * i), null);
        arrow.Destination = Make.Obj("Destination", arrow.gameObject).At(0f, 0f, 240f);
        arrow.nextDirection = Make.Obj("NextDirection", arrow.gameObject, false);

        // Bodies the car meets
        Make.Body("Star", Make.Obj("StarHolder").At(10f, 1f, 30f), "Star");
        // The star, ring, hurdle and civilian are scene bodies placed in front of the origin.
        // Their tags are Star, GreenPointer and Hurdles, and both the hurdle and the civilian use
        // Hurdles.
        Make.Body("GreenRing", null, "GreenPointer").At(10f, 1f, 50f);
        Make.Body("Hurdle", null, "Hurdles").At(-10f, 0f, 60f);
        Make.Body("Civilian", null, "Hurdles").At(-10f, 0f, 80f).AddComponent<Animator>().runtimeAnimatorController = new RuntimeAnimatorController { name = "Civilian" };

        // Service level with its tasks
        Level service = Make.Add<Level>("ServiceLevel");
        // TotalNoTask is 5, matching the five task objects Task1 to Task5 made below.
        service.TotalNoTask = 5;
        service.TaskList = new GameObject[5];
        for (int i = 0; i < 5; i++) service.TaskList[i] = Make.Obj("Task" + (i + 1), service.gameObject, false);
        service.FinalDestinationPanel = Make.Obj("ServiceFinalPanel", service.gameObject, false);
        service.SmokeParticleObj = Make.Add<ParticleSystem>("PaintSmoke", service.gameObject);
        service.PaintDoorObj = Make.Add<TweenRotation>("PaintDoor", service.gameObject);
        // Both the paint door and lifter tweens are left disabled, so they only move once enabled.
        // The door turns 90 degrees about y, and the lifter rises to y = 2.
        service.PaintDoorObj.to = new Vector3(0f, 90f, 0f);
        service.PaintDoorObj.enabled = false;
        service.washingPanel = Make.Obj("WashingPanel", service.gameObject, false);
        service.tweenLifter = Make.Add<TweenPosition>("Lifter", service.gameObject);
        service.tweenLifter.to = new Vector3(0f, 2f, 0f);
        service.tweenLifter.enabled = false;
        // The local helper creates a named child of the service level and returns its transform.
        // Each car position below is made this way.
        Transform CarPos(string name) => Make.Obj(name, service.gameObject).transform;
        service.carPos_Paint = CarPos("CarPosPaint");
        service.carPos_wash = CarPos("CarPosWash");
        service.carPos_Lifter = CarPos("CarPosLifter");
        service.carPos_Oil = CarPos("CarPosOil");
        service.carPos_Engine = CarPos("CarPosEngine");
        service.carFinalPos_Deliver = CarPos("CarPosDeliver");
    }

    /// <summary>One trip (inactive) at p: pick-up, two passengers who walk to the car, drop-off.</summary>
    static GameObject Trip(string name, GameObject root, Vector3 p, float time, int reward)
    {
        // The trip is laid out relative to p. The pick-up is 20 ahead in z, the drop-off is at +50
        // x and +60 z, and the passengers' end point is 4 further along x. With p = (100, 0, 0),
        // the pick-up is at (100, 0, 20) and the drop-off at (150, 0, 60).
        GameObject level = Make.Obj(name, root, false).At(p.x, 0f, p.z);
        levelLimoSimulator trip = level.AddComponent<levelLimoSimulator>();
        trip.start = Make.Body("TargetTask", Make.Obj("Start", level), "TargetTask").At(p.x, 0f, p.z + 20f);
        // The FinalDestination body and the DropOff object are placed at the same point. The car
        // stop is a child of DropOff, also at that point.
        Make.Body("FinalDestination", level, "FinalDestination", false).At(p.x + 50f, 0f, p.z + 60f);
        trip.destination = Make.Obj("DropOff", level).At(p.x + 50f, 0f, p.z + 60f);
        trip.EndPointCarPosition = Make.Obj("CarStop", trip.destination).At(p.x + 50f, 0f, p.z + 60f).transform;
        trip.passengersEndDestination = Make.Obj("PassengersEnd", trip.destination).At(p.x + 54f, 0f, p.z + 60f).transform;
        trip.startPointCarPosition = Make.Obj("StartPointCar", level).At(p.x, 0f, p.z + 20f).transform;
        trip.passengers = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            // Passenger 0 is Male at x + 4 and passenger 1 is Female at x - 4, both 3 units past
            // the pick-up in z. Both carry the Hurdles tag.
            GameObject passenger = trip.passengers[i] = Make.Body(i == 0 ? "Male" : "Female", level, "Hurdles").At(p.x + (i == 0 ? 4f : -4f), 0f, p.z + 23f);
            passenger.AddComponent<Animator>().runtimeAnimatorController = new RuntimeAnimatorController { name = "Passenger" };
        }
        trip.TimeTocomplete = time;
        trip.reward = reward;
        return level;
    }
}
