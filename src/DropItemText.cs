/*
 * Shows the text given to SetText and destroys its own object once deleteTime, 1.5 s by default,
 * has passed.
 */
using UnityEngine;

public class DropItemText : MonoBehaviour
{
	public UILabel text;
	public float	deleteTime = 1.5f;
	
	public void SetText(string t)
	{
		text.text = t;
	}
	
	
	void LateUpdate()
	{
		deleteTime -= Time.deltaTime;
		if(deleteTime < 0.0f)
		{
			GameObject.DestroyObject(this.gameObject);
		}
	}
}
