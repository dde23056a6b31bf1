using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

// The game keeps its state in singletons, as Unity games do: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the engine stand-in as the player does: frames in real time, so that the sockets and
/// HTTP requests that run in the background can answer.
/// </summary>
public static class Play
{
    /// <summary>Starts the engine on the game's Resources, loads a scene and lets it wake.</summary>
    public static void Start(string scene = null)
    {
        Engine.Init();
        if (scene != null)
        {
            Engine.LoadFirstScene(scene);
        }
        Frames(1);
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.RunFrame(0.02f);
        }
    }

    /// <summary>Runs frames until the condition holds; fails after timeout seconds of real time.</summary>
    public static void Until(Func<bool> condition, float timeout = 10f)
    {
        Stopwatch clock = Stopwatch.StartNew();
        while (!condition())
        {
            Assert.True(clock.Elapsed.TotalSeconds < timeout, "timed out waiting");
            Engine.RunFrame(0.02f);
            Thread.Sleep(5);
        }
    }

    /// <summary>Runs frames for the given seconds of game time, in real time.</summary>
    public static void For(float seconds)
    {
        Stopwatch clock = Stopwatch.StartNew();
        while (clock.Elapsed.TotalSeconds < seconds)
        {
            Engine.RunFrame(0.02f);
            Thread.Sleep(20);
        }
    }

    /// <summary>The active GameObject at a '/'-joined path from a root, as the player's click finds it.</summary>
    public static GameObject Find(string path)
    {
        return Engine.FindPath(path);
    }

    /// <summary>Opens a screen as its host does, through the UI pool, and lets it start.</summary>
    public static T Open<T>(string prefab) where T : Component
    {
        T view = null;
        UIManager.Instance.LoadUI(prefab, ui => view = ui.GetComponent<T>());
        Until(() => view != null);
        Frames(2);
        return view;
    }

    public static void Click(string path)
    {
        GameObject go = Find(path);
        Assert.True(go != null, "no object at " + path);
        UnityEngine.EventSystems.ExecuteEvents.Click(go);
    }
}

/// <summary>
/// The game-server stand-in (stubs/GameServer) run with a reply script, on free ports of this
/// machine; its printout shows what the game asked.
/// </summary>
public sealed class GameServerProcess : IDisposable
{
    private readonly Process process;
    private readonly List<string> output = new List<string>();
    private readonly string script;

    /// <summary>
    /// The script's lines may name the ports {http}, {tcp0}, {tcp1}, ... which are replaced with free
    /// ones. The game's HTTP requests go through {http} as their proxy.
    /// </summary>
    public GameServerProcess(params string[] lines)
    {
        HttpPort = FreePort();
        TcpPorts = new[] { FreePort(), FreePort() };
        string text = string.Join("\n", lines).Replace("{http}", HttpPort.ToString());
        for (int i = 0; i < TcpPorts.Length; i++)
        {
            text = text.Replace("{tcp" + i + "}", TcpPorts[i].ToString());
        }
        script = Path.GetTempFileName();
        File.WriteAllText(script, "http " + HttpPort + "\n" + text + "\n");
        string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GameServer.exe");
        process = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" \"" + script + "\"")
        {
            UseShellExecute = false,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
        });
        process.OutputDataReceived += (s, e) => { if (e.Data != null) lock (output) output.Add(e.Data); };
        process.ErrorDataReceived += (s, e) => { if (e.Data != null) lock (output) output.Add(e.Data); };
        process.BeginOutputReadLine();
        process.BeginErrorReadLine();
        WaitForPort(HttpPort);
        foreach (int port in TcpPorts.Where(p => text.Contains("tcp " + p)))
        {
            WaitForPort(port);
        }
        WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + HttpPort);
    }

    /// <summary>
    /// Connects the game's business socket to {tcp0} as a login leaves it: the texts read, the
    /// proxies made and a role chosen, then the game's own connect reply awaited (a line sent before
    /// it is dropped).
    /// </summary>
    public void ConnectBusiness()
    {
        Assert.Equal("Start Game", Localization.Instance["gameStart"]);
        ProxyManager.Instance.RetrieveProxy<LoginProxy>();
        UserData.Instance.CurrentRoleMsg = UserData.Instance.CurrentRoleMsg ?? new RoleMsg();
        UserData.Instance.IsCheckHeart = false;
        NetManager.Instance.ConnectBusinessServer("127.0.0.1", TcpPorts[0]);
        Play.Until(() => UserData.Instance.IsCheckHeart);
    }

    public int HttpPort { get; private set; }
    public int[] TcpPorts { get; private set; }

    public string[] Output
    {
        get { lock (output) return output.ToArray(); }
    }

    /// <summary>True once the stand-in printed a line holding the text.</summary>
    public bool Printed(string text)
    {
        return Output.Any(l => l.Contains(text));
    }

    private static int nextPort = new System.Random().Next(20000, 30000);

    /// <summary>
    /// A free port below the range that the system hands out to outgoing connections (32768 on), so that
    /// the game's own sockets can't take it before the stand-in listens; each one is new.
    /// </summary>
    private static int FreePort()
    {
        while (true)
        {
            int port = nextPort++;
            try
            {
                TcpListener l = new TcpListener(IPAddress.Loopback, port);
                l.Start();
                l.Stop();
                return port;
            }
            catch (SocketException)
            {
            }
        }
    }

    private static void WaitForPort(int port)
    {
        Stopwatch clock = Stopwatch.StartNew();
        while (clock.Elapsed.TotalSeconds < 20)
        {
            try
            {
                using (TcpClient c = new TcpClient("127.0.0.1", port)) return;
            }
            catch (SocketException)
            {
                Thread.Sleep(100);
            }
        }
        throw new TimeoutException("the game-server stand-in did not start");
    }

    public void Dispose()
    {
        WebRequest.DefaultWebProxy = null;
        if (!process.HasExited) process.Kill();
        process.WaitForExit();
        File.Delete(script);
    }
}
