/*
 * Runs level startup. Start applies the device settings and any test mission override, then
 * launches the Loading coroutine. Loading loads the tables and additively loads each missing
 * manager scene. It then, in a fixed order, sets up NPCs and drop items, builds the terrain,
 * skybox and spots, and places the airplane and camera at the start point. Finally it loads the
 * game UI, drops the loading screen, sets bLoadingCpmplete and freezes time.
 */
using UnityEngine;
using System.Collections;

public class GameMgr : MonoBehaviour
{
    GameObject terrainCtlObj;
    GameObject spotCtlObj;
    GameObject airplaneCtlObj;

    Transform startPoint;
    [System.NonSerialized]
    public bool bLoadingCpmplete = false;
    [System.NonSerialized]
    public bool isPause = true;

    /// <summary>
    /// When not -1 and the build is a debug build or a tutorial, Start writes this value into
    /// mission slot 0 and selects that slot, overriding the mission chosen earlier.
    /// </summary>
    public int missionIndexTest = -1;
    /// <summary>
    /// When not -1, Loading creates this fighter instead of MainPivot.selectIdx, in any build.
    /// </summary>
    public int fighterIndexTest = -1;
    // Use this for initialization
    void Start()
    {
        // Keeps the screen awake and caps rendering at 60 frames per second for the whole level.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Application.targetFrameRate = 60;

        if (Debug.isDebugBuild || MainUIMgr.isTutorial)
        {
            if (missionIndexTest != -1)
            {
                MissionInfoCtl.mSelectIdx = 0;
                EpisodeCtl.missionIdx[MissionInfoCtl.mSelectIdx] = missionIndexTest;

                if (Debug.isDebugBuild)
                {
                    int idx = 0;
                    if (EpisodeCtl.missionIdx[idx] < TableMgr.mission_text.Length)
                    {
                        Debug.Log(EpisodeCtl.missionIdx[idx] + "  " + TableMgr.mission_text[EpisodeCtl.missionIdx[idx]].MissOrder_Korean);
                        Debug.Log("TEX IDX : " + EpisodeCtl.missionIdx[idx]);
                    } else
                    {
                        Debug.Log(EpisodeCtl.missionIdx[idx] + "  Error MissOrder_Korean");
                    }
                             
                }
            }

        }


        TagMgr.GameMgr = this;
        StartCoroutine(Loading());
    }

