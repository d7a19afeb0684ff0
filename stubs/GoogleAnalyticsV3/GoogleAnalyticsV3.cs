// Stand-in for the Google Analytics v3 Unity plugin's GoogleAnalyticsV3 behaviour: records the screens logged.
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
    public static GoogleAnalyticsV3 instance;

    /// <summary>Screen titles logged, in order.</summary>
    public static readonly List<string> Screens = new List<string>();

    void Awake()
    {
        instance = this;
    }

    public void LogScreen(string title)
    {
        Screens.Add(title);
    }
}
