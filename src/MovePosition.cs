/*
 * Holds a link to another MovePosition, so positions can form a chain.
 */
using UnityEngine;

public class MovePosition : MonoBehaviour {
	public MovePosition next;
}
