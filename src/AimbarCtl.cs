/*
 * Aim marker that registers itself, remembers its starting size and switches between a normal and
 * an enlarged, recolored look through SetAimColor.
 */
using UnityEngine;

public class AimbarCtl : MonoBehaviour
{
	private Renderer[] rend; 
	private float baseScale;
	
	public Color startColor		= new Color32(255,255,255,196);
	public Color endColor		= new Color32(255,0,0,196);
	
	void Start ()
	{
		TagMgr.AimbarCtl = this;
		baseScale = transform.localScale.x;
		rend = gameObject.GetComponentsInChildren<Renderer>();
		SetAimColor(false);
	}
	
	public void SetAimColor(bool isActive)
	{
		if(rend == null)
		{
			rend = gameObject.GetComponentsInChildren<Renderer>();
		}
		
		for(int i=0;i<rend.Length;i++)
		{
			rend[i].material.SetColor("_TintColor", isActive ? endColor : startColor);
		}
		
		if(isActive){
			// Scale is rebuilt from the x value alone, so y and z become equal to it; e.g.
			// baseScale 2 gives 3,3,3 when active and 2,2,2 otherwise.
			transform.localScale = new Vector3(baseScale*1.5f,baseScale*1.5f,baseScale*1.5f);
		}
		else
		{
			transform.localScale = new Vector3(baseScale,baseScale,baseScale);
		}
		
		
		
	}
	
}
