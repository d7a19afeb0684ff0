/// <summary>
/// text_ui rows of the fixed labels on the result and gyro screens.
/// </summary>
public enum Define
{
	U_Setting = 125,
	U_Mission,
	U_Destroy,
	U_Item,
	U_Weapon,
	U_MK_Lobby,
	U_MK_RESTART,
	U_MissionSelect,
}
