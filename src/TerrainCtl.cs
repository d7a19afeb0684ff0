/*
 * Registers the terrain, statically batches its children on Start, and tints child renderers on
 * request.
 */
using UnityEngine;

public class TerrainCtl : MonoBehaviour {
	[System.NonSerialized] private Renderer[] rend; 
	public int tableIndex = -1;
	
	void Start () 
	{
		TagMgr.TerrainCtl = this;
		StaticBatchingUtility.Combine (gameObject);
	}
	
	public void ChangeColor (Color color)
	{
		// Fetched on the first call only, so renderers added later are not tinted.
		if(rend == null)
		{
			rend = gameObject.GetComponentsInChildren<Renderer>();
		}
		
		for(int i=0;i<rend.Length;i++)
		{
			rend[i].material.SetColor("_Color",color);
		}
	}
}
