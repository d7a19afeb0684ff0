using System;
using UnityEngine;

public static partial class Scenes
{
	static void RegisterBattle()
	{
		Engine.RegisterScene("SoundMgr", SoundMgrScene);
		Engine.RegisterScene("AirplaneMgr", AirplaneMgrScene);
		foreach (string name in new[] { "GameScene", "GameScene_C_Tutorial", "GameScene_A_Tutorial" })
			Engine.RegisterScene(name, GameScene);
		Engine.RegisterScene("GameUIScene", GameUIScene);
		Wire.Runtime(typeof(Spot), "movePosition");
		Wire.Runtime(typeof(MovePosition), "next");
		Wire.Runtime(typeof(DropItemCtl), "mark");
		PoolScene<TerrainMgr>("TerrainMgr", 1, i => Wire.Template(Terrain()));
		PoolScene<SpotMgr>("SpotMgr", 14, i => Wire.Template(SpotSet(i)));
		PoolScene<SkyBoxMgr>("SkyBoxMgr", 1, i => Wire.Prefab("skybox" + i));
		PoolScene<NPCMgr>("NPCMgr", 35, Npc);
		PoolScene<EtcMgr>("EtcMgr", 2, i => Wire.Prefab(i == 1 ? "bombBar" : "etc" + i));
		PoolScene<EffectMgr>("EffectMgr", 30, i => Wire.Prefab("effect" + i));
		PoolScene<DropItemMgr>("DropItemMgr", 33, i => Pickup());
		PoolScene<BulletMgr>("BulletMgr", 5, Bullet);
	}

	/// <summary>A manager scene whose Objects[i] is the prefab make(i).</summary>
	static void PoolScene<T>(string name, int count, Func<int, GameObject> make) where T : Component
	{
		Engine.RegisterScene(name, () => {
			T mgr = Manager<T>(name);
			GameObject[] objects = new GameObject[count];
			for (int i = 0; i < count; i++)
				objects[i] = make(i);
			typeof(T).GetField("Objects").SetValue(mgr, objects);
			Wire.Show(mgr.gameObject);
		});
	}

	/// <summary>The battle camera rig (tag aniPosCam) with the main camera and aim bar, the game manager and the FPS readout.</summary>
	static void GameScene()
	{
		Wire.Show(Wire.Script<GameMgr>("GameMgr").gameObject);
		CameraCtl cam = Wire.Script<CameraCtl>("CameraCtl", null, "aniPosCam");
		cam.camers = Wire.Obj("camers", cam.transform).transform;
		cam.camers.gameObject.AddComponent<Animator>();
		GameObject main = Wire.Obj("mainCamers", cam.camers, "MainCamera");
		main.AddComponent<Camera>();
		main.AddComponent<GrayscaleEffect>();
		cam.mainCamers = main.transform;
		Wire.Script<AimbarCtl>("AimbarCtl", main.transform);
		Wire.Show(cam.gameObject);
		GameObject fps = Wire.Obj("FPS");
		fps.AddComponent<GUIText>();
		fps.AddComponent<FPS>();
		Wire.Show(fps);
	}

