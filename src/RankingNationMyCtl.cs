/*
 * Works like RankingCtl: it builds 50 RankOnClick rows stacked downward and registers itself as
 * TagMgr.RankingNationMyCtl.
 */
using UnityEngine;
using System.Collections.Generic;

public class RankingNationMyCtl : MonoBehaviour {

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
		TagMgr.RankingNationMyCtl = this;
		
		myNickName.text = string.Empty;
		myRank.text = string.Empty;
		myScore.text = string.Empty;
		
		Init();
	}
	
	void Init()
	{
		// Init runs only from Start; each call adds 50 more rows, and the list indexes assume one
		// call.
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
