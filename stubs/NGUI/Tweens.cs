// Stand-in for NGUI's tweens (UITweener, TweenColor, TweenScale): they keep their settings and enabled flag, nothing animates.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
}

public class TweenColor : UITweener
{
    public Color from = Color.white;
    public Color to = Color.white;
}

public class TweenScale : UITweener
{
}
