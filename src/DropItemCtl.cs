using UnityEngine;

/// <summary>
/// A dropped pickup (tag "DropItemCtl"); mark is its minimap marker, made by Map.
/// </summary>
public class DropItemCtl : MonoBehaviour
{
	public GameObject mark = null;
}
