using System;

/// <summary>The start: registers the scenes, loads Splash, then plays typed commands until quit.</summary>
static class Program
{
    static void Main()
    {
        Player.Boot();
        string line;
        while ((line = Console.ReadLine()) != null)
            if (!Player.Execute(line)) break;
    }
}
