/*
 * Sets `_TintColor` on each child renderer's material to the main-menu or the store colour; the
 * renderers are collected on the first `SetCloudColor` call and reused after that.
 */
using UnityEngine;
using P31;

public class MSCloudCtl : MonoBehaviour {
	// Color Code UI 기준	
	//Main Menu
	public Color mainColor = new Color32(120,120,120,90);
	//Store
	public Color storeColor = new Color32(103,88,68,52);
	
	private Renderer[] rend;
	
	void Start() {
		TagMgr.MSCloudCtl = this;
	}

	public void SetCloudColor( bool isMainMenu) {
		if(rend == null){
			rend = gameObject.GetComponentsInChildren<Renderer>();
		}
		for( int i = 0; i < rend.Length; ++i){
			rend[i].material.SetColor("_TintColor", isMainMenu ? mainColor:storeColor);
		}
	}
}
