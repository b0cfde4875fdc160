/*
 * Wraps Umeng analytics in a lazily created singleton that persists across scenes. Init starts the
 * session with a per-platform app key and channel name and turns off device checks and logging. A
 * static helper reports level start, finish and failure events keyed by level number. InitGame
 * calls Init at boot.
 */
using UnityEngine;

public class UMengManger : MonoBehaviour
{
    static UMengManger _inter;
    /// <summary>
    /// Lazy singleton: the first access creates a GameObject kept across scene loads and caches its
    /// component, so later calls get the same instance.
    /// </summary>
    public static UMengManger inter
    {
        get
        {
            if (_inter == null)
            {
                GameObject holder = new GameObject();
                holder.AddComponent<UMengManger>();
                GameObject.DontDestroyOnLoad(holder);
                _inter = holder.GetComponent<UMengManger>();
            }
            return _inter;
        }
    }

    private string androidID = "YOUR_UMENG_ANDROID_APP_KEY";

    private string iosID = "YOUR_UMENG_IOS_APP_KEY";

    // Use this for initialization
    public void Init()
    {
        string id = iosID;
        string channel = "App Store";
        // Every non-Android platform keeps the iOS key and channel.
        if (Application.platform == RuntimePlatform.Android)
        {
            id = androidID;
            channel = "Google Play";
        }
        Umeng.Analytics.StartWithAppKeyAndChannelId(id, channel);


        Umeng.Analytics.SetCheckDevice(false);
        Umeng.Analytics.SetLogEnabled(false);
    }

    public static void sendLevelLog(int LevelId, int result)
    {
        string levelString = "level" + LevelId;
        // A result of 0 starts the level, 1 finishes it and 2 fails it; any other value sends
        // nothing. For example, (5, 1) finishes "level5".
        switch (result)
        {
            case 0:
                Umeng.GA.StartLevel(levelString);

                break;
            case 1:
                Umeng.GA.FinishLevel(levelString);

                break;
            case 2:
                Umeng.GA.FailLevel(levelString);

                break;
            default:
                break;
        }


    }

    // Update is called once per frame
    void Update()
    {

    }
}
