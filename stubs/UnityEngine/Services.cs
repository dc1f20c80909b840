// Stand-in for Unity's engine services (not Unity itself): time, saved settings, the log, input
// and the network state, with only what the game's scripts use.
using System;
using System.Collections.Generic;

namespace UnityEngine;

public static class Time
{
    public static float deltaTime { get; internal set; }
    public static float time { get; internal set; }
}

// Kept in memory for the run.
public static class PlayerPrefs
{
    static readonly Dictionary<string, object> saved = new Dictionary<string, object>();
    public static int GetInt(string key, int defaultValue = 0) => saved.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
    public static void SetInt(string key, int value) => saved[key] = value;
    public static string GetString(string key, string defaultValue = "") => saved.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
    public static void SetString(string key, string value) => saved[key] = value;
    public static void DeleteAll() => saved.Clear();
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

// The frame's input: the host (the example or a test) sets it, and Engine.Frame clears it.
public static class Input
{
    public static bool mouseReleased;
    public static bool GetMouseButtonUp(int button) => button == 0 && mouseReleased;
}

// The host sets the network state; there is none here.
public static class Application
{
    public static NetworkReachability internetReachability = NetworkReachability.NotReachable;
}

public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

public class HeaderAttribute : Attribute
{
    public HeaderAttribute(string header) { }
}

public class WaitForSeconds
{
    internal readonly float seconds;
    public WaitForSeconds(float seconds) { this.seconds = seconds; }
}
