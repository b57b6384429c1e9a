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

    protected static PlayerController Player => GameObject.FindWithTag("Player").GetComponent<PlayerController>();

    /// <summary>Play from the main menu, then Level1 to the win: first scroll, up to the platform, second scroll, down, door.</summary>
    protected static string WinLevel1() =>
        Play("submit", "20", "right 110", "space up right", "right 60", "space down right", "right 60");
}
