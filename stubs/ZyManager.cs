// Stand-in for the studio's cross-promotion SDK, a service: there is no server; its pop-window data
// counts as loaded once InitZYCrossPromotion ran, and what it would show is logged.
using UnityEngine;

public static class ZyManager
{
    static bool initialised;

    public static void InitZYCrossPromotion()
    {
        initialised = true;
        Debug.Log("Cross-promotion: initialised");
    }

    public static bool isPopWindowDataLoaded() => initialised;

    public static void ShowPopWindow() => Debug.Log("Cross-promotion: pop window shown");

    public static void showFullCp() => Debug.Log("Cross-promotion: full-screen cross-promotion shown");

    public static void CallAppExit() => Debug.Log("Cross-promotion: exit dialog shown");
}
