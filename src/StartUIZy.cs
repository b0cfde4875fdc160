/*
 * Start screen script: it shows the cross-promotion pop window once per run, and pressing Escape
 * asks ZyManager to exit the app.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using LitJson;

public class StartUIZy : MonoBehaviour
{
    static bool isInited = false;

    // Use this for initialization

    void Start()
    {
        // The static flag survives scene reloads. If the pop window data is not loaded yet, the
        // flag stays false, so a later Start tries again.
        if (!isInited && ZyManager.isPopWindowDataLoaded())
        {
            ZyManager.ShowPopWindow();
            isInited = true;
        }
    }

    void ShowPop()
    {
        ZyManager.ShowPopWindow();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {

            ZyManager.CallAppExit();
        }
    }
}