	/// <summary>
	/// The battle HUD. It stands far below the battlefield, so the button colliders touch nothing.
	/// The weapon buttons sit in the inGame panel, shown when the countdown ends.
	/// </summary>
	static void GameUIScene()
	{
		GameUIMgr ui = Wire.Script<GameUIMgr>("GameUIMgr");
		Transform t = ui.transform;
		t.position = new Vector3(0, -10000, 0);
		ui.gameObject.AddComponent<ScreenSizeCtl>();
		Wire.Obj("UICamera", t).AddComponent<Camera>();
		ui.inGame = Wire.Obj("inGame", t);
		ui.landing = Wire.Script<Landing>("Landing", t).gameObject;
		ui.touchScreen = Wire.Script<TouchScreen>("TouchScreen", t).gameObject;
		ui.tutorial = TutorialTips(t);
		ui.inGame_touchMe = Wire.Script<TouchMe>("TouchMe", t).gameObject;
		ui.gyroSetting = Wire.Script<Gyrosetting>("Gyrosetting", t).gameObject;
		ui.pause = Wire.Script<Pause>("Pause", t).gameObject;
		ui.npcHpGreenBar = Wire.Prefab("npcHpGreenBar", typeof(NpcHpBar));
		ui.npcHpRedBar = Wire.Prefab("npcHpRedBar", typeof(NpcHpBar));
		ui._DropItemText = Wire.Prefab("DropItemText", typeof(DropItemText));

		Transform g = ui.inGame.transform;
		BtnGun gun = Wire.Script<BtnGun>("BtnGun", g);
		gun.guns = new UISprite[8];
		gun.cnt = Label("GunCnt", gun.transform);
		Wire.Script<BtnMissile>("BtnMissile", g).cnt = Label("MissileCnt", g);
		Wire.Script<BtnBomb>("BtnBomb", g).cnt = Label("BombCnt", g);
		BtnDummy dummy = Wire.Script<BtnDummy>("BtnDummy", g);
		dummy.cnt = Label("DummyCnt", g);
		dummy.gameObject.AddComponent<SphereCollider>();
		Wire.Script<BtnBoosterUp>("BtnBoosterUp", g);

		Wire.Script<AirPlaneHP>("AirPlaneHP", t).fBar = Wire.Obj("HPBar", t).AddComponent<UISprite>();
		MissionTimer timer = Wire.Script<MissionTimer>("MissionTimer", t);
		timer.gameObject.AddComponent<TweenScale>();
		timer.label = Label("Timer", timer.transform);
		Wire.Script<MissionClear>("MissionClear", t);
		Map map = Wire.Script<Map>("Map", t);
		map.point1 = Wire.Prefab("point1");
		map.point2 = Wire.Prefab("point2");
		map.point3 = Wire.Prefab("point3");
		map.mark = Wire.Prefab("mark");
		map.missionTarget = Wire.Prefab("missionTarget");
		BattleShop(ui);
		Wire.Show(ui.gameObject, ui.store_02);
	}

	/// <summary>
	/// The pause panel's battle-zone item buttons (items 3-7) with their prices, the BP / M / gold bar,
	/// the popups and the in-battle gold and M store (hidden until Pause_GoCash or Pause_GoCoin).
	/// </summary>
	static void BattleShop(GameUIMgr ui)
	{
		for (int i = 3; i <= 7; i++) {
			BattleZoneOnClick zone = Panel("zone" + i, ui.pause.transform, typeof(UISprite), typeof(TweenColor), typeof(BattleZoneOnClick)).GetComponent<BattleZoneOnClick>();
			zone.idx = i;
			zone.gmValue = Label("zone" + i + "Price", zone.transform);
		}
		ui.S_M_G = Panel("S_M_G", ui.transform, typeof(SMGO));
		ui._Popup = PopupPrefab();
		ui._WaitPopup = WaitPopupPrefab();
		GameObject popup = Wire.Obj("PopupIngame");
		PopupIngame ingame = popup.AddComponent<PopupIngame>();
		ingame.icons = new GameObject[4];
		Wire.Template(popup);
		foreach (GameObject icon in ingame.icons)
			icon.SetActive(false);
		ui._PopupIngame = popup;
		ui.store_02 = GoldStore(ui.transform, out ui.UIGrid_G, out ui.UIGrid_M);
	}

	/// <summary>The gold and M store (store_02): gold packs 0-5 in UIGrid_G, M packs 0-5 in UIGrid_M.</summary>
	static GameObject GoldStore(Transform parent, out GameObject grid_G, out GameObject grid_M)
	{
		GameObject store = Panel("store_02", parent, typeof(Store02));
		grid_G = Panel("UIGrid_G", store.transform);
		grid_M = Panel("UIGrid_M", store.transform);
		for (int i = 0; i < 6; i++) {
			Panel("gold" + i, grid_G.transform, typeof(GoldOnClick)).GetComponent<GoldOnClick>().idx = i;
			Panel("mpack" + i, grid_M.transform, typeof(MMoneyOnClick)).GetComponent<MMoneyOnClick>().idx = i;
		}
		return store;
	}

