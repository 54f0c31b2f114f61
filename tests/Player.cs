/*
 * Plays the example through its Start and Do entry points and returns the console text that it
 * printed, which the tests assert on. Capture points Console output at a fresh writer before each
 * action. Console output and the engine's scene are shared statics, so test parallelization is
 * turned off.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// plays the example as the player does, and returns what it printed
static class Player
{
    // the leaderboard is at leaderboardURL, or nowhere
    public static string Start(string leaderboardURL = null)
    {
        // Resets the stored sound setting to 0, so a Sound click in one test doesn't carry over
        // into the next start.
        PlayerPrefs.SetInt("soundbool", 0);
        // Without a URL, the game gets a free local port where nothing listens, so its leaderboard
        // requests fail.
        return Capture(() => Example.Start(leaderboardURL ?? "http://127.0.0.1:" + FreePort() + "/lb/"));
    }

    public static int FreePort()
    {
        // Port 0 lets the system pick a free port, and the listener is stopped right away so that
        // the caller can bind that port.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    /// <summary>
    /// Each line goes through Example.Do in order, and the printed text of all of them comes back
    /// as one string.
    /// </summary>
    public static string Do(params string[] lines) => Capture(() => Array.ForEach(lines, Example.Do));

    public static string Capture(Action action)
    {
        var output = new StringWriter();
        Console.SetOut(output);
        action();
        return output.ToString();
    }

    /// <summary>
    /// Returns the T component of the first object with that name that has one; First throws if no
    /// such object exists.
    /// </summary>
    public static T Find<T>(string name) => Engine.scene.Where(o => o.name == name).Select(o => o.GetComponent<T>()).First(c => c != null);

    // the profile on the card on screen
    public static Profile Card() =>
        (Profile)typeof(profileScript).GetField("myProfileGenerated", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Find<profileScript>("Profile"));

    /// <summary>
    /// Right is Like on a matching card and Nope on any other card; Wrong is the opposite.
    /// </summary>
    public static string Right() => Card().match ? "click Like" : "click Nope";
    public static string Wrong() => Card().match ? "click Nope" : "click Like";
}
