using System;
using UnityEngine;

public static partial class Scenes
{
	static void RegisterBattle()
	{
		Engine.RegisterScene("SoundMgr", SoundMgrScene);
		Engine.RegisterScene("AirplaneMgr", AirplaneMgrScene);
	}

	/// <summary>The manager root of an additive manager scene, tagged with the scene's name.</summary>
	static T Manager<T>(string name) where T : Component
	{
		return Wire.Script<T>(name, null, name);
	}

	/// <summary>Sound prefabs 0-99: a blank AudioSource each, with SoundCtl for the loops.</summary>
	static void SoundMgrScene()
	{
		SoundMgr mgr = Manager<SoundMgr>("SoundMgr");
		mgr.Objects = new GameObject[100];
		for (int i = 0; i < mgr.Objects.Length; i++)
			mgr.Objects[i] = Wire.Prefab("sound" + i, typeof(AudioSource), typeof(SoundCtl));
		Wire.Show(mgr.gameObject);
	}

	/// <summary>Fighters 0-15: AirplaneCtl for table row i, with the model's child transforms it names.</summary>
	static void AirplaneMgrScene()
	{
		Wire.Runtime(typeof(AirplaneCtl), "bombTargetBackup", "bombBar", "hideWall", "BWF_ef_cha01", "BWF_ef_cha02", "BWF_ef_cha07");
		AirplaneMgr mgr = Manager<AirplaneMgr>("AirplaneMgr");
		mgr.Objects = new GameObject[16];
		for (int i = 0; i < mgr.Objects.Length; i++) {
			GameObject plane = Wire.Prefab("fighter" + i, typeof(AirplaneCtl), typeof(Animation), typeof(Rigidbody), typeof(SphereCollider));
			plane.tag = "AirplaneCtl";
			plane.layer = LayerMask.NameToLayer("AIRPLANE");
			plane.GetComponent<AirplaneCtl>().tableIndex = i;
			mgr.Objects[i] = plane;
		}
		Wire.Show(mgr.gameObject);
	}
}
