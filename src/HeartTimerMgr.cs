/*
 * Polls five named App42 timers for the current user, checking as many of them as the heart count
 * passed to CheckHeart leaves missing. CheckHeart resets the check times and sets the first checks
 * one second apart. LateUpdate then sends an IsTimerActive request for each slot that is due and
 * moves that slot's next check twenty seconds ahead. Each timer has its own name and its own
 * response object, so answers for different timers arrive separately. HeartTimerAdd writes the
 * user string from Constant back to App42 storage.
 */
using UnityEngine;

using com.shephertz.app42.paas.sdk.csharp.timer;
using com.shephertz.app42.paas.sdk.csharp;
using AssemblyCSharp;
using com.shephertz.app42.paas.sdk.csharp.game;
using System;
using com.shephertz.app42.paas.sdk.csharp.storage;

public class HeartTimerMgr : MonoBehaviour
{
    ServiceAPI sp;

    TimerService timerService;
    public string success;

    StorageService storageService;

    public static HeartTimerMgr Instance = null;

    /// <summary>
    /// This stays false until the first CheckHeart call, so LateUpdate does no polling before then.
    /// </summary>
    bool isUpdate;

    public int timeInSeconds = 120;

    public string HeartTimerName1 = "HeartTimerName1";

    public string HeartTimerName2 = "HeartTimerName2";
    public string HeartTimerName3 = "HeartTimerName3";
    public string HeartTimerName4 = "HeartTimerName4";
    public string HeartTimerName5 = "HeartTimerName5";


    /// <summary>
    /// These hold the next time each timer is checked. DateTime.MaxValue, set in CheckHeart, means
    /// the slot is never checked, because no time is later than it.
    /// </summary>
    public DateTime timeCheck1 = new DateTime();
    public DateTime timeCheck2 = new DateTime();
    public DateTime timeCheck3 = new DateTime();
    public DateTime timeCheck4 = new DateTime();
    public DateTime timeCheck5 = new DateTime();

    Constant cons = Constant.Instance;
    /// <summary>
    /// Each timer has its own callback, shared by its start and is-active calls, which keeps the
    /// responses of different timers apart.
    /// </summary>
    TimerResponseTimer1 callBack1 = new TimerResponseTimer1();
    TimerResponseTimer2 callBack2 = new TimerResponseTimer2();
    TimerResponseTimer3 callBack3 = new TimerResponseTimer3();
    TimerResponseTimer4 callBack4 = new TimerResponseTimer4();
    TimerResponseTimer5 callBack5 = new TimerResponseTimer5();
    StorageResponse callBackStorage = new StorageResponse();


    void Start()
    {

        SetService();
    }

    /// <summary>
    /// Resets every slot to MaxValue, then arms the first 5 − playerHeartCnt slots. With 2 hearts,
    /// slots 1–3 are due now, in one second and in two seconds, while slots 4 and 5 stay idle.
    /// Counts of zero or less arm all five slots, and counts of five or more arm none.
    /// </summary>
    public void CheckHeart(int playerHeartCnt)
    {


        timeCheck1 = DateTime.MaxValue;
        timeCheck2 = DateTime.MaxValue;
        timeCheck3 = DateTime.MaxValue;
        timeCheck4 = DateTime.MaxValue;
        timeCheck5 = DateTime.MaxValue;

        if (playerHeartCnt <= 0)
        {
            // The one-second steps spread the first status requests over consecutive seconds
            // instead of sending them in a single frame.
            timeCheck1 = DateTime.Now;
            timeCheck2 = DateTime.Now.AddSeconds(1);
            timeCheck3 = DateTime.Now.AddSeconds(2);
            timeCheck4 = DateTime.Now.AddSeconds(3);
            timeCheck5 = DateTime.Now.AddSeconds(4);
        }
        else if (playerHeartCnt == 1)
        {
            timeCheck1 = DateTime.Now;
            timeCheck2 = DateTime.Now.AddSeconds(1);
            timeCheck3 = DateTime.Now.AddSeconds(2);
            timeCheck4 = DateTime.Now.AddSeconds(3);

        }
        else if (playerHeartCnt == 2)
        {
            timeCheck1 = DateTime.Now;
            timeCheck2 = DateTime.Now.AddSeconds(1);
            timeCheck3 = DateTime.Now.AddSeconds(2);
        }
        else if (playerHeartCnt == 3)
        {
            timeCheck1 = DateTime.Now;
            timeCheck2 = DateTime.Now.AddSeconds(1);
        }
        else if (playerHeartCnt == 4)
        {
            timeCheck1 = DateTime.Now;
        }

        // Polling is enabled even when no slot was armed, in which case LateUpdate simply finds
        // nothing due.
        isUpdate = true;



    }

