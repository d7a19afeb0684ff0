/*
 * Refreshes the store title label from the text table every frame.
 */
using UnityEngine;
using AssemblyCSharp;

public class Store02 : MonoBehaviour
{
	public UILabel storeLable;

	void LateUpdate()
	{
		storeLable.text = TableMgr.Text_UIGetText(5);	// 상점
	}
}
