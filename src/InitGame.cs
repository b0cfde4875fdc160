/*
 * Boot scene script: Start initializes the analytics, ad and cross-promotion singletons in that
 * order, then after 2.5 seconds a name-based Invoke starts loading the "main" scene
 * asynchronously.
 */
using UnityEngine;
using UnityEngine.UI;

public class InitGame : MonoBehaviour
{
    public RawImage textLoading;
    public Text txtVersion;
    string loadingText = "Loading...";
    float alaph = 1;
    private float lastDeltaTime = 0.0f;
    int zoomTextIndex;
    // Use this for initialization
    void Start()
    {

        UMengManger.inter.Init();
        ZYADManager.instance.Init();
        ZyManager.InitZYCrossPromotion();
        Invoke("LoadAd_LoadStart", 2.5f);
    }

    void LoadAd_LoadStart()
    {
        UnityEngine.SceneManagement.SceneManager.LoadSceneAsync("main");
    }

    // Update is called once per frame
    void Update()
    {

    }
}
