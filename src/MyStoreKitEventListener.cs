using UnityEngine;

/// <summary>
/// iOS store listener; the Android build uses MyGoogleIABEventListener.
/// </summary>
public class MyStoreKitEventListener : MonoBehaviour
{
}
