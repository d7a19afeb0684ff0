using UnityEngine;

/// <summary>
/// Eases the marker toward the fire point of the player's plane each frame.
/// </summary>
public class Ami : MonoBehaviour
{
	private float		damping		=	1.0f;
	void Start ()
	{
		TagMgr.Ami = this;
	}
	
	void LateUpdate ()
	{
		Vector3 vecPos = TagMgr.GameUICam.WorldToViewportPoint(TagMgr.AirplaneCtl.w1_plane_dy_fire01.position);
		Debug.Log(vecPos);
		// The viewport coordinate is scaled to pixels and flipped against the screen height to match
		// the UI's downward local axis.
		vecPos = new Vector3(vecPos.x * Screen.width, -(Screen.height - vecPos.y * Screen.height), 0);
		
		// With damping 1 the marker covers about deltaTime of the remaining distance per frame, so
		// it trails behind.
		transform.localPosition = Vector3.Lerp(transform.localPosition, vecPos, Time.deltaTime * damping);
		
	}
}