    IEnumerator Loading()
    {
        bLoadingCpmplete = false;

        // Tables load first because the terrain, skybox and spot steps below read
        // TableMgr.mission.
        TableMgr.LoadAll();

        AsyncOperation async;

        // Each manager scene is loaded only while its TagMgr slot is still null, so one that is
        // already registered is not loaded twice.
        if (TagMgr.TerrainMgr == null)
        {
            async = Application.LoadLevelAdditiveAsync("TerrainMgr");
            // Yields once per frame until the load is done, so the manager scenes load one at a
            // time in this order.
            while (!async.isDone) { yield return true; }
        }

        if (TagMgr.SpotMgr == null)
        {
            async = Application.LoadLevelAdditiveAsync("SpotMgr");
            while (!async.isDone) { yield return true; }
        }

        if (TagMgr.SoundMgr == null)
        {
            async = Application.LoadLevelAdditiveAsync("SoundMgr");
            while (!async.isDone) { yield return true; }
        }

        if (TagMgr.SkyBoxMgr == null)
        {
            async = Application.LoadLevelAdditiveAsync("SkyBoxMgr");
            while (!async.isDone) { yield return true; }
        }

        if (TagMgr.NPCMgr == null)
        {
            async = Application.LoadLevelAdditiveAsync("NPCMgr");
            while (!async.isDone) { yield return true; }
        }

        if (TagMgr.EtcMgr == null)
        {
            async = Application.LoadLevelAdditiveAsync("EtcMgr");
            while (!async.isDone) { yield return true; }
        }

        if (TagMgr.EffectMgr == null)
        {
            async = Application.LoadLevelAdditiveAsync("EffectMgr");
            while (!async.isDone) { yield return true; }
        }

        if (TagMgr.DropItemMgr == null)
        {
            async = Application.LoadLevelAdditiveAsync("DropItemMgr");
            while (!async.isDone) { yield return true; }
        }

        if (TagMgr.BulletMgr == null)
        {
            async = Application.LoadLevelAdditiveAsync("BulletMgr");
            while (!async.isDone) { yield return true; }
        }

        if (TagMgr.AirplaneMgr == null)
        {
            async = Application.LoadLevelAdditiveAsync("AirplaneMgr");
            while (!async.isDone) { yield return true; }
        }
        #region CreateObject

        //인공지능 진형 체크 관리부터 선언해야한다 이하 순서 변경 금지
        TagMgr.NPCMgr.Init();//스테이지 조건 체크 이니셜라이져
        yield return new WaitForEndOfFrame();

        //드랍 아이템 관리자
        TagMgr.DropItemMgr.Init();

        //Terrain
        terrainCtlObj = GameObject.FindGameObjectWithTag("TerrainCtl");
        // An object tagged TerrainCtl already in the scene is used as is; otherwise terrain is
        // built from the mission's Mission_Terrain, and only then is TagMgr.TerrainCtl set.
        if (terrainCtlObj == null)
        {
            int terrainIdx = TableMgr.mission[EpisodeCtl.CurrentMissionIdx()].Mission_Terrain;
            terrainCtlObj = TagMgr.TerrainMgr.Create(terrainIdx);
            TagMgr.TerrainCtl = terrainCtlObj.GetComponent<TerrainCtl>();
        }

        yield return new WaitForEndOfFrame();
        #region SkyBox

        // A skybox is created only for an in-range mission index with a non-negative
        // Mission_skybox, so -1 leaves the skybox step out.
        if (EpisodeCtl.CurrentMissionIdx() > -1 && EpisodeCtl.CurrentMissionIdx() < TableMgr.mission.Length)
        {//sky box
            if (TableMgr.mission[EpisodeCtl.CurrentMissionIdx()].Mission_skybox > -1)
            {
                TagMgr.SkyBoxMgr.Create(TableMgr.mission[EpisodeCtl.CurrentMissionIdx()].Mission_skybox);
            }
        }
        #endregion
        yield return new WaitForEndOfFrame();
        //Spot
        spotCtlObj = GameObject.FindGameObjectWithTag("SpotCtl");
        // As with terrain, a SpotCtl already in the scene wins over the mission's Mission_Spot
        // layout; the component is looked up on both paths.
        if (spotCtlObj == null)
        {
            int spotIdx = TableMgr.mission[EpisodeCtl.CurrentMissionIdx()].Mission_Spot;
            spotCtlObj = TagMgr.SpotMgr.Create(spotIdx);
        }

        TagMgr.SpotCtl = spotCtlObj.GetComponent<SpotCtl>();

        Spot[] spots = TagMgr.SpotCtl.GetSpots();
        if (spots != null)
        {
            for (int i = 0; i < spots.Length; i++)
            {
                if (Debug.isDebugBuild)
                {
                    Debug.Log("TYPE: " + spots[i].type);
                    Debug.Log("INDEX: " + spots[i].index);
                }

                // Only spots with spawnTime -1 are handled here; any other value skips the spot
                // during loading.
                if (spots[i].spawnTime != -1)//precreate만 깔아!
                    continue;

                if (spots[i].type == (int)Global.SPOT_TYPE.NpcSpotP) // npc
                {
                    GameObject obj = TagMgr.NPCMgr.Create(spots[i].index, spots[i].transform.position, spots[i].transform.rotation);
                    if (obj != null)
                    {
                        NPCCtl npc = obj.GetComponent<NPCCtl>();
                        // A spot with a movePosition starts its NPC in MOVE state heading there;
                        // without one the NPC keeps the state it starts in.
                        if (null != spots[i].movePosition)
                        {
                            npc.nextMovePos = spots[i].movePosition;
                            npc.SetState(NPCCtl.STATE.MOVE);
                        } // ai moving
                    }
                    else
                    {
                        Debug.Log("NPC CREATE ERRER!!");
                    }
                }
                else if (spots[i].type == (int)Global.SPOT_TYPE.StartPoint) // player
                {
                    // If several StartPoint spots exist, the last one in the array is used for
                    // both the airplane and the camera.
                    startPoint = spots[i].transform;
                   
                } else if (spots[i].type == (int)Global.SPOT_TYPE.DropItem) //item
                {
                    TagMgr.DropItemMgr.Create(spots[i].index, spots[i].transform.position, spots[i].transform.rotation);
                }

            } // for
        }
        yield return new WaitForEndOfFrame();

        //AIRPLANECTL
        airplaneCtlObj = GameObject.FindGameObjectWithTag("AirplaneCtl");
        // An AirplaneCtl already in the scene is reused; otherwise the fighter comes from
        // fighterIndexTest when set, or MainPivot.selectIdx.
        if (airplaneCtlObj == null)
        {
            if (fighterIndexTest != -1)
            {
                airplaneCtlObj = TagMgr.AirplaneMgr.Create(fighterIndexTest);
            }
            else
            {
                airplaneCtlObj = TagMgr.AirplaneMgr.Create(MainPivot.selectIdx);
                Debug.Log("MainPivot.selectIdx: " + MainPivot.selectIdx);
            }
            TagMgr.AirplaneCtl = airplaneCtlObj.GetComponent<AirplaneCtl>();
            TagMgr.AirplaneCtl.SetPosRot(startPoint);
        }
        else//사용되지는 않지만 유니티 테스트를 위해
        {
            TagMgr.AirplaneCtl = airplaneCtlObj.GetComponent<AirplaneCtl>();
            TagMgr.AirplaneCtl.SetPosRot(startPoint);
        }

        yield return new WaitForEndOfFrame();

        //CAMERA
        TagMgr.CameraCtl.SetPosRot(startPoint);

        yield return new WaitForEndOfFrame();

        async = Application.LoadLevelAdditiveAsync("GameUIScene");
        while (!async.isDone) { yield return true; }

        yield return new WaitForEndOfFrame();

        // The loading screen is removed only after the UI scene is in, and its TagMgr slot is
        // cleared so it no longer refers to the destroyed object.
        if (TagMgr.LoadingMgr != null)
        {
            MonoBehaviour.DestroyObject(TagMgr.LoadingMgr.gameObject);
            TagMgr.LoadingMgr = null;
            yield return new WaitForEndOfFrame();
        }

        TagMgr.NPCMgr.SetCheckResult(EpisodeCtl.CurrentMissionIdx());//조건 결과값 초기화

        yield return new WaitForEndOfFrame();
        TagMgr.Map.Init();

        #endregion

        yield return new WaitForEndOfFrame();

        TagMgr.SoundMgr.PlaySoundBGMIngame();

        yield return new WaitForEndOfFrame();

        bLoadingCpmplete = true;
        if (Debug.isDebugBuild)
            Debug.Log("Loading() End");
        // Time is frozen as the last step, so the level waits at timeScale zero until something
        // sets it back above zero.
        Time.timeScale = 0;
    }
}
