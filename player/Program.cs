using System;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// dotnet run --project player [-- --prefs FILE]: loads the saved PlayerPrefs (default
    /// playerprefs.txt), plays commands from standard input until quit or its end, then saves them.
    /// </summary>
    public static void Main(string[] args)
    {
        PlayerPrefs.Load(args.Length == 2 && args[0] == "--prefs" ? args[1] : "playerprefs.txt");
        Commands.Start();
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            Commands.Run(line);
        PlayerPrefs.Save();
    }
}
