// The player: the host's part that Unity's player plays. It starts the engine stand-in on the game's
// Resources, loads the first scene and runs the frames in real time, and turns the lines it reads into
// clicks and text input:
//   click PATH | type PATH TEXT | toggle PATH | wait SECONDS | show [PATH] | quit
// PATH is the '/'-joined names of GameObjects from a root, as show prints them. At the end of input it quits.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

static class Player
{
    static int Main()
    {
        Console.OutputEncoding = new UTF8Encoding(false);
        Engine.Init();
        Engine.LoadFirstScene();
        var lines = new BlockingCollection<string>();
        new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null) lines.Add(line);
            lines.CompleteAdding();
        }) { IsBackground = true }.Start();

        Stopwatch clock = Stopwatch.StartNew();
        double last = 0, waitUntil = 0;
        while (!Application.quitRequested)
        {
            double now = clock.Elapsed.TotalSeconds;
            Engine.RunFrame((float)Math.Min(now - last, 0.1));
            last = now;
            Thread.Sleep(16);
            if (now < waitUntil) continue;
            string command;
            if (lines.TryTake(out command)) waitUntil = now + Run(command.Trim());
            else if (lines.IsCompleted) break;
        }
        Engine.Quit();
        return 0;
    }

    /// <summary>Runs one command; returns how many seconds to wait before the next.</summary>
    static double Run(string command)
    {
        string[] words = command.Split(new[] { ' ' }, 2);
        string rest = words.Length > 1 ? words[1].Trim() : "";
        switch (words[0])
        {
            case "": return 0;
            case "wait":
                return double.Parse(rest, System.Globalization.CultureInfo.InvariantCulture);
            case "click":
            case "toggle":
                GameObject target = Active(rest);
                if (target != null && !ExecuteEvents.Click(target)) Console.WriteLine("nothing to click at " + rest);
                return 0;
            case "type":
                int space = rest.IndexOf(' ');
                GameObject field = Active(space < 0 ? rest : rest.Substring(0, space));
                InputField input = field == null ? null : field.GetComponents<InputField>().FirstOrDefault();
                if (input != null && input.interactable) input.Type(space < 0 ? "" : rest.Substring(space + 1));
                else if (field != null) Console.WriteLine("no input field at " + rest);
                return 0;
            case "show":
                if (rest == "") foreach (GameObject root in Engine.Roots().Where(r => r.activeInHierarchy)) Show(root.transform, 0);
                else if (Active(rest) != null) Show(Active(rest).transform, 0);
                Console.Out.Flush();
                return 0;
            case "quit":
                Application.Quit();
                return 0;
            default:
                Console.WriteLine("unknown command: " + command);
                return 0;
        }
    }

    static GameObject Active(string path)
    {
        GameObject go = Engine.FindPath(path);
        if (go == null || !go.activeInHierarchy)
        {
            Console.WriteLine("no active object at " + path);
            return null;
        }
        return go;
    }

    /// <summary>Prints the active hierarchy: each Text's and InputField's text, buttons and toggles marked, and how full a
    /// partly filled Image (a health bar, say) is.</summary>
    static void Show(Transform t, int depth)
    {
        StringBuilder line = new StringBuilder(new string(' ', depth * 2)).Append(t.name);
        // GetComponents, which finds what is there; GetComponent would add a blank prefab's part.
        InputField input = t.GetComponents<InputField>().FirstOrDefault();
        Text text = t.GetComponents<Text>().FirstOrDefault();
        Button button = t.GetComponents<Button>().FirstOrDefault();
        Toggle toggle = t.GetComponents<Toggle>().FirstOrDefault();
        Image image = t.GetComponents<Image>().FirstOrDefault();
        if (input != null) line.Append(" [input] \"").Append(input.text).Append('"');
        else if (text != null && text.enabled) line.Append(" \"").Append(text.text.Replace("\n", "\\n")).Append('"');
        if (button != null) line.Append(button.interactable ? " [button]" : " [button, disabled]");
        if (toggle != null) line.Append(toggle.isOn ? " [toggle on]" : " [toggle off]");
        if (image != null && image.fillAmount < 1) line.Append(string.Format(System.Globalization.CultureInfo.InvariantCulture, " [fill {0:0.##}]", image.fillAmount));
        Console.WriteLine(line);
        foreach (Transform child in t)
        {
            if (child.gameObject.activeSelf) Show(child, depth + 1);
        }
    }
}
