using UnityEngine;

/// <summary>
/// The builders of the scenes the code loads: each makes what that scene's scripts look up or bind.
/// The builders are split by part: start and menu (MenuScenes), battle (BattleScenes), App42 test
/// screens (TestScenes).
/// </summary>
public static partial class Scenes
{
	public static void RegisterAll()
	{
		RegisterMenu();
		RegisterBattle();
		RegisterTests();
	}
}
