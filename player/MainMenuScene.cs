/*
 * Builds the main menu scene in code: mode buttons, options, quit, level selection, the garage
 * with its 3D showroom, the purchase and loading popups, and the free cash panel. Each helper
 * creates its panel on the shared canvas and returns what Build stores on the UIController. The
 * level selection panel has to exist before the mode buttons get their second listener, so Build
 * creates it first and wires it afterwards. The purchase popup and the main menu both use
 * Scenes.Store, with different arguments.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>The MainMenu scene: menu, options, levels, garage, loading, store, free cash and showroom.</summary>
static class MainMenuScene
{
    public static void Build()
    {
        GameObject prefabs = Make.Prefabs();
        GameObject canvas = Make.Obj("MainMenuCanvas");
        UIController ui = canvas.AddComponent<UIController>();
        ui.mainMenu_Ui = Make.Obj("MainMenuUI", canvas);
        ui.totalCash = Make.Label("TotalCash", ui.mainMenu_Ui);
        ui.totalScore = Make.Label("TotalScore", ui.mainMenu_Ui);
        ui.modeSelectionUI = Make.Obj("ModeSelection", canvas);
        // Three mode buttons each send 1, 2 or 3 to PressedMissionMode. Each tween slides its
        // button from x = -600 to 0, and the buttons are stacked 100 apart in y. The Select index
        // is a lambda parameter, so each closure keeps its own i.
        ui.missionModeAnim = new[] { "EasyMode", "MediumMode", "HardMode" }.Select((mode, i) =>
        {
            Button button = Make.Btn(mode, ui.modeSelectionUI, mode);
            button.onClick.AddListener(() => ui.PressedMissionMode(i + 1));
            TweenPosition tween = button.gameObject.AddComponent<TweenPosition>();
            tween.from = new Vector3(-600f, 100f * i, 0f);
            tween.to = new Vector3(0f, 100f * i, 0f);
            tween.enabled = false;
            return tween;
        }).ToArray();
        // The main menu store is parented to the prefabs holder, while the in-game store is
        // parented to a canvas.
        ui.storeUI = Scenes.Store(prefabs, true).gameObject;
        ui.lnk_Moregames = "https://studio.example/more-games";
        Scenes.Dialogs(canvas);

        Options(canvas);
        Make.Add<QuitUIController>("Quit", canvas, false).clickClip = Make.Clip("ButtonClick");
        LevelSelection levels = Levels(canvas);
        // This adds a second listener to each mode button, so a mode click also runs the unlock
        // check on the level selection built just above.
        foreach (TweenPosition mode in ui.missionModeAnim) mode.GetComponent<Button>().onClick.AddListener(levels.CheckToUpdateLevelsUnlock);
        ui.VehicalSelection = Garage(canvas);
        ui.freeCash = FreeCash(canvas);
    }

    static void Options(GameObject canvas)
    {
        OptionsUIController options = Make.Add<OptionsUIController>("Settings", canvas, false);
        options.btnOn_Img = Make.Sprite("ButtonOn");
        options.btnOff_Img = Make.Sprite("ButtonOff");
        // The music, sound, tilt and buttons controls are stored as Images, and each Button is
        // fetched from the same object to wire its click.
        options.music_Img = Make.Btn("MusicButton", options.gameObject).GetComponent<Image>();
        options.music_Img.GetComponent<Button>().onClick.AddListener(options.MusicClicked);
        options.sound_Img = Make.Btn("SoundButton", options.gameObject).GetComponent<Image>();
        options.sound_Img.GetComponent<Button>().onClick.AddListener(options.SoundClicked);
        options.checkboxOn = Make.Sprite("CheckboxOn");
        options.checkboxOff = Make.Sprite("CheckboxOff");
        options.tilt_Img = Make.Btn("TiltCheckbox", options.gameObject).GetComponent<Image>();
        options.tilt_Img.GetComponent<Button>().onClick.AddListener(() => options.CheckBoxClicked("tilt"));
        options.button_Img = Make.Btn("ButtonsCheckbox", options.gameObject).GetComponent<Image>();
        options.button_Img.GetComponent<Button>().onClick.AddListener(() => options.CheckBoxClicked("buttons"));
    }

    static LevelSelection Levels(GameObject canvas)
    {
        LevelSelection levels = Make.Add<LevelSelection>("LevelSelection", canvas, false);
        levels.LevelUIPanel = Make.Obj("LevelPanel", levels.gameObject);
        // Four level sprites, the last named LevelLocked.
        levels.LevelImgList = new[] { Make.Sprite("LevelSprite0"), Make.Sprite("LevelSprite1"), Make.Sprite("LevelSprite2"), Make.Sprite("LevelLocked") };
        levels.levelList = new GameObject[10];
        levels.levelwiseStars = new LevelSelection.Stars[10];
        for (int i = 0; i < 10; i++)
        {
            // number is copied inside the loop so each button's lambda captures its own level, 1
            // to 10. Capturing the shared loop variable i would give every closure the value it
            // holds when the loop ends.
            int number = i + 1;
            GameObject level = Make.Btn("Level" + number, levels.LevelUIPanel).gameObject;
            level.GetComponent<Button>().onClick.AddListener(() => levels.LevelsClick(number));
            Make.Label("Number", level, (i + 1).ToString());
            levels.levelList[i] = level;
            levels.levelwiseStars[i] = new LevelSelection.Stars
            {
                name = "Level" + (i + 1),
                totalStar = Enumerable.Range(1, 3).Select(s => Make.Img("Star" + s, level, null, false).gameObject).ToArray(),
            };
        }
        levels.DiscriptionPanel = Make.Obj("DiscriptionPanel", levels.gameObject, false);
        levels.levelNumber = Make.Label("LevelNumber", levels.DiscriptionPanel);
        // Five objective labels, Objective1 to Objective5, are created on the description panel
        // with the false flag.
        levels.totalObjectivesList = Enumerable.Range(1, 5).Select(i => Make.Label("Objective" + i, levels.DiscriptionPanel, "Objective " + i, false).gameObject).ToArray();
        levels.playBtn = Make.Btn("PlayButton", levels.gameObject, "Play", false).gameObject;
        return levels;
    }

    static GameObject Garage(GameObject canvas)
    {
        VehicleSelection garage = Make.Add<VehicleSelection>("VehicleSelection", canvas, false);
        GameObject panel = garage.gameObject;
        garage.vehicleSelection_UI = panel;
        garage.carsPanel = Make.Obj("CarsPanel", panel);
        garage.vehicleList = new GameObject[5];
        garage.vehicleBodyList = new GameObject[5];
        garage.vehicle_LowerLockList = new GameObject[5];
        garage.StatsList = new GameObject[5];
        garage.ColorBtnList = new GameObject[5];
        garage.ColorList = new GameObject[5];
        garage.vehicleColorList = new[] { Color.white, Color.red, Color.blue, Color.green, Color.black };
        GameObject showroom = Make.Obj("Showroom").At(0f, 0f, 0f);
        showroom.AddComponent<CharacterRotation>().target = showroom.transform;
        for (int i = 0; i < 5; i++)
        {
            // Only the first showroom car gets true for the flag; the other four get false.
            garage.vehicleList[i] = Make.Obj("ShowroomCar" + (i + 1), showroom, i == 0);
            garage.vehicleBodyList[i] = Make.Obj("Body", garage.vehicleList[i]);
            garage.vehicleBodyList[i].AddComponent<MeshRenderer>().sharedMaterial = Make.Mat("CarPaint");
            GameObject thumb = Make.Btn("CarThumb" + (i + 1), garage.carsPanel).gameObject;
            garage.vehicle_LowerLockList[i] = Make.Img("LowerLock" + (i + 1), thumb).gameObject;
            // The stats text is derived from i. i = 0 gives Speed 120 and Handling 3, i = 3 gives
            // 180 and 4 (3 / 2 is 1 in integer division), and i = 4 gives 200 and 5.
            garage.StatsList[i] = Make.Label("Stats" + (i + 1), panel, "Speed " + (120 + 20 * i) + " | Handling " + (3 + i / 2), false).gameObject;
            // index is copied for the same reason as number in Levels: it gives the three lambdas
            // below their own car index.
            int index = i;
            thumb.GetComponent<Button>().onClick.AddListener(() => garage.DirectVehicleShow(index));
            garage.ColorList[i] = Make.Btn("Color" + (i + 1), panel).gameObject;
            garage.ColorList[i].GetComponent<Button>().onClick.AddListener(() => garage.ColorClicked(index));
            garage.ColorBtnList[i] = Make.Btn("ColorLock" + (i + 1), panel).gameObject;
            garage.ColorBtnList[i].GetComponent<Button>().onClick.AddListener(() => garage.ColorBuyBtnClicked(index));
        }
        garage.vehicle_CenterLock = Make.Img("CenterLock", panel).gameObject;
        garage.buyBtn = Make.Btn("BuyButton", panel, "Buy").gameObject;
        garage.buyBtn.GetComponent<Button>().onClick.AddListener(garage.vehicleBuyBtnClicked);
        garage.vehicleBuy_txt = Make.Label("VehiclePrice", garage.buyBtn);
        garage.continueBtn = Make.Btn("ContinueButton", panel, "Continue").gameObject;
        garage.continueBtn.GetComponent<Button>().onClick.AddListener(garage.ContinueBtnClicked);
        garage.MsgPopUp = Make.Obj("MsgPopUp", panel, false);
        garage.EnergyMsg = Make.Label("EnergyMsg", garage.MsgPopUp);
        garage.mainCam = Make.Obj("MenuCamera").At(0f, 2f, -6f);
        garage.mainCam.AddComponent<Camera>();
        // The menu camera starts at (0, 2, -6), and CamRotation orbits the showroom at radius 6.
        CamRotation orbit = garage.mainCam.AddComponent<CamRotation>();
        orbit.center = showroom.transform;
        orbit.radius = 6f;

        PurchasingPopUp purchase = Make.Add<PurchasingPopUp>("PurchasingPopUp", canvas, false);
        purchase.title = Make.Label("PurchaseTitle", purchase.gameObject);
        purchase.msg = Make.Label("PurchaseMessage", purchase.gameObject);
        // Each purchase button is made by Wired, so its label text is the same as its name.
        purchase.noBtn = Wired("No", purchase.gameObject, purchase.NoBtnClicked);
        purchase.yesBtn = Wired("Yes", purchase.gameObject, purchase.YesBtnClicked);
        purchase.backBtn = Wired("Back", purchase.gameObject, purchase.BackBtnClicked);
        purchase.storeBtn = Wired("StoreButton", purchase.gameObject, purchase.StoreBtnClicked);
        // The purchase popup builds its own store instance, separate from the main menu's, with a
        // third argument.
        purchase.storePop = Scenes.Store(canvas, false, true).gameObject;
        garage.purchasingPopUp = purchase.gameObject;

        Loading loading = Make.Add<Loading>("Loading", canvas, false);
        loading.ProgressBarPanel = Make.Obj("ProgressBarPanel", loading.gameObject);
        loading.ProgressBarSlider = Make.Img("ProgressBar", loading.ProgressBarPanel);
        // The progress bar starts empty, and the continue button starts hidden.
        loading.ProgressBarSlider.fillAmount = 0f;
        loading.continueBtn = Wired("LoadingContinue", loading.gameObject, loading.ContinueBtnClicked);
        loading.continueBtn.SetActive(false);
        loading.freemode = Make.Label("FreeModeInfo", loading.gameObject, "Free Mode").gameObject;
        loading.careerMode = Make.Label("CareerModeInfo", loading.gameObject, "Career").gameObject;
        loading.levelNo = Make.Label("LevelNo", loading.gameObject);
        garage.loadingPanel = loading.gameObject;
        return panel;
    }

    /// <summary>
    /// Creates a button labelled with its own name, attaches the one listener and returns the
    /// GameObject, not the Button.
    /// </summary>
    static GameObject Wired(string name, GameObject parent, UnityEngine.Events.UnityAction onClick)
    {
        Button button = Make.Btn(name, parent, name);
        button.onClick.AddListener(onClick);
        return button.gameObject;
    }

    static GameObject FreeCash(GameObject canvas)
    {
        FreeCashPanel freeCash = Make.Add<FreeCashPanel>("FreeCash", canvas, false);
        freeCash.gameObject.AddComponent<Animator>();
        freeCash.TapJoyPanel = Make.Obj("TapJoy", freeCash.gameObject, false);
        // Five named panels become FreeCashPanel.PanelSystem entries in this order, each with a
        // title label named after the panel. The free cash time label then goes on Panels[0], the
        // MainPanel.
        string[] names = { "MainPanel", "TimerRewardPanel_No_Timer", "TimerRewardPanel_timer_running", "VideoCashPanel", "TapjoyPanel" };
        freeCash.Panels = names.Select(name =>
        {
            GameObject panel = Make.Obj(name, freeCash.gameObject, false);
            return new FreeCashPanel.PanelSystem { panel = panel, TitleMsg = Make.Label(name + "Title", panel) };
        }).ToArray();
        freeCash.FreeCashTimeTxt = Make.Label("FreeCashTime", freeCash.Panels[0].panel);
        return freeCash.gameObject;
    }
}
