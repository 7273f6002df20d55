/*
 * Builds the game's prefabs and scenes, loads build index 0, then reads commands from standard
 * input line by line and turns them into pointer events on objects found by path, key presses or
 * frame runs, until input ends, the quit command comes or the game sets Engine.quit. Key and
 * pointer commands that succeed run one frame, and wait runs frames for its time and then prints a
 * status line.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// 启动程序：代替Unity建好0号场景，然后逐行读取命令驱动游戏
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.register();
        UnityEngine.SceneManagement.SceneManager.LoadScene(0);
        Engine.frame();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            // A count of 2 keeps everything after the command as one argument, so object paths
            // stay whole; the argument is trimmed again because spaces after the command can stay
            // at its start.
            string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            string arg = words.Length > 1 ? words[1].Trim() : "";
            switch (words[0])
            {
                case "quit":
                    return;
                case "click":
                case "press":
                case "release":
                    pointer(words[0], arg);
                    break;
                case "keydown":
                case "keyup":
                    if (!Enum.TryParse(arg, true, out KeyCode key))
                    {
                        Console.WriteLine("no key " + arg);
                        break;
                    }
                    if (words[0] == "keydown") Engine.press(key);
                    else Engine.release(key);
                    Engine.frame();
                    break;
                case "wait":
                    if (!float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
                    {
                        Console.WriteLine("wait takes seconds");
                        break;
                    }
                    // The frame count is seconds over Engine.step, rounded: wait 1 runs 50 frames,
                    // wait 0.5 runs 25.
                    for (int i = 0; i < Math.Round(seconds / Engine.step); i++)
                    {
                        Engine.frame();
                        if (Engine.quit) return;
                    }
                    status();
                    break;
                default:
                    Console.WriteLine("commands: click PATH, press PATH, release PATH, keydown KEY, keyup KEY, wait SECONDS, quit");
                    break;
            }
        }
    }

    //点击、按下或抬起一个物体，然后运行一帧
    static void pointer(string command, string path)
    {
        GameObject go = Engine.find(path);
        if (go == null)
        {
            Console.WriteLine("no object " + path);
            return;
        }
        bool done = command == "click" ? Engine.click(go) : command == "press" ? Engine.pointerDown(go) : Engine.pointerUp(go);
        // false means the object is inactive, destroyed or outside the scene, and no frame runs
        // then.
        if (!done)
        {
            Console.WriteLine("hidden " + path);
            return;
        }
        Engine.frame();
    }

    static void status()
    {
        string text = string.Format(CultureInfo.InvariantCulture, "t={0:F2} scene={1}", Time.time, Engine.sceneIndex);
        playerStatesControl player = playerStatesControl.intance;
        // Player details are added only while the singleton exists and is active.
        if (player != null && player.gameObject.activeInHierarchy)
        {
            Vector3 p = player.transform.position;
            text += string.Format(CultureInfo.InvariantCulture, " player=({0:F2}, {1:F2}) state={2} grounded={3} scarf={4:F2}",
                p.x, p.y, player.playerFSM.nowState.stateType, player.isDown, player.trailLength);
        }
        Console.WriteLine(text);
    }
}
