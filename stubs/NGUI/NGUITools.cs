// Stand-in for NGUI's NGUITools helpers: the UI sound volume and UI sounds.
using UnityEngine;

public static class NGUITools
{
    public static float soundVolume { get; set; } = 1f;

    /// <summary>No audio source is made, so null is returned, as NGUI does with no listener.</summary>
    public static AudioSource PlaySound(AudioClip clip) { return null; }
}
