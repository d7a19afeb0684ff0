// Stand-in for NGUI's widgets (UIRect, UIWidget, UIBasicSprite, UISprite, UITexture, UILabel, UIPanel): they only keep state.
using System;
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
}

public class UIWidget : UIRect
{
    [SerializeField] protected Color mColor = Color.white;

    public Color color
    {
        get { return mColor; }
        // Only stores the colour, whereas NGUI also marks the widget as changed so that it is
        // redrawn.
        set { mColor = value; }
    }
}

public abstract class UIBasicSprite : UIWidget
{
    [SerializeField] protected float mFillAmount = 1.0f;

    public float fillAmount
    {
        get { return mFillAmount; }
        set { mFillAmount = Math.Clamp(value, 0f, 1f); }
    }
}

public class UISprite : UIBasicSprite
{
    [SerializeField] string mSpriteName;

    public string spriteName
    {
        get { return mSpriteName; }
        set { mSpriteName = value; }
    }
}

public class UITexture : UIBasicSprite
{
    [SerializeField] Texture mTexture;

    public Texture mainTexture
    {
        get { return mTexture; }
        set { mTexture = value; }
    }
}

public class UILabel : UIWidget
{
    [SerializeField] string mText = "";

    /// <summary>As in NGUI, null is stored as the empty string.</summary>
    public string text
    {
        get { return mText; }
        set { mText = value ?? ""; }
    }
}

public class UIPanel : UIRect
{
    [SerializeField] int mDepth;

    public int depth
    {
        get { return mDepth; }
        set { mDepth = value; }
    }
}
