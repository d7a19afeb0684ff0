/*
 * Shows up to three mission goals with live progress. MissionUpdate reads the goal texts from the
 * mission table and gathers the enabled conditions from NPCMgr into slots in a fixed order: move,
 * kill 1 to 3, score, protect 1 to 3. The first three slots fill the labels with current and
 * target counts. A met goal is ticked and recolored, while a progress change on an unmet goal
 * starts its label's scale tween, which LateUpdate stops and resets after the tween's duration.
 * Start copies the on/off flags once and draws the first state; other code can call the public
 * MissionUpdate to refresh.
 */
using UnityEngine;

public class MissionClear : MonoBehaviour
{
	public UILabel clear1;
	public UILabel clear2;
	public UILabel clear3;
	
	public UISprite check1;
	public UISprite check2;
	public UISprite check3;
	
	/// <summary>
	/// Copies of NPCMgr's flags taken once in Start; later changes to NPCMgr's flags are not seen
	/// here.
	/// </summary>
	[System.NonSerialized] public bool Move_OnOff;
	[System.NonSerialized] public bool Kill_OnOff;
	[System.NonSerialized] public bool Score_OnOff;
	[System.NonSerialized] public bool Protect_OnOff;
	
	/// <summary>
	/// Text color for a met goal; color keeps the label's original color for unmet goals.
	/// </summary>
	Color clearColor = new Color32(237, 93, 64, 255);
	Color color;
	
	/// <summary>
	/// Last shown progress per slot; only slots 0 to 2 are read.
	/// </summary>
	int[] prevCur = new int[10];
	
	public TweenScale scale1;
	public TweenScale scale2;
	public TweenScale scale3;
	
	float duration1;
	float duration2;
	float duration3;
	
	/// <summary>
	/// Ticks and tweens start off, so nothing is ticked or pulsing before the first update.
	/// </summary>
	void Awake()
	{
		check1.enabled = check2.enabled = check3.enabled = false;
		scale1.enabled = scale2.enabled = scale3.enabled = false;
	}
	
	void Start ()
	{
		TagMgr.MissionClear = this;
		
		color = clear1.color;
		
		Move_OnOff = TagMgr.NPCMgr.Move_OnOff;
		Kill_OnOff = TagMgr.NPCMgr.Kill_OnOff;
		Score_OnOff = TagMgr.NPCMgr.Score_OnOff;
		Protect_OnOff = TagMgr.NPCMgr.Protect_OnOff;
		
		MissionUpdate();
	}
	
    /// <summary>
    /// Starts slot num's scale tween only when its goal is not yet met; a met goal or a num outside
    /// 0 to 2 does nothing.
    /// </summary>
    public void EnableMission(bool isOK, int num)
    {
        if(!isOK)
        {
            if(num == 0)
            {
                if(!scale1.enabled)
                    scale1.enabled = true;
            }
            else if(num == 1)
            {
                if(!scale2.enabled)
                    scale2.enabled = true;
            }
            else if(num == 2)
            {
                if(!scale3.enabled)
                    scale3.enabled = true;
            }
        }
    }

