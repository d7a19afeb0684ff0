using UnityEngine;

/// <summary>
/// A dropped pickup (tag "DropItemCtl"); mark is its minimap marker, made by Map. The player's
/// fighter flying into it takes the item.
/// </summary>
public class DropItemCtl : MonoBehaviour
{
	public GameObject mark = null;

	//Item_Consumable 인덱스, DropItemMgr.Create 가 정함
	[System.NonSerialized]
	public int itemIdx = -1;

	void OnTriggerEnter(Collider other)
	{
		if (!TagMgr.isAirplane(other.transform.tag))
		{
			return;
		}

		TagMgr.DropItemMgr.AddCnt(itemIdx);
		TagMgr.DropItemMgr.dropItem.Remove(this);
		TagMgr.GameUIMgr.CreateDropItemText(string.Format(TableMgr.Text_UIGetText(97), TableMgr.Item_Consumable_Name(itemIdx)));

		if (-1 < TableMgr.item_consumable[itemIdx].EffectIndex)
		{
			TagMgr.EffectMgr.Create(TableMgr.item_consumable[itemIdx].EffectIndex, transform.position);
		}

		if (null != mark)
		{
			Destroy(mark);
		}
		Destroy(gameObject);
	}
}
