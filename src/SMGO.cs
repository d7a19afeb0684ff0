/*
 * Each frame it shows the user's BP, M and gold from Constant.Instance, with thousands separators
 * only for positive amounts.
 */
using UnityEngine;
using AssemblyCSharp;

public class SMGO : MonoBehaviour {

	public UILabel bp = null;
	public UILabel m = null;
	public UILabel gold = null;

	void LateUpdate () {
		
		long tempLong;
		
		tempLong = Constant.Instance.UserGetBP();
		// Zero and negative amounts use plain ToString, because "#,###" would turn 0 into an empty
		// string; 0 shows as "0" and 12345 as "12,345".
		if(0 >= tempLong)
			bp.text = tempLong.ToString();
		else
			bp.text = tempLong.ToString("#,###");
		
		tempLong = Constant.Instance.UserGetM();
		if(0 >= tempLong)
			m.text = tempLong.ToString();
		else
			m.text = tempLong.ToString("#,###");
		
		tempLong = Constant.Instance.UserGetGold();
		if(0 >= tempLong)
			gold.text = tempLong.ToString();
		else
			gold.text = tempLong.ToString("#,###");
	}
}
