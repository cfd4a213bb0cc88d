// What every test starts from: a fresh engine, a save folder of its own, and the printed lines caught.
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play : IDisposable
{
    /// <summary>
    /// A new temporary folder per test, so save files never carry over; Dispose deletes it.
    /// </summary>
    protected readonly string folder = Directory.CreateTempSubdirectory().FullName;
    readonly StringWriter printed = new StringWriter();

    protected Play()
    {
        Engine.Clear();
        Application.persistentDataPath = folder;
        // Tests start in editor mode; JobTests turns it off for touch input.
        Application.isEditor = true;
        Console.SetOut(printed);
    }

    protected string SaveFile => Path.Combine(folder, "endless.dat");

    // What was printed since the last call.
    protected string Printed()
    {
        string text = printed.ToString();
        printed.GetStringBuilder().Clear();
        return text;
    }

    public void Dispose() => Directory.Delete(folder, true);
}
