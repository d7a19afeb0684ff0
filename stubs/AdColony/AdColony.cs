// Stand-in for the AdColony plugin (global AdColony class, V4VC era): a rewarded video is always ready and always finishes.
using UnityEngine;

public class AdColony
{
    public delegate void VideoFinishedDelegate(bool ad_was_shown);
    public delegate void V4VCResultDelegate(bool success, string name, int amount);

    public static VideoFinishedDelegate OnVideoFinished;
    public static V4VCResultDelegate OnV4VCResult;

    // The reward a finished video reports.
    const string RewardName = "gold";
    const int RewardAmount = 1;

    public static void Configure(string app_version, string app_id, params string[] zone_ids) { }

    public static bool IsV4VCAvailable(string zone_id) { return true; }

    /// <summary>The offer popup is accepted: the video plays as with ShowV4VC.</summary>
    public static void OfferV4VC(bool popup_result, string zone_id)
    {
        ShowV4VC(popup_result, zone_id);
    }

    public static bool ShowV4VC(bool popup_result, string zone_id)
    {
        Debug.Log("AdColony: rewarded video shown " + zone_id);
        // The video ends on the next frame; the handlers assigned at that time are called.
        DeviceCallbacks.Later(() =>
        {
            if (OnVideoFinished != null) OnVideoFinished(true);
            if (OnV4VCResult != null) OnV4VCResult(true, RewardName, RewardAmount);
        });
        return true;
    }
}
