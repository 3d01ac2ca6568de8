using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using com.obtevo;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Boots the game in this process as the host does (its scene, its start, its typed commands), with
/// a fresh save folder unless one is given; the game's log lines are kept in Log.
/// </summary>
static class Driver
{
    public static StringWriter Log;
    public static string Save;

    public const string NoServer = "http://127.0.0.1:9/ranktest";

    public static void Boot(string save = null, string rank = NoServer)
    {
        Engine.Reset();
        ManageUI.UIDic_.Clear();
        Log = new StringWriter();
        UnityEngine.Debug.Output = Log;
        UnityEngine.Random.InitState(7);
        Save = save ?? NewFolder();
        Host.Program.Boot(Save, rank);
    }

    public static string NewFolder()
    {
        return Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
    }

    public static void Do(params string[] lines)
    {
        foreach (string line in lines)
        {
            Host.Program.Run(line);
        }
    }

    public static bool Visible(string name)
    {
        return Host.Program.Find(name) != null;
    }

    public static string Text(string name, int n = 1)
    {
        return Host.Program.Find(name, n).GetComponent<UILabel>().text;
    }
}

/// <summary>
/// The rank server stand-in, run as its own program on a free port of 127.0.0.1.
/// </summary>
public sealed class RankServer : IDisposable
{
    readonly Process process_;
    public readonly string Url;

    public RankServer()
    {
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        process_ = Process.Start(new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "RankServer.dll") + " " + port) { RedirectStandardOutput = true });
        process_.StandardOutput.ReadLine();
        Url = "http://127.0.0.1:" + port + "/ranktest";
    }

    public void Dispose()
    {
        process_.Kill();
    }
}
