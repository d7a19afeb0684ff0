// Stand-in for the Google Analytics v3 Unity plugin's GoogleAnalyticsV3 behaviour: the screens logged go nowhere.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
    public static GoogleAnalyticsV3 instance;

    void Awake()
    {
        instance = this;
    }

    public void LogScreen(string title) { }
}
