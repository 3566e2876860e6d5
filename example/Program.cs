/*
 * Drives PlatformControl from the console as the engine and the Android activity would: Awake and
 * Start run once, both callbacks print, then each input line is one frame. A line "ad N" goes to
 * SDKCallBack(N), any other line to AndroidCallUnity, Update ends the frame, and end of input ends
 * the loop.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Hosts PlatformControl as Unity, the game and the activity do: a typed line a frame.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Stopwatch clock = Stopwatch.StartNew();
        PlatformControl control = new PlatformControl();
        Run(control, "Awake");
        Run(control, "Start");
        control.sdkCallBack = result => Console.WriteLine("sdkCallBack " + result);
        control.nativeCallBack = result => Console.WriteLine("nativeCallBack " + result);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Time.time = (float)clock.Elapsed.TotalSeconds;
            // Read before dispatch so the check after it can tell whether this line changed it;
            // true before and false after prints "sound back".
            bool pause = AudioListener.pause;
            try
            {
                if (line.StartsWith("ad "))
                    control.SDKCallBack(int.Parse(line.Substring(3)));
                else
                    control.AndroidCallUnity(line);
            }
            catch (Exception e)
            {
                // A bad number after "ad " lands here, and the loop goes on to the next line.
                Console.Error.WriteLine(e.Message);
            }
            if (AudioListener.pause != pause)
                Console.WriteLine(pause ? "sound back" : "sound paused");
            Run(control, "Update");
        }
    }

    // As Unity calls Awake, Start and Update.
    private static void Run(PlatformControl control, string message)
    {
        typeof(PlatformControl).GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, null);
    }
}
