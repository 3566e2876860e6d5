/*
 * Keeps one persistent object that passes messages between Unity and the Android activity:
 * requests go out as a string to the activity's UnityCallAndroid method, and replies come back to
 * AndroidCallUnity as underscore-separated strings. SDKCallBack maps integer codes to request
 * types, and it sends a rewarded request only after a cooldown has passed or while isVideoPlay is
 * set. The "1" and "0" replies report through sdkCallBack. After a video, a "1" reply also
 * restarts the cooldown. Start sends the channel request, whose reply sets the cooldown length.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

public class PlatformControl : MonoBehaviour {
    public static PlatformControl Instance { get; private set; }
    public delegate void ADSDKDelegate(bool result);
    public delegate void NATIVESDKDelegate(string result);
    public ADSDKDelegate sdkCallBack;
    public NATIVESDKDelegate nativeCallBack;
    private static bool isVideoPlay = false;
    private float time;
    public static string channel;
    private static int adsTime;
    protected void Awake()
    {
        // A second instance destroys its own object at once, so only the first one survives scene
        // loads and gets Android messages.
        if (Instance != null)
        {
            DestroyImmediate(gameObject);
            return;
        }

        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    // Use this for initialization
    void Start () {
        // The reply comes back through the "channel" case of AndroidCallUnity, and until it
        // arrives adsTime stays 0.
        UnityCallAndroid(ADTYPE.CHANNEL);
        time = Time.time;
        // With this flag set, the first rewarded request goes through no matter how much time has
        // passed.
        isVideoPlay = true;
	}

    public void nullCallBack(bool result)
    {

    }

    public AndroidJavaObject GetAndroidObject()
    {
        using AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        return unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
    }

    public void SDKCallBack(params object[] args)
    {
        // Example: 999, 100 and 200 map to fixed types, -3 takes the reward branch, 666 requests
        // full screen, 5 an interstitial, and 0 sends nothing.
        switch ((int)args[0])
        {
            case 999://BANNER
                UnityCallAndroid(ADTYPE.BANNER);
                break;
            case 100://native
                UnityCallAndroid(ADTYPE.NATIVE);
                break;
            case 200://nativeclick
                UnityCallAndroid(ADTYPE.NATIVECLICK);
                break;
            default:
                if ((int)args[0] < 0)
                {
                    // Example: with adsTime 30, the last reward at 10s and now 35s, 25 is under
                    // 30, so with the flag clear NONE is sent.
                    if (Time.time - time >= adsTime || isVideoPlay)
                    {
                        isVideoPlay = true;
                        UnityCallAndroid(ADTYPE.REWARD);
                    }
                    else
                        UnityCallAndroid(ADTYPE.NONE);
                }
                else if ((int)args[0] > 0)
                {
                    if ((int)args[0] == 666) {//FullScreen
                        UnityCallAndroid(ADTYPE.FULLSCREEN);
                    }
                    else {
                        UnityCallAndroid(ADTYPE.INTER);
                    }
                }
                break;
        }
    }

    public void UnityCallAndroid(params object[] args)
    {
        using AndroidJavaObject activity = GetAndroidObject();
        // Only the first argument is sent, as its ToString text.
        activity.Call("UnityCallAndroid", args[0].ToString()); 
    }

    public void AndroidCallUnity(string value)
    {
        // Example: "channel_abc_30" sets channel to "abc" and adsTime to 30, and a third part that
        // is not a number makes int.Parse throw.
        string[] valueStr = value.Split('_');
        switch (valueStr[0]) {
            case "channel":
                if (valueStr.Length > 1)
                    channel = valueStr[1];
                if (valueStr.Length > 2)
                    adsTime = int.Parse(valueStr[2]);
                break;
            case "CLICK":
                nativeCallBack(value);
                break;
            case "MUSIC":
                Debug.LogError("music===");
                evlera.StageSceneController.setAdsMuteStop();
                break;
            case "1":
                sdkCallBack(true);
                // The flag marks a reply to a rewarded video, and only a success restarts the
                // cooldown timer.
                if (isVideoPlay)
                {
                    isVideoPlay = false;
                    time = Time.time;
                    evlera.StageSceneController.setAdsMutePlay();
                }                
                break;
            case "0":
                sdkCallBack(false);
                if (isVideoPlay)
                {
                    isVideoPlay = false;                    
                    evlera.StageSceneController.setAdsMutePlay();
                }
                break;
            case "2":
                nativeCallBack(value);
               break;
            // Unmatched replies are logged and passed whole to nativeCallBack.
            default:
                Debug.LogError("value="+ value);
                nativeCallBack(value);
                break;
        }
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {

        }
    }
}
