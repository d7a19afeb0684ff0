using UnityEngine;

public class WaitPopup : MonoBehaviour
{
    /// <summary>
    /// Which action the wait popup is covering; None means no action.
    /// </summary>
    public enum STATE
    {
        None = -1,

        Gold,
        MMoney,
        Airplane,
        Profile,
        GoogleCloudUpload,
        GoogleCloudDownload,
        MyRank,
        AllRank,
        NationRank,
        NationMyRank,
        CampChoice,
        Exit,
        AddFreeGold,
        CustomMissionStart,
        OK,
        GoogleLeaderboard,
        GoogleAchievement,
        GoogleUpdate,
        Share,
        InGame,
        DateOut,
        Cnt,
    }
    public static WaitPopup.STATE state = WaitPopup.STATE.None;
    public int idx;
    public Transform loadingBar;
    private float m_fElapsedTimer;
    public UILabel text;
    public Texture iOS;
    public UITexture texture;

    void Start()
    {
    }

    /// <summary>
    /// Adds 2 to the step each frame, so the spinner speeds up the longer it is shown.
    /// </summary>
    void LateUpdate()
    {
        m_fElapsedTimer += 2.0f;
        loadingBar.Rotate(0, 0, m_fElapsedTimer);
    }
}
