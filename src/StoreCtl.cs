/*
 * Shows only the shop entries of the player's group and sets the starting selection held in the
 * static selectidx, which the other store scripts read each frame.
 */
using UnityEngine;
using AssemblyCSharp;

public class StoreCtl : MonoBehaviour
{
	public GameObject[] objects;
	public static bool isPress;

	public static int selectidx = 0;

	void Awake()
	{
		TagMgr.StoreCtl = this;
		Reset();
	}

	public void Reset()
	{
		// objects needs one entry per shop_fighter row. Group 2 starts at half the table, e.g. 10
		// rows gives selectidx 5; any other group changes nothing.
		for (int cnt = 0; cnt < TableMgr.shop_fighter.Length; cnt++)
		{
			if (Constant.Instance.userGroup == 1)
			{
				if (TableMgr.shop_fighter[cnt].Group != Constant.Instance.userGroup)
				{
					objects[cnt].SetActive(false);
				}
				else
				{
					objects[cnt].SetActive(true);
				}
				selectidx = 0;
			}
			else if (Constant.Instance.userGroup == 2)
			{
				if (TableMgr.shop_fighter[cnt].Group != Constant.Instance.userGroup)
				{
					objects[cnt].SetActive(false);
				}
				else
				{
					objects[cnt].SetActive(true);
				}
				selectidx = TableMgr.shop_fighter.Length / 2;
			}
		}
	}
}
