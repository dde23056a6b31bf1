// The player: the host's part that Unity's player plays. It starts the engine stand-in on the game's
// Resources, loads the first scene and runs the frames in real time, and turns the lines it reads into
// clicks, long presses, drags and text input:
//   click PATH | type PATH TEXT | toggle PATH | hold PATH SECONDS | drag PATH X Y SECONDS | slide PATH VALUE
//   | wait SECONDS | show [PATH] | quit
// PATH is the '/'-joined names of GameObjects from a root, as show prints them; NAME[N] is the Nth (from 0) of
// the same-named. hold and drag let go after SECONDS, before the next command. At the end of input it quits.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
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
        Action release = null;
        double last = 0, waitUntil = 0;
        while (!Application.quitRequested)
        {
            double now = clock.Elapsed.TotalSeconds;
            Engine.RunFrame((float)Math.Min(now - last, 0.1));
            last = now;
            Thread.Sleep(16);
            if (now < waitUntil) continue;
            if (release != null) release();
            release = null;
            string command;
            if (lines.TryTake(out command)) waitUntil = now + Run(command.Trim(), out release);
            else if (lines.IsCompleted) break;
        }
        Engine.Quit();
        return 0;
    }

    /// <summary>Runs one command; returns how many seconds to wait before the next, and what to do then (let go of
    /// a press or a drag).</summary>
    static double Run(string command, out Action release)
    {
        string[] words = command.Split(new[] { ' ' }, 2);
        string rest = words.Length > 1 ? words[1].Trim() : "";
        release = null;
        GameObject target;
        PointerEventData data;
        float[] numbers;
        switch (words[0])
        {
            case "": return 0;
            case "wait":
                return double.Parse(rest, CultureInfo.InvariantCulture);
            case "hold":
                target = Active(Numbers(rest, 1, out numbers));
                if (target == null) return 0;
                if (!ExecuteEvents.Press(target, out data)) Console.WriteLine("nothing to press at " + rest);
                release = () => ExecuteEvents.Release(target, data, true);
                return numbers[0];
            case "drag":
                target = Active(Numbers(rest, 3, out numbers));
                if (target == null) return 0;
                ExecuteEvents.Press(target, out data);
                data.position = new Vector2(numbers[0], numbers[1]);
                data.dragging = true;
                if (!ExecuteEvents.Execute<IDragHandler>(target, data, (h, d) => h.OnDrag(data))) Console.WriteLine("nothing to drag at " + rest);
                release = () => ExecuteEvents.Release(target, data, false);
                return numbers[2];
            case "slide":
                target = Active(Numbers(rest, 1, out numbers));
                Slider slider = target == null ? null : target.GetComponents<Slider>().FirstOrDefault();
                if (slider != null && slider.interactable) slider.value = numbers[0];
                else if (target != null) Console.WriteLine("no slider at " + rest);
                return 0;
            case "click":
            case "toggle":
                target = Active(rest);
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

    /// <summary>Splits the count numbers off the end of a command's words; returns the PATH before them.</summary>
    static string Numbers(string rest, int count, out float[] numbers)
    {
        string[] words = rest.Split(' ');
        numbers = words.Skip(Math.Max(0, words.Length - count)).Select(w => float.Parse(w, CultureInfo.InvariantCulture)).ToArray();
        return string.Join(" ", words.Take(words.Length - count));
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

    /// <summary>Prints the active hierarchy: each Text's, InputField's and 3D text's text, buttons and toggles marked,
    /// how full a partly filled Image (a health bar, say) is, and an Image that is off (not seen).</summary>
    static void Show(Transform t, int depth)
    {
        StringBuilder line = new StringBuilder(new string(' ', depth * 2)).Append(t.name);
        // GetComponents, which finds what is there; GetComponent would add a blank prefab's part.
        InputField input = t.GetComponents<InputField>().FirstOrDefault();
        Text text = t.GetComponents<Text>().FirstOrDefault();
        Button button = t.GetComponents<Button>().FirstOrDefault();
        Toggle toggle = t.GetComponents<Toggle>().FirstOrDefault();
        Image image = t.GetComponents<Image>().FirstOrDefault();
        TextMesh mesh = t.GetComponents<TextMesh>().FirstOrDefault();
        EasyFontTextMesh easy = t.GetComponents<EasyFontTextMesh>().FirstOrDefault();
        string shown = text != null && text.enabled ? text.text : mesh != null ? mesh.text : easy != null && easy.enabled ? easy.Text : null;
        if (input != null) line.Append(" [input] \"").Append(input.text).Append('"');
        else if (shown != null) line.Append(" \"").Append(shown.Replace("\n", "\\n")).Append('"');
        if (button != null) line.Append(button.interactable ? " [button]" : " [button, disabled]");
        if (toggle != null) line.Append(toggle.isOn ? " [toggle on]" : " [toggle off]");
        if (image != null && image.fillAmount < 1) line.Append(string.Format(CultureInfo.InvariantCulture, " [fill {0:0.##}]", image.fillAmount));
        if (image != null && !image.enabled) line.Append(" [image off]");
        Console.WriteLine(line);
        foreach (Transform child in t)
        {
            if (child.gameObject.activeSelf) Show(child, depth + 1);
        }
    }
}
