using UnityEngine;

/// <summary>
/// The builders of the scenes the code loads: each makes what that scene's scripts look up or bind.
/// </summary>
public static class Scenes
{
	public static void RegisterAll()
	{
	}
}
