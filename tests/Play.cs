using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The stand-in engine is one global state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game from scene 0 on cleared PlayerPrefs, as a new user, and plays the player's
/// commands; what the game prints is kept.
/// </summary>
public abstract class Play
{
    private readonly StringWriter output = new StringWriter();

    protected Play()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        Console.SetOut(output);
        Commands.Start();
    }

    protected string Output
    {
        get { return output.ToString(); }
    }

    protected static void Run(params string[] lines)
    {
        foreach (string line in lines)
            Commands.Run(line);
    }

    /// <summary>Garage, first car, LEVEL 1: the game scene.</summary>
    protected static void ToGame()
    {
        Run("press UIManager PlayNow", "press UISelectCar btnPlay", "press UISelectLevel btnPlay");
    }

    /// <summary>The Start button, and the tutorial dialog closed.</summary>
    protected static void StartMission()
    {
        Run("press GameManager StartGame", "press UIManager M_Start_Count_Time", "press UIManager btnCloseTutorial");
    }

    /// <summary>Stopped at the victim, then at the finish, and the 2 s to the dialog.</summary>
    protected static void Rescue()
    {
        Run("trigger CheckVictim 1.2", "trigger finish 1.2", "wait 2.1");
    }

    /// <summary>An object by name, active or not.</summary>
    protected static GameObject Obj(string name)
    {
        return Engine.Objects.Find(g => g.name == name);
    }

    protected static bool Active(string name)
    {
        return Obj(name).activeInHierarchy;
    }

    protected static string Text(string name)
    {
        return Obj(name).GetComponent<Text>().text;
    }

    protected static Image Image(string name)
    {
        return Obj(name).GetComponent<Image>();
    }

    protected void NoException()
    {
        Assert.DoesNotContain("Exception", Output);
    }
}
