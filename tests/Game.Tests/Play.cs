using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The game keeps static intance fields, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the game as the start program does: the host's builders, then frames, clicks and keys.
/// </summary>
static class Play
{
    static StringWriter output;

    /// <summary>A fresh engine with scene 0 built and its first frame run; standard output is kept.</summary>
    public static void menu()
    {
        Engine.reset();
        Engine.strict = true;
        output = new StringWriter();
        Console.SetOut(output);
        Console.SetError(TextWriter.Null);
        Scenes.register();
        SceneManager.LoadScene(0);
        Engine.frame();
    }

    /// <summary>The play scene for this mode and stage, as the chooser leaves it.</summary>
    public static void level(gameType type, sceneType stage)
    {
        menu();
        gameManager.intance.GameType = type;
        gameManager.intance.NowSceneType = stage;
        SceneManager.LoadScene(3);
        Engine.frame();
    }

    public static void wait(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / Engine.step); i++) Engine.frame();
    }

    /// <summary>Runs frames until the condition holds, at most the given seconds.</summary>
    public static bool until(Func<bool> condition, float seconds)
    {
        for (int i = 0; i < seconds / Engine.step && !condition(); i++) Engine.frame();
        return condition();
    }

    public static GameObject find(string path) => Engine.find(path);

    public static void click(string path)
    {
        Assert.True(Engine.click(find(path)), path);
        Engine.frame();
    }

    public static void press(string path)
    {
        Assert.True(Engine.pointerDown(find(path)), path);
        Engine.frame();
    }

    public static void release(string path)
    {
        Assert.True(Engine.pointerUp(find(path)), path);
        Engine.frame();
    }

    public static void key(KeyCode key, bool down)
    {
        if (down) Engine.press(key);
        else Engine.release(key);
        Engine.frame();
    }

    /// <summary>The lines printed so far, and forgets them.</summary>
    public static string[] lines()
    {
        string[] printed = output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries).Select(l => l.TrimEnd()).ToArray();
        output.GetStringBuilder().Clear();
        return printed;
    }

    public static playerStatesControl player => playerStatesControl.intance;

    public static playerState state => player.playerFSM.nowState.stateType;

    /// <summary>Keeps the player safe from enemies and shots, as a hide zone does.</summary>
    public static void immune() => player.GetComponent<PlayerTriggerEnvent>().playerAlive = true;

    /// <summary>Puts the player at a point, at rest.</summary>
    public static void place(float x, float y)
    {
        player.transform.position = new Vector3(x, y, 0);
        player.getPlayerRig().velocity = Vector2.zero;
    }

    /// <summary>The copy of a section under envCreateControl, by its prefab name.</summary>
    public static GameObject section(string name) => find("envCreateControl/" + name + "(Clone)");

    /// <summary>The active pooled objects with this tag.</summary>
    public static GameObject[] pooled(string tag) =>
        find("ObjectPool").GetComponentsInChildren<Transform>().Select(t => t.gameObject).Where(g => g.tag == tag).ToArray();
}
