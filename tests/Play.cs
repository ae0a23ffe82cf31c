using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the example afresh at "Start" and plays typed key lines through it.
/// </summary>
public abstract class Play
{
    protected readonly StringWriter Log = new StringWriter();

    /// <summary>
    /// From the spawn, onto the next floor at x -5.5, where the bird passes over at 3.75 s.
    /// </summary>
    protected static readonly string[] ToNextFloor = { "Space", "", "W", " 11", "D 160" };

    protected Play()
    {
        Console.SetOut(Log);
        Program.Register();
        Engine.Start("Start");
    }

    protected static string Step(params string[] lines)
    {
        string status = null;
        foreach (string line in lines)
        {
            status = Program.Step(line);
        }
        return status;
    }

    protected static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

    protected static Vector3 PlayerAt => Find<PlayerMovement>().transform.position;

    protected static GameObject Named(string name) => Engine.Objects.First(o => o.name == name);
}
