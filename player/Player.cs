/*
 * Drives the game from typed text. Boot registers the scenes and loads the first one. Execute
 * splits each line into words and dispatches on the first word to a handler, then steps Host.Frame
 * once for 1/30 s. Handlers find objects by name, including inactive ones, and call component
 * methods by reflection with each word converted to its parameter type. They stand in for physics
 * by sending OnTrigger and OnCollision messages between the car (the active holder of
 * PlayerController) and a named body. All results and errors are printed to the console.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The engine's part of the game: frames of 1/30 s, and typed commands standing for the touches,
/// buttons and bodies the player would meet.
/// </summary>
public static class Player
{
    public const float FrameTime = 1f / 30f;
    /// <summary>
    /// Guards Boot, so a second call neither registers the scenes again nor reloads build index 0.
    /// </summary>
    static bool booted;

    /// <summary>Registers the scenes and loads Splash (build index 0), once a run.</summary>
    public static void Boot()
    {
        if (booted) return;
        booted = true;
        Scenes.Register();
        Application.LoadLevel(0);
        // The load takes effect at the end of the first frame, and the second frame lets the new
        // scene's Start run before any command is read.
        Host.Frame(FrameTime);
        Host.Frame(FrameTime);
    }

    /// <summary>Runs one command line; false once the game has quit, by quit or by its own Quit button.</summary>
    public static bool Execute(string line)
    {
        // A double-quoted run stays one word without its quotes, and anything else splits on
        // whitespace: call Shop.Buy "Gold Pack" 2 gives call, Shop.Buy, Gold Pack and 2.
        List<string> words = Regex.Matches(line, "\"([^\"]*)\"|(\\S+)").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value).ToList();
        if (words.Count == 0) return true;
        string arg = words.Count > 1 ? words[1] : "";
        // Taken before the command runs, because a destroyed Object compares equal to null: if a
        // scene change destroys this root during the frame, the check after the frame sees null
        // and runs one more frame.
        GameObject sceneRoot = SceneManager.GetActiveScene().GetRootGameObjects().FirstOrDefault();
        switch (words[0])
        {
            case "call": Call(arg, words.Skip(2).ToList()); break;
            case "click": Click(arg); break;
            case "show": Named(arg)?.SetActive(true); break;
            case "hide": Named(arg)?.SetActive(false); break;
            case "enter": Meet(arg, "OnTriggerEnter"); break;
            case "leave": Meet(arg, "OnTriggerExit"); break;
            case "hit": Hit(arg); break;
            case "drag": Host.SetTouches(new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(Number(arg), 0f) }); break;
            // These return before the frame step, so they add no frame beyond those Wait runs
            // itself.
            case "wait": Wait(Number(arg)); return true;
            case "look": Look(); return true;
            case "where": Where(arg); return true;
            case "quit": Application.Quit(); return false;
            default: Console.WriteLine("Unknown command: " + words[0]); return true;
        }
        Host.Frame(FrameTime);
        // A scene loaded at the end of that frame runs its Start before the next input arrives.
        if (sceneRoot == null) Host.Frame(FrameTime);
        return !Host.HasQuit;
    }

    public static void Wait(float seconds)
    {
        // The frame count is seconds divided by 1/30 s, rounded: wait 1 runs 30 frames, wait 0.1
        // runs 3, and wait 0.01 rounds 0.3 down to none.
        for (int i = 0; i < Math.Round(seconds / FrameTime); i++) Host.Frame(FrameTime);
    }

    /// <summary>
    /// Invariant culture, so "0.5" parses the same whatever the machine's locale.
    /// </summary>
    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    /// <summary>The object of that name: an active one first, else any in the scene.</summary>
    public static GameObject Named(string name)
    {
        GameObject[] all = Resources.FindObjectsOfTypeAll<GameObject>().Where(o => o.name == name).ToArray();
        // Inactive objects are searched as well. An object active in the hierarchy wins; otherwise
        // any object not under a root named Prefabs is taken, so templates in the inactive Prefabs
        // holder are passed over.
        GameObject found = all.FirstOrDefault(o => o.activeInHierarchy) ?? all.FirstOrDefault(o => o.transform.root.name != "Prefabs");
        if (found == null) Console.WriteLine("No object named " + name);
        return found;
    }

    static void Call(string target, List<string> args)
    {
        string[] parts = target.Split('.');
        Component component = Resources.FindObjectsOfTypeAll<Component>()
            .FirstOrDefault(c => c.GetType().Name == parts[0] && c.gameObject.activeInHierarchy);
        // The first active component whose class name matches answers, using the first public
        // method of that name that Fits the word count.
        MethodInfo method = component?.GetType().GetMethods().FirstOrDefault(m => m.Name == parts[1] && Fits(m, args.Count));
        if (method == null)
        {
            Console.WriteLine("Nothing active answers " + target);
            return;
        }
        ParameterInfo[] parameters = method.GetParameters();
        // Missing trailing arguments take their default, or null for a delegate parameter: for
        // M(int, Action), "call X.M 3" passes (3, null).
        object[] values = parameters.Select((p, i) => i < args.Count ? Convert(args[i], p.ParameterType) : p.HasDefaultValue ? p.DefaultValue : null).ToArray();
        try
        {
            object result = method.Invoke(component, values);
            // Non-void results are printed, and a live GameObject is printed by its name.
            if (method.ReturnType != typeof(void)) Console.WriteLine("-> " + (result is GameObject go && go ? go.name : result ?? "null"));
        }
        catch (TargetInvocationException e)
        {
            // An exception thrown inside the called method arrives wrapped; the inner one is
            // printed and play goes on.
            Console.WriteLine("Error: " + e.InnerException.GetType().Name + ": " + e.InnerException.Message + "\n" + e.InnerException.StackTrace);
        }
    }

    static bool Fits(MethodInfo method, int count)
    {
        ParameterInfo[] parameters = method.GetParameters();
        // For M(int a, int b = 1, Action c), counts 1, 2 and 3 fit. Count 0 fails because a has no
        // default, and count 4 fails because M has only three parameters.
        return parameters.Length >= count && parameters.Skip(count).All(p => p.HasDefaultValue || typeof(Delegate).IsAssignableFrom(p.ParameterType));
    }

    static object Convert(string text, Type type)
    {
        // GameObject and Transform arguments resolve through Named, so they may be inactive; any
        // other type passes the raw string.
        if (type == typeof(GameObject)) return Named(text);
        if (type == typeof(Transform)) return Named(text)?.transform;
        if (type == typeof(int)) return int.Parse(text, CultureInfo.InvariantCulture);
        if (type == typeof(float)) return Number(text);
        if (type == typeof(bool)) return bool.Parse(text);
        return text;
    }

    static void Click(string name)
    {
        // GameObject.Find sees only active objects, so a hidden button is reported as missing.
        Button button = GameObject.Find(name)?.GetComponent<Button>();
        if (button == null) Console.WriteLine("No active button named " + name);
        else if (!button.interactable) Console.WriteLine(name + " is not interactable");
        else button.onClick.Invoke();
    }

    static GameObject Car => UnityEngine.Object.FindObjectOfType<PlayerController>()?.gameObject;

    /// <summary>The car and the named trigger both hear of it, as physics would tell them.</summary>
    static void Meet(string name, string message)
    {
        GameObject other = GameObject.Find(name), car = Car;
        if (other == null || car == null)
        {
            Console.WriteLine("No active " + (car == null ? "car" : name));
            return;
        }
        car.SendMessage(message, other.GetComponent<Collider>());
        // Checked again because the car's handler may have destroyed the other object.
        if (other) other.SendMessage(message, car.GetComponent<Collider>());
    }

    static void Hit(string name)
    {
        GameObject other = GameObject.Find(name), car = Car;
        if (other == null || car == null) Console.WriteLine("No active " + (car == null ? "car" : name));
        else car.SendMessage("OnCollisionEnter", new Collision(other));
    }

    static void Look()
    {
        foreach (Component c in Resources.FindObjectsOfTypeAll<Component>().Where(c => c.gameObject.activeInHierarchy))
        {
            // Newlines are shown as " | " to keep one line per item.
            if (c is Text text && text.enabled) Console.WriteLine("text " + text.name + ": " + text.text.Replace("\n", " | "));
            else if (c is Button button) Console.WriteLine("button " + button.name + (button.interactable ? "" : " (not interactable)"));
            else if (c is Image image && image.enabled) Console.WriteLine("image " + image.name + ": " + (image.sprite ? image.sprite.name : "none"));
        }
        foreach (GameObject go in Resources.FindObjectsOfTypeAll<GameObject>().Where(o => o.activeInHierarchy && o.tag != "Untagged" && o != Car))
            Console.WriteLine("tagged " + go.name + ": " + go.tag);
    }

    static void Where(string name)
    {
        GameObject go = Named(name);
        if (go != null) Console.WriteLine(name + " at " + go.transform.position + " facing " + go.transform.rotation.eulerAngles);
    }
}
