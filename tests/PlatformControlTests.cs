/*
 * Checks PlatformControl by capturing what it sends: the stub's AndroidJavaObject.Call prints to
 * Console.Out, which the constructor redirects into sent, and Sent returns and clears that text.
 * Create starts a control as the host does, but both callbacks append their results to callBacks,
 * so tests can assert what reached the game and in which order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// Hosts PlatformControl as Unity, the game and the activity do; each test starts without an
/// Instance.
/// </summary>
public class PlatformControlTests
{
    private readonly StringWriter sent = new StringWriter();
    private readonly List<object> callBacks = new List<object>();

    public PlatformControlTests()
    {
        // Instance is static, so without clearing it a control from an earlier test would stay the
        // first one.
        typeof(PlatformControl).GetProperty("Instance").SetValue(null, null);
        Console.SetOut(sent);
    }

    private PlatformControl Create()
    {
        PlatformControl control = new PlatformControl();
        Run(control, "Awake");
        Run(control, "Start");
        control.sdkCallBack = result => callBacks.Add(result);
        control.nativeCallBack = result => callBacks.Add(result);
        return control;
    }

    private static void Run(PlatformControl control, string message)
    {
        typeof(PlatformControl).GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, null);
    }

    private string Sent()
    {
        // The stub prints "UnityCallAndroid CHANNEL" and a newline for each call; this keeps
        // "CHANNEL", joined to the others by spaces.
        string text = sent.ToString().Replace("UnityCallAndroid ", "").Replace(Environment.NewLine, " ");
        sent.GetStringBuilder().Clear();
        return text.Trim();
    }

    [Fact]
    public void FirstBecomesInstanceAndStartSendsChannel()
    {
        PlatformControl first = Create();
        Run(new PlatformControl(), "Awake");
        Assert.Same(first, PlatformControl.Instance);
        Assert.Equal("CHANNEL", Sent());
    }

    [Fact]
    public void ChannelReplySetsChannelAndCooldown()
    {
        PlatformControl control = Create();
        control.AndroidCallUnity("channel_abc_30");
        control.AndroidCallUnity("channel");
        Assert.Equal("abc", PlatformControl.channel);
        Assert.Equal(30, typeof(PlatformControl).GetField("adsTime", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null));
    }

    [Fact]
    public void AdRequestsSendTheirType()
    {
        PlatformControl control = Create();
        // Discards the CHANNEL request that Start sent.
        Sent();
        // Six codes but five expected types, so one of these codes sends nothing.
        foreach (int code in new[] { 999, 100, 200, 666, 5, 0 })
            control.SDKCallBack(code);
        Assert.Equal("BANNER NATIVE NATIVECLICK FULLSCREEN INTER", Sent());
    }

    [Fact]
    public void RewardKeepsItsCooldown()
    {
        PlatformControl control = Create();
        control.AndroidCallUnity("channel_abc_30");
        Sent();
        control.SDKCallBack(-1);
        AudioListener.pause = true;
        Time.time = 20;
        control.AndroidCallUnity("1");
        Assert.False(AudioListener.pause);
        // 40 s is only 20 s after the "1" reply, under the 30 s cooldown, so NONE is expected
        // here.
        Time.time = 40;
        control.SDKCallBack(-1);
        // 50 s is exactly 30 s after that reply, and REWARD is expected again.
        Time.time = 50;
        control.SDKCallBack(-1);
        AudioListener.pause = true;
        control.AndroidCallUnity("0");
        Assert.False(AudioListener.pause);
        // "0" left the cooldown that "1" started at 20 s, so 70 s is past it.
        Time.time = 70;
        control.SDKCallBack(-1);
        Assert.Equal("REWARD NONE REWARD REWARD", Sent());
        // The "1" reply gave true and the "0" reply gave false.
        Assert.Equal(new object[] { true, false }, callBacks);
    }

    [Fact]
    public void MusicPausesTheSound()
    {
        Create().AndroidCallUnity("MUSIC");
        Assert.True(AudioListener.pause);
    }

    [Fact]
    public void NativeRepliesReachNativeCallBack()
    {
        PlatformControl control = Create();
        StringWriter log = new StringWriter();
        Console.SetError(log);
        control.AndroidCallUnity("CLICK_x");
        control.AndroidCallUnity("2");
        control.AndroidCallUnity("other_y");
        Assert.Equal(new object[] { "CLICK_x", "2", "other_y" }, callBacks);
        // Console.Error was redirected, so this reads what Debug.LogError wrote for the
        // unrecognised reply.
        Assert.Contains("value=other_y", log.ToString());
    }
}
