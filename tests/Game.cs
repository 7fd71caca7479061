using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts a test in one of the player's scenes and plays typed commands there.</summary>
static class Game
{
    /// <summary>Clears the saved prefs and the statics the game relies on, runs setup, then loads the scene.</summary>
    public static void StartAt(string scene, Action setup = null)
    {
        Player.Boot();
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1f;
        UIController.SelectedMissionMode = 1;
        UIController.SelectedLevel = 1;
        UIController.LevelStar = 1;
        Constants.gameMode = Constants.GameMode.Career;
        IntegrationManager.Instance = new IntegrationManager();
        setup?.Invoke();
        SceneManager.LoadScene(scene);
        Player.Wait(2 * Player.FrameTime);
    }

    /// <summary>Plays the commands and gives back what they printed.</summary>
    public static string Run(params string[] commands)
    {
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            foreach (string command in commands) Player.Execute(command);
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    public static string Text(string name) => Player.Named(name).GetComponent<Text>().text;
    public static bool Shown(string name) => GameObject.Find(name) != null;
    public static int Cash => Constants.GetTotalCash();
}
