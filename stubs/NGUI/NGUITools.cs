// Stand-in for NGUI's NGUITools helpers: the UI sound volume and played UI sounds.
using System.Collections.Generic;
using UnityEngine;

public static class NGUITools
{
    /// <summary>UI clips played while the volume was up, in order.</summary>
    public static readonly List<AudioClip> PlayedSounds = new List<AudioClip>();

    public static float soundVolume { get; set; } = 1f;

    /// <summary>Records the clip; no audio source is made, so null is returned, as NGUI does with no listener.</summary>
    public static AudioSource PlaySound(AudioClip clip)
    {
        if (clip != null && soundVolume > 0.01f) PlayedSounds.Add(clip);
        return null;
    }
}
