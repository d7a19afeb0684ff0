/*
 * Builds a 50-row player ranking list under this object when it starts and registers itself in
 * TagMgr.RankingCtl. InitRankOnClick clears every row, and rankOnClick[i] belongs to the row at
 * position i.
 */
using UnityEngine;
using System.Collections.Generic;

public class RankingCtl : MonoBehaviour {

	public GameObject rank_slot = null;
		
	public UILabel myNickName = null;
	public UILabel myRank = null;
	public UILabel myScore = null;
	
	// rank list
	List<GameObject> objs = new List<GameObject>();
	public List<RankOnClick> rankOnClick = new List<RankOnClick>();

	public float posY = 435.0f;
	public float Height = 48.0f;
	
	// Use this for initialization
	void Start () {
		TagMgr.RankingCtl = this;
		
		myNickName.text = string.Empty;
		myRank.text = string.Empty;
		myScore.text = string.Empty;
		
		Init();
	}
	
	void Init()
	{
		// Row i sits at y = posY - i*Height, so with the defaults row 0 is at 435, row 1 at 387
		// and row 49 at -1917.
		for(int i = 0 ; i < 50 ; i++) {
			objs.Add(Instantiate(rank_slot, Vector3.zero, Quaternion.identity) as GameObject);
			objs[i].transform.parent = transform;
			objs[i].transform.localScale = Vector3.one;
			objs[i].transform.localPosition = new Vector3(0, posY - (i * Height), 0.0f);
			rankOnClick.Add(objs[i].GetComponent<RankOnClick>());
		}	
	}
	
	public void InitRankOnClick()
	{
		for(int i = 0 ; i < rankOnClick.Count ; i++) {
			rankOnClick[i].Init();
		}
		return;
	}
}
