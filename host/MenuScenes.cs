/*
 * Registers and builds the start, loading and lobby scenes, each when its name is loaded. The
 * lobby builder creates MainUIMgr's panels as inactive children, adds each panel's scripts and
 * sets the fields and indices those scripts read, then calls Wire.Show once on the root. Show
 * fills every other Unity-object field with a blank placeholder and activates the tree, except the
 * panels it is given, which stay hidden until the code shows them. The popup templates, the gold
 * store and the mission slots are shared with the battle HUD builder.
 */
using System;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// These names are the ones Application.LoadLevel is called with; Program loads LoginUIScene
	/// when no scene is named on the command line.
	/// </summary>
	static void RegisterMenu()
	{
		Engine.RegisterScene("LoginUIScene", LoginUIScene);
		Engine.RegisterScene("LoadingUIScene", LoadingUIScene);
		Engine.RegisterScene("MainUIScene", MainUIScene);
	}

	/// <summary>The popup templates every menu manager instantiates.</summary>
	static GameObject PopupPrefab()
	{
		// Each call makes a separate template, so every manager that asks gets its own copy.
		return Wire.Prefab("Popup", typeof(UIPanel), typeof(Popup));
	}

	static GameObject WaitPopupPrefab()
	{
		return Wire.Prefab("WaitPopup", typeof(WaitPopup));
	}

	/// <summary>The first scene: the logo, sign-in and the analytics tracker.</summary>
	static void LoginUIScene()
	{
		// Show returns the now-active object, so GoogleAnalyticsV3 is added after activation and
		// its Awake runs as soon as it is added.
		Wire.Show(Wire.Obj("GAv3")).AddComponent<GoogleAnalyticsV3>();
		LogoUIMgr logo = Wire.Script<LogoUIMgr>("LogoUIMgr");
		logo._Popup = PopupPrefab();
		logo._WaitPopup = WaitPopupPrefab();
		// Show comes last so LogoUIMgr wakes with both popup fields already set rather than with
		// Fill's blank placeholders.
		Wire.Show(logo.gameObject);
	}

	static void LoadingUIScene()
	{
		Wire.Show(Wire.Script<LoadingMgr>("LoadingMgr").gameObject);
		Wire.Show(Wire.Script<LoadingBar>("LoadingBar").gameObject);
	}

	/// <summary>A panel object under parent carrying the given scripts.</summary>
	static GameObject Panel(string name, Transform parent, params Type[] scripts)
	{
		// The panel starts inactive and becomes active only when a Show on its root reaches it.
		GameObject go = Wire.Obj(name, parent);
		foreach (Type t in scripts)
			go.AddComponent(t);
		return go;
	}

	/// <summary>The lobby: MainUIMgr with its panels and the scripts on them.</summary>
	static void MainUIScene()
	{
		// The tables must load first, because the length of shop_fighter sets how many store slots
		// and plane textures are built below.
		TableMgr.LoadAll();
		MainUIMgr mgr = Wire.Script<MainUIMgr>("MainUIMgr");
		Transform root = mgr.transform;
		mgr._Popup = PopupPrefab();
		mgr._WaitPopup = WaitPopupPrefab();
		mgr.GoogleIABEventListener = Wire.Prefab("GoogleIABEventListener", typeof(MyGoogleIABEventListener));

		mgr.PleaseUpdateNewVersion = Panel("PleaseUpdateNewVersion", root);
		mgr.main = Panel("main", root, typeof(Main), typeof(plane_popup), typeof(GooglePlayCtl));
		mgr.SMGO = Panel("SMGO", root, typeof(SMGO));
		Panel("MSCloud", root, typeof(MSCloudCtl));
		mgr.mainpivot = Panel("mainpivot", root, typeof(MainPivot));
		// The pivot is an inactive prefab template, not a child of the scene.
		mgr.mainpivot.GetComponent<MainPivot>().pivot = Wire.Prefab("pivot", typeof(AirtPlanePivot));

		mgr.mission = Panel("mission", root);
		mgr.mission_ep = Panel("mission_ep", mgr.mission.transform, typeof(Episode));
		// Builds four episode buttons with epIndex 0 to 3 under mission_ep.
		for (int i = 0; i < 4; i++)
			Panel("episode" + i, mgr.mission_ep.transform, typeof(UISprite), typeof(EpisodeOnClick)).GetComponent<EpisodeOnClick>().epIndex = i;
		mgr.mission_info = Panel("mission_info", mgr.mission.transform, typeof(MissionInfoCtl));
		MissionSlots(mgr.mission_info.GetComponent<MissionInfoCtl>());
		for (int i = 0; i < 3; i++)
			Panel("difficulty" + i, mgr.mission_info.transform, typeof(UISprite), typeof(TweenColor), typeof(DifficultyBtn)).GetComponent<DifficultyBtn>().modeIdx = i;
		mgr.custom_mission = Panel("custom_mission", root, typeof(CustomCtl), typeof(CustomMission), typeof(EpisodeCustomMissions));
		CustomCtl custom = mgr.custom_mission.GetComponent<CustomCtl>();
		// The list's two button templates, with their three difficulty stars; a serialized list starts empty.
		Func<string, GameObject> customButton = n => {
			CustomOnClick b = Wire.Script<CustomOnClick>(n);
			b.stars = new UISprite[3];
			return Wire.Template(b.gameObject);
		};
		custom.mission_01 = customButton("mission_01");
		custom.mission_02 = customButton("mission_02");
		custom.idxs = new System.Collections.Generic.List<int>();

		mgr.store_01 = Panel("store_01", root, typeof(Store), typeof(StoreCtl));
		StoreCtl storeCtl = mgr.store_01.GetComponent<StoreCtl>();
		storeCtl.objects = new GameObject[TableMgr.shop_fighter.Length];
		for (int i = 0; i < storeCtl.objects.Length; i++) {
			storeCtl.objects[i] = Panel("storeSlot" + i, mgr.store_01.transform, typeof(UISprite), typeof(TweenColor), typeof(StoreOnClick));
			// Slot i's click script carries index i; its "Purchased" label is a child of the slot
			// and is linked back through purch.
			storeCtl.objects[i].GetComponent<StoreOnClick>().idx = i;
			GameObject purch = Panel("purch" + i, storeCtl.objects[i].transform, typeof(UILabel));
			purch.GetComponent<UILabel>().text = "Purchased";
			storeCtl.objects[i].GetComponent<StoreOnClick>().purch = purch;
		}
		Store store = mgr.store_01.GetComponent<Store>();
		store.planes = new Texture[TableMgr.shop_fighter.Length];
		for (int i = 0; i < store.planes.Length; i++)
			store.planes[i] = new Texture2D(1, 1) { name = TableMgr.shop_fighter[i].Icon };
		store.store_info_popup = Panel("store_info_popup", mgr.store_01.transform, typeof(storeinfo_popup));
		store.store_info_popup.GetComponent<storeinfo_popup>().p_Grande = new UISprite[5];
		mgr.storepivot = Panel("storepivot", root, typeof(StorePivot));
		mgr.store_02 = GoldStore(root, out mgr.UIGrid_G, out mgr.UIGrid_M);

		mgr.option = Panel("option", root, typeof(Option));
		// Reflection finds every public UISprite field of Option whose name ends in "Spr" and
		// gives it a child button sprite named after the field. Other UISprite fields are left for
		// Fill.
		foreach (System.Reflection.FieldInfo f in typeof(Option).GetFields())
			if (f.FieldType == typeof(UISprite) && f.Name.EndsWith("Spr"))
				f.SetValue(mgr.option.GetComponent<Option>(), Panel(f.Name, mgr.option.transform, typeof(UISprite), typeof(UIButton)).GetComponent<UISprite>());
		// The sign-in and sign-out buttons carry their captions, so the screen tells which one shows.
		Option option = mgr.option.GetComponent<Option>();
		(option.signIn = Panel("signIn", mgr.option.transform, typeof(UILabel))).GetComponent<UILabel>().text = "Sign in";
		(option.signOut = Panel("signOut", mgr.option.transform, typeof(UILabel))).GetComponent<UILabel>().text = "Sign out";
		mgr.Profile = Panel("Profile", root, typeof(Profile));
		// The nickname box: its input shows the typed text on its own label.
		Profile profile = mgr.Profile.GetComponent<Profile>();
		UIInput nickInput = Panel("nickInput", (profile.InputNickName = Panel("InputNickName", mgr.Profile.transform)).transform, typeof(UILabel), typeof(UIInput)).GetComponent<UIInput>();
		nickInput.label = nickInput.GetComponent<UILabel>();

		mgr.Rank = Panel("Rank", root, typeof(Rank));
		mgr.allRank = Panel("allRank", mgr.Rank.transform, typeof(RankingCtl));
		// Each of the three lists gets its own rank_slot template. They share the same name and
		// differ only in their click script.
		mgr.allRank.GetComponent<RankingCtl>().rank_slot = Wire.Prefab("rank_slot", typeof(RankOnClick));
		mgr.nationRank = Panel("nationRank", mgr.Rank.transform, typeof(RankingNationCtl));
		mgr.nationRank.GetComponent<RankingNationCtl>().rank_slot = Wire.Prefab("rank_slot", typeof(RankNationOnClick));
		mgr.nationMyRank = Panel("nationMyRank", mgr.Rank.transform, typeof(RankingNationMyCtl));
		mgr.nationMyRank.GetComponent<RankingNationMyCtl>().rank_slot = Wire.Prefab("rank_slot", typeof(RankOnClick));

		mgr.campChoice = Panel("campChoice", root, typeof(CampChoice));
		mgr.choice_camp_pop = Panel("choice_camp_pop", root, typeof(choice_camp_pop));
		// Only the root and the panels not listed here become active. The listed ones, including
		// the store info popup, keep their scripts asleep until the code activates them.
		Wire.Show(mgr.gameObject, mgr.mission, mgr.mission_info, mgr.custom_mission, mgr.store_01, store.store_info_popup, mgr.storepivot, mgr.store_02, mgr.option, mgr.Profile, mgr.Rank,
			mgr.campChoice, mgr.choice_camp_pop, mgr.PleaseUpdateNewVersion);
		// The signed-in player's heart timers (userName, docId).
		Wire.Show(Wire.Script<HeartTimerMgr>("HeartTimerMgr").gameObject);
	}
}
