/*
 * A difficulty selector button. The static DifficultyLevel is shared by all buttons. Select sets
 * it to this button's modeIdx and refreshes the mission info. Each LateUpdate gives the selected
 * button its authored tween colors, while the other buttons tween from their base color to that
 * same color and so do not change.
 */
using UnityEngine;

public class DifficultyBtn : MonoBehaviour {

  public int modeIdx;
  public static int DifficultyLevel;
  public AudioClip clip;

  UISprite sprite;
  Color color;
  TweenColor tweenColor;

  Color from;
  Color to;

  void Awake () {
    sprite = gameObject.GetComponent<UISprite>();
    color = sprite.color;
    tweenColor = gameObject.GetComponent<TweenColor>();
    from = tweenColor.from;
    to = tweenColor.to;
  }

  void LateUpdate () {
    if(DifficultyLevel == modeIdx){
      tweenColor.from = from;
      tweenColor.to = to;
    }
    else{
      tweenColor.from = color;
      tweenColor.to = color;
    }
  }

  public void Select(){
    NGUITools.PlaySound (clip);

    DifficultyLevel = modeIdx;
    TagMgr.MissionInfoCtl.UpdateMission();
  }
}
