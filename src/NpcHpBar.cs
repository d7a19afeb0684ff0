/*
 * Sets the front sprite's fill to current HP over maximum HP; for example, 30 of 120 gives 0.25.
 */
using UnityEngine;

public class NpcHpBar : MonoBehaviour {

  public UISprite f;
  public UISprite b;

  public void SetBar(float curhp, float maxhp) {
    f.fillAmount = curhp / maxhp;
  }
}
