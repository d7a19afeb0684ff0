using UnityEngine;

public static partial class Scenes
{
	/// <summary>The App42 test screens: no scene of their own, each is one object with its OnGUI script.</summary>
	static void RegisterTests()
	{
		TestScreen<GiftTest>();
		TestScreen<FacebookTest>();
		TestScreen<MessageQueueTest>();
	}

	static void TestScreen<T>() where T : Component
	{
		Engine.RegisterScene(typeof(T).Name, () => Wire.Show(Wire.Script<T>(typeof(T).Name).gameObject));
	}
}
