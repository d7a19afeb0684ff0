using UnityEngine;

/// <summary>
/// Google Play billing listener; GoldOnClick starts the purchase of the chosen gold pack through it.
/// </summary>
public class MyGoogleIABEventListener : MonoBehaviour
{
	public void consumeProduct()
	{
	}
}
