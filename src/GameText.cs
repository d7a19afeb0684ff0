/*
 * Shows a text-table entry on Start and hides its object after DeleteTime seconds.
 */
using UnityEngine;

public class GameText : MonoBehaviour
{
	public float	DeleteTime = 3.0f;
	public int		TextIdx = 111;
	
	public UILabel	textLable;
	
	private float	DeleteTimeBackup;
	
	void Start ()
	{
		DeleteTimeBackup = DeleteTime;
		if(-1 < TextIdx)
		{
			textLable.text = TableMgr.Text_UIGetText(TextIdx);
		}
	}
	
	
	void LateUpdate ()
	{
		DeleteTime -= Time.deltaTime;
		if(DeleteTime < 0)
		{
			// Restored first so the next activation waits a full period again.
			DeleteTime = DeleteTimeBackup;
			this.gameObject.SetActive(false);
		}
	}
}
