/*
 * Builds the game's scenes in code. Register binds each scene name to a builder method. Splash
 * creates the root SoundController with its named placeholder clips, and the tap-to-continue
 * screen wired to SplashUI. Dialogs and Store are public builders that place their parts under a
 * parent passed in.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>The game's three scenes in build order, and the parts more than one of them holds.</summary>
static class Scenes
{
    public static void Register()
    {
        // The order here is the build order, and Player.Boot's LoadLevel(0) relies on Splash being
        // first.
        Host.RegisterScene("Splash", Splash);
        Host.RegisterScene("MainMenu", MainMenuScene.Build);
        Host.RegisterScene("GamePlaynew", GamePlayScene.Build);
    }

    static void Splash()
    {
        SoundController sound = Make.Add<SoundController>("SoundController");
        sound.gameObject.AddComponent<AudioSource>();
        sound.menu_music_clip = Make.Clip("MenuMusic");
        sound.ingame_music_clip = Make.Clip("InGameMusic");
        sound.btn_sound_clip = Make.Clip("ButtonClick");
        sound.level_complete = Make.Clip("LevelCompleteMusic");
        sound.game_over = Make.Clip("GameOverMusic");
        sound.greenRing = Make.Clip("GreenRingSound");
        sound.carCrash = Make.Clip("CarCrashSound");
        sound.starsCollect = Make.Clip("StarSound");
        sound.GreetingSoundsList = new[] { Make.Clip("Greeting1"), Make.Clip("Greeting2"), Make.Clip("Greeting3"), Make.Clip("Greeting4"), Make.Clip("Greeting5") };
        sound.CrashSoundsList = new[] { Make.Clip("Crash1"), Make.Clip("Crash2") };
        sound.TrafficSoundsList = new[] { Make.Clip("Horn1"), Make.Clip("Horn2") };

        GameObject canvas = Make.Obj("SplashCanvas");
        SplashUI splash = canvas.AddComponent<SplashUI>();
        splash.hideObj = new[] { Make.Img("Logo", canvas).gameObject };
        splash.Loading_txt = Make.Label("LoadingText", canvas, "Tap To Continue");
        splash.Loading_txt.gameObject.AddComponent<Animator>();
        Make.Btn("TapToContinue", canvas).onClick.AddListener(splash.SceneChange);
    }

    /// <summary>The shared yes/no dialog (MainMenuPopUp) and the rate-us prompt that uses it.</summary>
    public static void Dialogs(GameObject canvas)
    {
        MainMenuPopUp popUp = Make.Add<MainMenuPopUp>("MainMenuPopUp", canvas);
        // The dialog starts hidden. Its private fields are filled by reflection, so each name must
        // match a field of MainMenuPopUp; otherwise GetField gives null and Make.Set throws.
        GameObject dialog = Make.Obj("Dialog", popUp.gameObject, false);
        Make.Set(popUp, "Dialog", dialog);
        Make.Set(popUp, "headingText", Make.Label("Heading", dialog));
        Make.Set(popUp, "instructionText", Make.Label("Instruction", dialog));
        Make.Set(popUp, "positiveButton", Make.Btn("PositiveButton", dialog, "Yes"));
        Make.Set(popUp, "negativeButton", Make.Btn("NegativeButton", dialog, "No"));
        Make.Add<RateUS_Popup>("RateUS", canvas);
    }

    /// <summary>The store panel with its three currency packs, sliding in from the side; hideOnly backs out by hiding alone.</summary>
    public static Store Store(GameObject parent, bool active, bool hideOnly = false)
    {
        Store store = Make.Add<Store>("Store", parent, active);
        store.tweenPos = store.gameObject.AddComponent<TweenPosition>();
        // Slides from x = 800 to its to value, which is left at the origin, over 0.5 s. It starts
        // disabled, so nothing moves until it is played.
        store.tweenPos.from = new Vector3(800f, 0f, 0f);
        store.tweenPos.duration = 0.5f;
        store.tweenPos.enabled = false;
        store.goldPrices = new Text[3];
        for (int i = 0; i < 3; i++)
        {
            // Each label reads "$" plus PriceVales[i], so that array needs at least three entries.
            store.goldPrices[i] = Make.Label("GoldPrice" + (i + 1), store.gameObject, "$" + store.PriceVales[i]);
        }
        // The back handler is chosen once here, when the store is built.
        Make.Btn("StoreBack", store.gameObject, "Back").onClick.AddListener(hideOnly ? store.Back_BtnClicked : store.BackBtnClicked);
        return store;
    }
}
