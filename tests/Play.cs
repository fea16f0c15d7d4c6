using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the game through the example's host, from a fresh save, as a player types.</summary>
public abstract class Play
{
    protected Play()
    {
        PlayerPrefs.DeleteAll();
        Menu.countSBig = 1;
        JInApp.paid = false;
    }

    /// <summary>Starts the scene, runs the lines, then `show`; returns all that was printed.</summary>
    protected static string Run(string scene, params string[] lines)
    {
        var output = new StringWriter();
        Console.SetOut(output);
        Host.Start(scene);
        foreach (string line in lines)
            Host.Execute(line);
        Host.Execute("show");
        return output.ToString();
    }
}
