using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Drop items of the running mission and the rewards picked up (BP, gold, Mmoney).
/// </summary>
public class DropItemMgr : MonoBehaviour
{
	public GameObject[] Objects;
	public List<DropItemCtl> dropItem = new List<DropItemCtl>();

	public int BP = 0;
	public int gold = 0;
	public int Mmoney = 0;

	public void Init()
	{
	}

	public GameObject Create(int index, Vector3 pos, Quaternion rot)
	{
		return null;
	}

	public void AddCnt(int itemConsumableIdx)
	{
	}
}
