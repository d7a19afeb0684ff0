// Stand-in for NGUI's controls (UIWidgetContainer, UIButtonColor, UIButton, UIInput): they only keep state; clicks arrive as OnClick messages.
using UnityEngine;

public abstract class UIWidgetContainer : MonoBehaviour
{
}

public class UIButtonColor : UIWidgetContainer
{
    bool mInitDone;
    Color mStartingColor;
    Color mDefaultColor;

    /// <summary>The colour of the widget on this object in the normal state; setting it recolours that widget.</summary>
    public Color defaultColor
    {
        get { Init(); return mDefaultColor; }
        set
        {
            Init();
            mDefaultColor = value;
            UIWidget w = GetComponent<UIWidget>();
            if (w != null) w.color = value;
        }
    }

    /// <summary>Back to the colour the widget had when the button first looked at it.</summary>
    public void ResetDefaultColor()
    {
        defaultColor = mStartingColor;
    }

    void Init()
    {
        if (mInitDone) return;
        mInitDone = true;
        UIWidget w = GetComponent<UIWidget>();
        mStartingColor = w != null ? w.color : Color.white;
        mDefaultColor = mStartingColor;
    }
}

public class UIButton : UIButtonColor
{
}

public class UIInput : MonoBehaviour
{
    public UILabel label;
    public bool hideInput;
    [SerializeField] protected string mValue = "";
    bool mSelected;

    public bool isSelected
    {
        get { return mSelected; }
        set { mSelected = value; }
    }

    /// <summary>Typed text; setting it also shows it on the label.</summary>
    public string value
    {
        get { return mValue; }
        set
        {
            mValue = value ?? "";
            if (label != null) label.text = mValue;
        }
    }

    /// <summary>Keys typed while the input is selected (the host sends them as NGUI 2's UICamera did).</summary>
    void OnInput(string text)
    {
        if (mSelected && enabled) value += text;
    }
}