	public void MissionUpdate()
	{
		// The template texts are reloaded on each call, since the previous call replaced them with
		// formatted text.
		int missIdx = TableMgr.mission[EpisodeCtl.CurrentMissionIdx()].Mission_Text;
		
		clear1.text = TableMgr.MissionText_MissClear1(missIdx);
		clear2.text = TableMgr.MissionText_MissClear2(missIdx);
		clear3.text = TableMgr.MissionText_MissClear3(missIdx);
		
		if(Debug.isDebugBuild)
		{
			Debug.Log("missIdx : " + missIdx);
			Debug.Log("clear1.text : " + clear1.text);
			Debug.Log("clear2.text : " + clear2.text);
			Debug.Log("clear3.text : " + clear3.text);
		}
		
		// The arrays hold ten slots, but at most eight conditions can be enabled and only the
		// first three are shown; k is the next free slot.
		int[] taget= new int[10];
		int[] cur= new int[10];
		bool[] isClear = new bool[10];
		
		int k = 0;
		
		// When a goal is met, the current count is capped to the target in NPCMgr itself, so 7 of
		// 5 is stored and shown as 5 of 5.
		if(Move_OnOff)
		{
			if(TagMgr.NPCMgr.Move_SucCondition <= TagMgr.NPCMgr.Move_SucConditionCur)
			{
				TagMgr.NPCMgr.Move_SucConditionCur = TagMgr.NPCMgr.Move_SucCondition;
				isClear[k] = true;
			}
			
			taget[k] = TagMgr.NPCMgr.Move_SucCondition;
			cur[k] = TagMgr.NPCMgr.Move_SucConditionCur;
			
			k++;
		}
		
		if(Kill_OnOff)
		{
			// Kill and protect conditions with a target of 0 or less take no slot. Example: with
			// Move off and kill targets 5, 0 and 3, kill 1 takes slot 0 and kill 3 takes slot 1.
			if(TagMgr.NPCMgr.Kill_SucCondition1 > 0)
			{
				if(TagMgr.NPCMgr.Kill_SucCondition1 <= TagMgr.NPCMgr.Kill_SucCondition1Cur)
				{
					TagMgr.NPCMgr.Kill_SucCondition1Cur = TagMgr.NPCMgr.Kill_SucCondition1;
					isClear[k] = true;
				}
				
				taget[k] = TagMgr.NPCMgr.Kill_SucCondition1;
				cur[k] = TagMgr.NPCMgr.Kill_SucCondition1Cur;
				
				k++;
			}
			if(TagMgr.NPCMgr.Kill_SucCondition2 > 0)
			{
				if(TagMgr.NPCMgr.Kill_SucCondition2 <= TagMgr.NPCMgr.Kill_SucCondition2Cur)
				{
					TagMgr.NPCMgr.Kill_SucCondition2Cur = TagMgr.NPCMgr.Kill_SucCondition2;
					isClear[k] = true;
				}
				
				taget[k] = TagMgr.NPCMgr.Kill_SucCondition2;
				cur[k] = TagMgr.NPCMgr.Kill_SucCondition2Cur;
				
				k++;
			}
			if(TagMgr.NPCMgr.Kill_SucCondition3 > 0)
			{
				if(TagMgr.NPCMgr.Kill_SucCondition3 <= TagMgr.NPCMgr.Kill_SucCondition3Cur)
				{
					TagMgr.NPCMgr.Kill_SucCondition3Cur = TagMgr.NPCMgr.Kill_SucCondition3;
					isClear[k] = true;
				}
				
				taget[k] = TagMgr.NPCMgr.Kill_SucCondition3;
				cur[k] = TagMgr.NPCMgr.Kill_SucCondition3Cur;
				
				k++;
			}
		}
		
		if(Score_OnOff)
		{
			if(TagMgr.NPCMgr.Score_SucCondition <= TagMgr.NPCMgr.Score_SucConditionCur)
			{
				TagMgr.NPCMgr.Score_SucConditionCur = TagMgr.NPCMgr.Score_SucCondition;
				isClear[k] = true;
			}
			
			taget[k] = TagMgr.NPCMgr.Score_SucCondition;
			cur[k] = TagMgr.NPCMgr.Score_SucConditionCur;
			
			k++;
		}
		
		if(Protect_OnOff)
		{
			if(TagMgr.NPCMgr.Protect_SucCondition1 > 0)
			{
				if(TagMgr.NPCMgr.Protect_SucCondition1 <= TagMgr.NPCMgr.Protect_SucCondition1Cur)
				{
					TagMgr.NPCMgr.Protect_SucCondition1Cur = TagMgr.NPCMgr.Protect_SucCondition1;
					isClear[k] = true;
				}
				
				taget[k] = TagMgr.NPCMgr.Protect_SucCondition1;
				cur[k] = TagMgr.NPCMgr.Protect_SucCondition1Cur;
				
				k++;
			}
			if(TagMgr.NPCMgr.Protect_SucCondition2 > 0)
			{
				if(TagMgr.NPCMgr.Protect_SucCondition2 <= TagMgr.NPCMgr.Protect_SucCondition2Cur)
				{
					TagMgr.NPCMgr.Protect_SucCondition2Cur = TagMgr.NPCMgr.Protect_SucCondition2;
					isClear[k] = true;
				}
				
				taget[k] = TagMgr.NPCMgr.Protect_SucCondition2;
				cur[k] = TagMgr.NPCMgr.Protect_SucCondition2Cur;
				
				k++;
			}
			if(TagMgr.NPCMgr.Protect_SucCondition3 > 0)
			{
				if(TagMgr.NPCMgr.Protect_SucCondition3 <= TagMgr.NPCMgr.Protect_SucCondition3Cur)
				{
					TagMgr.NPCMgr.Protect_SucCondition3Cur = TagMgr.NPCMgr.Protect_SucCondition3;
					isClear[k] = true;
				}
				
				taget[k] = TagMgr.NPCMgr.Protect_SucCondition3;
				cur[k] = TagMgr.NPCMgr.Protect_SucCondition3Cur;
				
				k++;
			}
		}
		
		
		// An empty template hides the label. Otherwise the current count fills {0} and the target
		// fills {1} in the template.
		if(clear1.text == string.Empty)
		{
			clear1.gameObject.SetActive(false);
		}
		else
		{
			// The tick is turned on here but never turned off by this method.
			if(isClear[0])
			{
				check1.enabled = true;
				clear1.color = clearColor;
			}
			else
				clear1.color = color;
				
			clear1.text = string.Format(clear1.text, cur[0], taget[0]);
		}
		if(clear2.text == string.Empty)
		{
			clear2.gameObject.SetActive(false);
		}
		else
		{
			if(isClear[1])
			{
				check2.enabled = true;
				clear2.color = clearColor;
			}
			else
				clear2.color = color;
				
			clear2.text = string.Format(clear2.text, cur[1], taget[1]);
		}
		if(clear3.text == string.Empty)
		{
			clear3.gameObject.SetActive(false);
		}
		else
		{
			if(isClear[2])
			{
				check3.enabled = true;
				clear3.color = clearColor;
			}
			else
				clear3.color = color;
				
			clear3.text = string.Format(clear3.text, cur[2], taget[2]);
		}

        // prevCur keeps the last shown progress. The pulse plays only when progress changes and is
        // still unmet; the first change from 0 also counts as a change.
        if(prevCur[0] != cur[0])
        {
            EnableMission(isClear[0], 0);
            prevCur[0] = cur[0];
        }
        if(prevCur[1] != cur[1])
        {
            EnableMission(isClear[1], 1);
            prevCur[1] = cur[1];
        }
        if(prevCur[2] != cur[2])
        {
            EnableMission(isClear[2], 2);
            prevCur[2] = cur[2];
        }
	}
	
	/// <summary>
	/// Times each tween by hand. Once the summed frame time passes the tween's duration, the
	/// label's scale is set back to one, the timer is zeroed and the tween is disabled, so the next
	/// progress change can start it again.
	/// </summary>
	void LateUpdate()
	{
		if(scale1.enabled)
		{	
			duration1 += Time.deltaTime;
			
			if(duration1 > scale1.duration)
			{
				clear1.gameObject.transform.localScale = Vector3.one;
				duration1 = 0f;
				scale1.enabled = false;
			}
		}
		if(scale2.enabled)
		{	
			duration2 += Time.deltaTime;
			
			if(duration2 > scale2.duration)
			{
				clear2.gameObject.transform.localScale = Vector3.one;
				duration2 = 0f;
				scale2.enabled = false;
			}
		}
		if(scale3.enabled)
		{	
			duration3 += Time.deltaTime;
			
			if(duration3 > scale3.duration)
			{
				clear3.gameObject.transform.localScale = Vector3.one;
				duration3 = 0f;
				scale3.enabled = false;
			}
		}
	}
}
