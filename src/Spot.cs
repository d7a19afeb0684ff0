/*
 * Spawns NPCs on a timer at this object's position and sends each toward movePosition, stopping
 * after spawnMax spawns. The pause flag freezes the countdown.
 */
using UnityEngine;

public class Spot : MonoBehaviour {
	public bool normal;
	public bool hard;
	public bool extreme;
	public int type = -1;
	public int index = -1;
	public float spawnTime = -1;
	/// <summary>
	/// The value -2000 marks the timer as not yet primed; it is set to spawnTime on the first
	/// frame.
	/// </summary>
	float spawnTimeCur = -2000;
	public int spawnMax = 5; //스폰 최대갯수
	int spawnCur = 0;
	public MovePosition movePosition;
	void LateUpdate () {
		if(TagMgr.GameMgr.isPause){
			return;
		}
		
		if(spawnTime!=-1)
		{
			if(spawnTimeCur==-2000)
			{
				spawnTimeCur = spawnTime;
			}
			spawnTimeCur-=Time.deltaTime;
			// With spawnTime 3 and spawnMax 5, spawns happen after about 3, 6, 9, 12 and 15
			// seconds of unpaused time, and only for type 1 with a target.
			if(spawnTimeCur<0 && spawnCur<spawnMax && type==1 && null!=movePosition)
			{
				spawnTimeCur = spawnTime;
				// Counted before Create, so a failed creation still uses up one spawn.
				++spawnCur;
				GameObject Obj = TagMgr.NPCMgr.Create(index, transform.position, transform.rotation);
				if(Obj!=null)
				{
					NPCCtl npcCtl = Obj.GetComponent<NPCCtl>();
					if(npcCtl!=null)
					{
						npcCtl.nextMovePos = movePosition;
						npcCtl.SetState(NPCCtl.STATE.MOVE);
					}
				}
				
				if(spawnCur>=spawnMax)
				{
					// Setting -1 turns the whole timer block off for good.
					spawnTime = -1;
				}
			}
		}
	}
	
}
