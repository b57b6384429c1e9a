using UnityEngine;
using Xunit;

// The engine state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the example's own scenes anew for each test and keeps the sounds they print.</summary>
public abstract class Session
{
    protected readonly StringWriter sounds = new();

    protected Session()
    {
        Console.SetOut(sounds);
        New();
    }

    protected static void New()
    {
        Engine.Reset();
        Scenes.Start();
    }

    /// <summary>Plays the lines as typed; returns what the last one shows.</summary>
    protected static string Play(params string[] lines) => lines.Select(Scenes.Play).ToList().Last();

    protected static string Scene => Engine.scenes[Engine.active].name;

    protected static GameObject Find(string name) => Engine.objects.First(o => o.name == name);
}