	/// <summary>The tutorial panel: its four tips, each with its texts, so the screen shows the tip that is up.</summary>
	static GameObject TutorialTips(Transform parent)
	{
		Tutorial tutorial = Wire.Script<Tutorial>("Tutorial", parent);
		Transform tip = (tutorial.tutorial_tip01 = Wire.Obj("tip01", tutorial.transform)).transform;
		tutorial.textIdx98 = Label("textIdx98", tip);
		tutorial.textIdx99 = Label("textIdx99", tip);
		tutorial.textIdx83 = Label("textIdx83", tip);
		tutorial.textIdx101 = Label("textIdx101", (tutorial.tutorial_tip02 = Wire.Obj("tip02", tutorial.transform)).transform);
		tutorial.textIdx117 = Label("textIdx117", (tutorial.tutorial_tip03 = Wire.Obj("tip03", tutorial.transform)).transform);
		tutorial.textIdx118 = Label("textIdx118", (tutorial.tutorial_tip04 = Wire.Obj("tip04", tutorial.transform)).transform);
		return tutorial.gameObject;
	}

	/// <summary>The mission list's three slots: a title each, with its "Locked" and "Cleared" marks; and its start button.</summary>
	static void MissionSlots(MissionInfoCtl info)
	{
		info.missionTitle = new UILabel[3];
		info.missionLock = new GameObject[3];
		info.missionClear = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			info.missionTitle[i] = Label("mission" + i, info.transform);
			(info.missionLock[i] = Label("locked" + i, info.missionTitle[i].transform).gameObject).GetComponent<UILabel>().text = "Locked";
			(info.missionClear[i] = Label("cleared" + i, info.missionTitle[i].transform).gameObject).GetComponent<UILabel>().text = "Cleared";
		}
		(info.missionStart = Wire.Obj("start", info.transform)).AddComponent<UILabel>().text = "Start";
	}

	static UILabel Label(string name, Transform parent)
	{
		return Wire.Obj(name, parent).AddComponent<UILabel>();
	}

	/// <summary>Terrain 0: the ground plane (tags Ground and Terrain) of a 2000 x 2000 field, fenced by four huge spheres.</summary>
	static GameObject Terrain()
	{
		GameObject t = Wire.Obj("terrain0");
		t.AddComponent<TerrainCtl>();
		Wire.Obj("Ground", t.transform, "Ground").AddComponent<Collider>();
		Wire.Obj("Terrain", t.transform, "Terrain").AddComponent<Collider>();
		const float R = 100000f;
		Fence(t, new Vector3(-R, 0, 1000), 90);
		Fence(t, new Vector3(2000 + R, 0, 1000), -90);
		Fence(t, new Vector3(1000, 0, -R), 0);
		Fence(t, new Vector3(1000, 0, 2000 + R), 180);
		return t;
	}

	/// <summary>A fence: a sphere so big its edge is a wall, turned to face the field.</summary>
	static void Fence(GameObject terrain, Vector3 center, float yaw)
	{
		GameObject f = Wire.Obj("Fence", terrain.transform, "Fence");
		f.transform.position = center;
		f.transform.rotation = Quaternion.Euler(0, yaw, 0);
		SphereCollider c = f.AddComponent<SphereCollider>();
		c.radius = 100000f;
		c.isTrigger = true;
	}

	/// <summary>NPC table row i: NPCCtl with its fire point above the ground and a sphere collider.</summary>
	static GameObject Npc(int i)
	{
		GameObject n = Wire.Obj("npc" + i);
		NPCCtl npc = n.AddComponent<NPCCtl>();
		npc.tableIndex = i;
		npc.weapon1 = Wire.Obj("weapon1", n.transform).transform;
		npc.weapon1.localPosition = new Vector3(0, 6, 0);
		SphereCollider c = n.AddComponent<SphereCollider>();
		c.center = new Vector3(0, 6, 0);
		c.radius = 5f;
		return Wire.Template(n);
	}

	/// <summary>Bullet i (0 gun, 1-2 NPC weapons, 3 rocket, 4 bomb): BulletCtl adds its flight script.</summary>
	static GameObject Bullet(int i)
	{
		GameObject b = Wire.Prefab("bullet" + i, typeof(BulletCtl), typeof(SphereCollider));
		b.tag = "BulletCtl";
		b.GetComponent<BulletCtl>().tableIndex = i;
		b.GetComponent<SphereCollider>().isTrigger = true;
		b.GetComponent<SphereCollider>().radius = 2f;
		if (i == 3)
			b.AddComponent<Rigidbody>().useGravity = false;
		return b;
	}

	/// <summary>
	/// NPC spots (row, x, y, z) of spot sets 0-5 (the enemy is side 2) and of the tutorial (6): each
	/// mission's targets on the flight line ahead of the player, grouped so a bomb takes a cluster.
	/// Kill, move and kill, escort, score, air kill, ground targets, tutorial checkpoints (row 34: shot
	/// down, they count for the move objective; seven, so the tutorial's tips at 1 and 5 come mid-flight).
	/// </summary>
	static readonly int[][][] Units = {
		new[] { new[] { 17, 990, 0, 250 }, new[] { 17, 1010, 0, 250 }, new[] { 17, 1000, 0, 240 }, new[] { 17, 1000, 0, 260 }, new[] { 20, 1000, 0, 250 },
			new[] { 18, 990, 0, 450 }, new[] { 18, 1010, 0, 450 }, new[] { 18, 1000, 0, 440 }, new[] { 18, 1000, 0, 460 }, new[] { 20, 995, 0, 450 }, new[] { 20, 1005, 0, 450 } },
		new[] { new[] { 34, 1000, 60, 200 }, new[] { 34, 1000, 60, 250 }, new[] { 34, 1000, 60, 350 }, new[] { 34, 1000, 60, 400 }, new[] { 34, 1000, 60, 450 },
			new[] { 23, 990, 0, 650 }, new[] { 23, 1010, 0, 650 }, new[] { 24, 1000, 0, 640 }, new[] { 24, 1000, 0, 660 } },
		new[] { new[] { 17, 1020, 0, 400 }, new[] { 17, 1030, 0, 410 }, new[] { 17, 1020, 0, 420 }, new[] { 17, 1030, 0, 430 } },
		new[] { new[] { 17, 990, 0, 250 }, new[] { 17, 1010, 0, 250 }, new[] { 17, 1000, 0, 240 }, new[] { 17, 1000, 0, 260 }, new[] { 20, 995, 0, 250 }, new[] { 20, 1005, 0, 250 },
			new[] { 17, 990, 0, 450 }, new[] { 17, 1010, 0, 450 }, new[] { 17, 1000, 0, 440 }, new[] { 17, 1000, 0, 460 }, new[] { 20, 995, 0, 450 }, new[] { 20, 1005, 0, 450 },
			new[] { 22, 990, 0, 650 }, new[] { 22, 1010, 0, 650 }, new[] { 22, 1000, 0, 640 }, new[] { 22, 1000, 0, 660 }, new[] { 22, 1000, 0, 650 } },
		new[] { new[] { 27, 960, 60, 500 }, new[] { 27, 1040, 60, 500 }, new[] { 27, 980, 60, 600 }, new[] { 27, 1020, 60, 600 }, new[] { 28, 1000, 60, 700 }, new[] { 28, 1000, 60, 800 } },
		new[] { new[] { 25, 990, 0, 300 }, new[] { 25, 1010, 0, 300 }, new[] { 26, 1000, 0, 290 }, new[] { 26, 1000, 0, 310 },
			new[] { 31, 990, 0, 500 }, new[] { 31, 1010, 0, 500 }, new[] { 32, 1000, 0, 510 }, new[] { 33, 990, 0, 700 }, new[] { 33, 1010, 0, 700 } },
		new[] { new[] { 34, 1000, 60, 200 }, new[] { 34, 1000, 60, 250 }, new[] { 34, 1000, 60, 350 }, new[] { 34, 1000, 60, 400 }, new[] { 34, 1000, 60, 450 },
			new[] { 34, 1000, 60, 550 }, new[] { 34, 1000, 60, 600 } },
	};

	/// <summary>
	/// Spot set i (a Mission_Spot): the player start at (1000, 60, 100) heading +z, two BP pickups
	/// on the line, the units of Units. Sets 6-11 are 0-5 with the sides swapped; 12 and 13 are the
	/// tutorials. In set 2 (8) three friendly trucks drive up the line to be escorted, past the enemy
	/// infantry beside it (in a bomb's reach), to the end of their path at (1000, 0, 500).
	/// </summary>
	static GameObject SpotSet(int i)
	{
		GameObject set = Wire.Obj("spot" + i);
		set.AddComponent<SpotCtl>();
		Place(set, 0, -1, new Vector3(1000, 60, 100));
		Place(set, 3, 13, new Vector3(1000, 60, 300));
		Place(set, 3, 14, new Vector3(1000, 60, 520));
		int k = i < 12 ? i % 6 : 6;
		Func<int, int> side = r => i < 6 || r == 34 ? r : r < 17 ? r + 17 : r - 17;
		foreach (int[] u in Units[k])
			Place(set, 1, side(u[0]), new Vector3(u[1], u[2], u[3]));
		for (int n = 0; k == 2 && n < 3; n++)
			Place(set, 1, side(3), new Vector3(990 + 10 * n, 0, 200), new Vector3(1000, 0, 400), new Vector3(1000, 0, 500));
		return set;
	}

	/// <summary>A spot for every difficulty; an NPC with a path gets the MovePosition chain.</summary>
	static void Place(GameObject set, int type, int index, Vector3 pos, params Vector3[] path)
	{
		Spot s = Wire.Script<Spot>("spot", set.transform);
		s.type = type;
		s.index = index;
		s.normal = s.hard = s.extreme = true;
		s.transform.localPosition = pos;
		for (int i = path.Length - 1; i >= 0; i--) {
			MovePosition m = Wire.Script<MovePosition>("move", set.transform);
			m.transform.localPosition = path[i];
			m.next = s.movePosition;
			s.movePosition = m;
		}
	}

	/// <summary>A pickup floating at flight height: the fighter takes it by flying through.</summary>
	static GameObject Pickup()
	{
		GameObject p = Wire.Prefab("pickup", typeof(DropItemCtl), typeof(SphereCollider));
		p.tag = "DropItemCtl";
		p.GetComponent<SphereCollider>().isTrigger = true;
		p.GetComponent<SphereCollider>().radius = 8f;
		return p;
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

	/// <summary>Fighters 0-15: AirplaneCtl for table row i in a fighter-sized collider (5 m, as the NPCs), with the model's child transforms it names.</summary>
	static void AirplaneMgrScene()
	{
		Wire.Runtime(typeof(AirplaneCtl), "bombTargetBackup", "bombBar", "hideWall", "BWF_ef_cha01", "BWF_ef_cha02", "BWF_ef_cha07");
		AirplaneMgr mgr = Manager<AirplaneMgr>("AirplaneMgr");
		mgr.Objects = new GameObject[16];
		for (int i = 0; i < mgr.Objects.Length; i++) {
			GameObject plane = Wire.Prefab("fighter" + i, typeof(AirplaneCtl), typeof(Animation), typeof(Rigidbody), typeof(SphereCollider));
			plane.GetComponent<SphereCollider>().radius = 5f;
			plane.tag = "AirplaneCtl";
			plane.layer = LayerMask.NameToLayer("AIRPLANE");
			plane.GetComponent<AirplaneCtl>().tableIndex = i;
			plane.GetComponent<Animation>()["Idle"].wrapMode = WrapMode.Loop;
			mgr.Objects[i] = plane;
		}
		Wire.Show(mgr.gameObject);
	}
}
