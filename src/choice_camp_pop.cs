/*
 * Fills the camp-change popup's two labels from the text table once, when it starts.
 */
using UnityEngine;
using AssemblyCSharp;

public class choice_camp_pop : MonoBehaviour 
{
	public UILabel changeCamp;
	public UILabel ok;

	public void Start()
	{
		ok.text = TableMgr.Text_UIGetText(82);				// OK
		changeCamp.text = TableMgr.Text_UIGetText(124);
	}
}
