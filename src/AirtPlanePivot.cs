/*
 * A component that carries one public integer, index, on its GameObject.
 */
using UnityEngine;

public class AirtPlanePivot : MonoBehaviour {

  public int index;
}
