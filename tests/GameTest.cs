using System;
using System.IO;
using Example;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the example does, with its own saved-data folder, and drives it with the
// example's commands; what the game and the stand-ins print is kept.
public abstract class GameTest : IDisposable
{
    readonly StringWriter m_Output = new StringWriter();
    readonly TextWriter m_Console = Console.Out;
    protected readonly string data = Path.Combine(Path.GetTempPath(), "basketball-test-" + Guid.NewGuid());

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("GAME_DATA", data);
        Environment.SetEnvironmentVariable("PROMOTION_URL", "");
        Console.SetOut(m_Output);
        Scene.Load();
    }

    protected GameManager Game => GameManager.Instance;
    protected GUIManager Gui => GUIManager.Instance;

    // Runs the commands and gives what they printed.
    protected string Run(params string[] lines)
    {
        int start = m_Output.GetStringBuilder().Length;
        foreach (string line in lines)
            Commands.Run(line);
        return m_Output.ToString().Substring(start);
    }

    protected string State() => Commands.State();

    // All that was printed since the game started.
    protected string Output => m_Output.ToString();

    // A new run on the same saved data.
    protected string Restart()
    {
        int start = m_Output.GetStringBuilder().Length;
        Scene.Load();
        return m_Output.ToString().Substring(start);
    }

    public void Dispose()
    {
        Host.Reset();
        Console.SetOut(m_Console);
        if (Directory.Exists(data))
            Directory.Delete(data, true);
        Assert.DoesNotContain("Exception", m_Output.ToString());
    }
}
