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

	void Start()
	{
		DontDestroyOnLoad(this.gameObject);
	}

	/// <summary>
	/// A new mission: no items on the field, nothing picked up yet.
	/// </summary>
	public void Init()
	{
		dropItem.Clear();
		BP = 0;
		gold = 0;
		Mmoney = 0;
	}

	/// <summary>
	/// Places the pickup of Item_Consumable row index (an item spot); it shows on the minimap.
	/// </summary>
	public GameObject Create(int index, Vector3 pos, Quaternion rot)
	{
		if (index < 0 || index >= Objects.Length || Objects[index] == null)
		{
			Debug.Log("DropItemMgr Create Idx Error!:: " + index);
			return null;
		}

		GameObject obj = Instantiate(Objects[index], pos, rot) as GameObject;
		DropItemCtl item = obj.GetComponent<DropItemCtl>();
		item.itemIdx = index;
		dropItem.Add(item);
		return obj;
	}

	/// <summary>
	/// An item taken: its BP, gold and Mmoney go to the mission's rewards.
	/// </summary>
	public void AddCnt(int itemConsumableIdx)
	{
		BP += TableMgr.item_consumable[itemConsumableIdx].BP;
		gold += TableMgr.item_consumable[itemConsumableIdx].Gold;
		Mmoney += TableMgr.item_consumable[itemConsumableIdx].Mmoney;
	}
}
