using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the game through the example's host from a fresh save, as a player types.</summary>
public abstract class Play
{
    static StringWriter output = new StringWriter();

    protected Play()
    {
        PlayerPrefs.DeleteAll();
        Menu.countSBig = 1;
        JInApp.paid = false;
    }

    /// <summary>Starts the game on the scene, then as Do.</summary>
    protected static string Run(string scene, params string[] lines)
    {
        Console.SetOut(output = new StringWriter());
        Host.Start(scene);
        return Do(lines);
    }

    /// <summary>Runs the lines, then `show`; returns all that was printed since the last call.</summary>
    protected static string Do(params string[] lines)
    {
        foreach (string line in lines)
            Host.Execute(line);
        Host.Execute("show");
        string printed = output.ToString();
        Console.SetOut(output = new StringWriter());
        return printed;
    }
}
