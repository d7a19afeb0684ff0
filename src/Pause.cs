/*
 * The pause menu. It shows the name and description of the consumable item at the static idx,
 * which Start resets to 3, along with fixed UI texts. Each Update turns on the buyOff overlay when
 * buying that item would have no effect.
 */
using UnityEngine;

public class Pause : MonoBehaviour {
  public static int idx = 3;
  public UILabel itemTitle;
  public UILabel itemInfo;
  public UILabel gyroSet;
  public UILabel AbortMission;
  public UILabel continueLable;
  public UILabel buy;
  public GameObject buyOff;

  void Awake(){
    TagMgr.Pause = this;
  }

  void Start () {
    idx = 3;

    buyOff.SetActive(false);

    TextUpdate();
  }

  public void TextUpdate(){

    itemTitle.text = TableMgr.Item_Consumable_Name(idx);
    itemInfo.text = TableMgr.Item_Consumable_Desc(idx);

    gyroSet.text = TableMgr.Text_UIGetText(108);
    AbortMission.text = TableMgr.Text_UIGetText(50);
    continueLable.text = TableMgr.Text_UIGetText(51);
    buy.text = TableMgr.Text_UIGetText(106);

  }

  void Update(){
    int i = idx;
    int gold = TableMgr.item_consumable[i].PriceGold;
    int m = TableMgr.item_consumable[i].PriceM;
    // buyOff turns on for type 1 when bombs and missiles are at the fighter's load, and for type 2
    // at full HP. For type 4 it turns on when avoidance time reaches the item's service time, and
    // for type 6 when protect is already on. Other types leave it unchanged.
    switch(TableMgr.item_consumable [i].ItemType) {
    case 1:
      if(TagMgr.AirplaneCtl.bombCnt >= TableMgr.fighter [TagMgr.AirplaneCtl.tableIndex].BombLoad && TagMgr.AirplaneCtl.missileCnt >= TableMgr.fighter [TagMgr.AirplaneCtl.tableIndex].RocketLoad)
        buyOff.SetActive(true);
      else{
        buyOff.SetActive(false);
      }
      break;
    case 2:
      if(TagMgr.AirplaneCtl.hp >= TableMgr.fighter [TagMgr.AirplaneCtl.tableIndex].HP)
        buyOff.SetActive(true);
      else
        buyOff.SetActive(false);
      break;
    case 3:
      break;
    case 4:
      if(TagMgr.AirplaneCtl.AvoidabilityTime >= TableMgr.item_consumable[i].ServiceTime)
        buyOff.SetActive(true);
      else
        buyOff.SetActive(false);
      break;
    case 5:
      break;
    case 6:
      if(TagMgr.MissionClear.Protect_OnOff)
        buyOff.SetActive(true);
      else
        buyOff.SetActive(false);
      break;
    case 7:
      break;
    case 8:
      break;
    case 9:
      break;
    }
  }
}
