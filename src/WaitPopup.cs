/*
 * A waiting popup whose purpose is held in the shared static state, which starts at None, while
 * its loading bar spins.
 */
using UnityEngine;

public class WaitPopup : MonoBehaviour
{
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
        /// <summary>
        /// Gold is 0, so Cnt equals the number of states from Gold to DateOut, 21.
        /// </summary>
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
    /// Turns the spinner a steady 120 degrees a second of real time, also while the game is paused.
    /// </summary>
    void LateUpdate()
    {
        // The timer grows without bound; after 3 seconds of real time the angle is 360, one full
        // turn.
        m_fElapsedTimer += Time.unscaledDeltaTime;
        loadingBar.localEulerAngles = new Vector3(0, 0, 120.0f * m_fElapsedTimer);
    }
}
