using UnityEngine;
using UnityEngine.UI;
using LitJson;

public class MapScript : MonoBehaviour
{
    static bool isInited = false;

    // Use this for initialization
    void Start()
    {

        if (!isInited)
        {

            isInited = true;

        }
    }

    public void OnEnable()
    {
        // Hides the banner while the map is active; OnDisable shows it again.
        ZYADManager.instance.Hide();
    }

    public void OnDisable()
    {

        ZYADManager.instance.Show();
    }

    // Update is called once per frame
    void Update()
    {
    }
}
