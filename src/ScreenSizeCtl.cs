/*
 * Keeps the child UI camera's orthographic size matched to the screen aspect every frame, and
 * publishes that camera through TagMgr on first use.
 */
using UnityEngine;

public class ScreenSizeCtl : MonoBehaviour
{
	private Camera uiCam;

	void ResetSize()
	{
		if (null == uiCam)
		{
			uiCam 				= gameObject.GetComponentInChildren< Camera >();
			TagMgr.GameUICam 	= uiCam;
		}
		// Equals (height/width)*16/9: 1.0 on a 16:9 screen, about 1.111 on 1920x1200.
		uiCam.orthographicSize = Screen.height / (Screen.width / 16.0f) / 9.0f;
	}
	void Awake()
	{
		ResetSize();
	}

	void LateUpdate()
	{
		ResetSize();
	}
}
