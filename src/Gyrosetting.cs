using UnityEngine;

public class Gyrosetting : MonoBehaviour
{
	public UILabel settingLable;
	
	// Update is called once per frame
	void LateUpdate () {
        // The label is reassigned every frame, so a language change shows without reopening this
        // screen.
        settingLable.text = TableMgr.Text_UIGetText((int)Define.U_Setting);
	}
}