    /// <summary>
    /// Builds the ServiceAPI once, lazily, so the public methods below work even when other objects
    /// call them before this component's Start has run.
    /// </summary>
    public void SetService()
    {
        if (sp == null)
        {
            sp = new ServiceAPI(cons.apiKey, cons.secretKey);
        }
    }

    public void HeartTimerStart1()
    {
        SetService();
        // A new TimerService is built from the shared ServiceAPI on each call and stored in the
        // field, replacing the previous one.
        timerService = sp.BuildTimerService();
        timerService.StartTimer(HeartTimerName1, cons.userName, callBack1);
        Debug.Log("HeartTimerStart1()");


    }

    public void HeartTimerStart2()
    {
        SetService();
        timerService = sp.BuildTimerService();
        timerService.StartTimer(HeartTimerName2, cons.userName, callBack2);
        Debug.Log("HeartTimerStart2()");


    }

    public void HeartTimerStart3()
    {
        SetService();
        timerService = sp.BuildTimerService();
        timerService.StartTimer(HeartTimerName3, cons.userName, callBack3);
        Debug.Log("HeartTimerStart3()");


    }

    public void HeartTimerStart4()
    {
        SetService();
        timerService = sp.BuildTimerService();
        timerService.StartTimer(HeartTimerName4, cons.userName, callBack4);
        Debug.Log("HeartTimerStart4()");


    }

    public void HeartTimerStart5()
    {

        SetService();
        timerService = sp.BuildTimerService();
        timerService.StartTimer(HeartTimerName5, cons.userName, callBack5);
        Debug.Log("HeartTimerStart5()");


    }


    public void HeartTimerIsActive1()
    {
        SetService();
        timerService = sp.BuildTimerService();

        // The answer goes to callBack1, the same object used when timer 1 was started.
        timerService.IsTimerActive(HeartTimerName1, cons.userName, callBack1);
    }

    public void HeartTimerIsActive2()
    {
        SetService();
        timerService = sp.BuildTimerService();

        timerService.IsTimerActive(HeartTimerName2, cons.userName, callBack2);
    }

    public void HeartTimerIsActive3()
    {
        SetService();
        timerService = sp.BuildTimerService();

        timerService.IsTimerActive(HeartTimerName3, cons.userName, callBack3);
    }

    public void HeartTimerIsActive4()
    {
        SetService();
        timerService = sp.BuildTimerService();

        timerService.IsTimerActive(HeartTimerName4, cons.userName, callBack4);
    }

    public void HeartTimerIsActive5()
    {
        SetService();
        timerService = sp.BuildTimerService();

        timerService.IsTimerActive(HeartTimerName5, cons.userName, callBack5);
    }




    /// <summary>
    /// Overwrites the stored user document identified by cons.docId with the user string from
    /// Constant. The result goes to callBackStorage.
    /// </summary>
    public void HeartTimerAdd()
    {

        try
        {

            SetService();
            storageService = sp.BuildStorageService();

            storageService.UpdateDocumentByDocId(cons.dbName, cons.USER_COLLECTION, cons.docId, cons.GetUserStr(), callBackStorage);



            Debug.Log("HeartTimerAdd()");
        }
        catch (Exception exception)
        {
            // Only exceptions thrown while building the service or issuing the request are caught
            // here. They are logged and not rethrown.
            Debug.Log("HeartTimerAddException : " + exception.ToString());
        }

    }

	/// <summary>
	/// Runs after every Update each frame. Each due slot is pushed twenty seconds ahead before its
	/// request is sent, so a slot is queried at most once every twenty seconds whatever the frame
	/// rate. For example, slot 1 armed at time t is queried on the next frame and then again at
	/// about t + 20 s.
	/// </summary>
	void LateUpdate () {
        if (!isUpdate)
            return;

        // The comparison with DateTime.Now is strict, and a slot holding MaxValue never satisfies
        // it.
        if (timeCheck1 < DateTime.Now)
        {
            timeCheck1 = DateTime.Now.AddSeconds(20);
            HeartTimerIsActive1();

        }

        if (timeCheck2 < DateTime.Now)
        { timeCheck2 = DateTime.Now.AddSeconds(20); HeartTimerIsActive2(); }
        if (timeCheck3 < DateTime.Now)
        { timeCheck3 = DateTime.Now.AddSeconds(20); HeartTimerIsActive3(); }
        if (timeCheck4 < DateTime.Now)
        { timeCheck4 = DateTime.Now.AddSeconds(20); HeartTimerIsActive4(); }
        if (timeCheck5 < DateTime.Now)
        { timeCheck5 = DateTime.Now.AddSeconds(20); HeartTimerIsActive5(); }
	}
}
