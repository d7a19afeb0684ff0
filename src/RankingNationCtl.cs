/*
 * Builds the nation ranking list, 47 rows of RankNationOnClick, and registers itself in
 * TagMgr.RankingNationCtl. Start clears the player's own labels and the three summary entries, and
 * sets the player's flag from Constant.Instance.userLan.
 */
using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharp;

public class RankingNationCtl : MonoBehaviour {

	public GameObject rank_slot = null;
		
	public UILabel myNickName = null;
	public UISprite myNation = null;
	public UILabel myRank = null;
	public UILabel myScore = null;
	
	// rank list
	List<GameObject> objs = new List<GameObject>();
	public List<RankNationOnClick> rankOnClick = new List<RankNationOnClick>();

	public float posY = 435.0f;
	public float Height = 48.0f;
	
	public UISprite[] nation = new UISprite[3];
	public UILabel[] name = new UILabel[3];
	public UILabel[] score = new UILabel[3];
	
	void Start () {
		TagMgr.RankingNationCtl = this;
		
		if(null != myNickName)
			myNickName.text = string.Empty;
		// Only myNickName is checked for null here; myNation, myRank and myScore must be assigned.
		myNation.spriteName = Constant.Instance.userLan;
		myRank.text = string.Empty;
		myScore.text = string.Empty;
	
		// The loop length comes from nation, so name and score need at least as many entries as
		// nation.
		for(int i = 0 ; i < nation.Length ; i++) {
			nation[i].spriteName = string.Empty;
			name[i].text = string.Empty;
			score[i].text = string.Empty;
		}
		Init();
	}
	
	void Init()
	{
		// Row i is placed at posY - i*Height; with the defaults the last row, i = 46, lands at
		// -1773.
		for(int i = 0 ; i < 47 ; i++) {
			objs.Add(Instantiate(rank_slot, Vector3.zero, Quaternion.identity) as GameObject);
			objs[i].transform.parent = transform;
			objs[i].transform.localScale = Vector3.one;
			objs[i].transform.localPosition = new Vector3(0, posY - (i * Height), 0.0f);
			rankOnClick.Add(objs[i].GetComponent<RankNationOnClick>());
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
