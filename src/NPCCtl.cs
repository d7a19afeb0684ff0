using UnityEngine;

public class NPCCtl : MonoBehaviour
{
	//테이블 인덱스; /tabledata/npc/npc_info.bytes 파일에서 지정되는 오브젝트의프리팹 정보입니다.
	public int tableIndex = -1;

	//npc 체력; /tabledata/npc/npc_info.bytes 파일에서 지정된 체력이 디폴트값으로 셋팅됩니다.
	public int hp = 100;
	
	//무기 이펙트 위치
	public Transform weapon1;
	public Transform weapon2;
	public Transform effect1;

	//재질1(피격 이펙트 처리할때 사용)
	public Material mat1;

	//재질2(처치 이펙트 처리할때 사용)
	public Material mat2;

	//아이템 드랍 전담 변수
	[System.NonSerialized]
	public int item_ConsumableIdx = -1;

	//다음 이동 위치
	[System.NonSerialized]	
	public MovePosition nextMovePos;

	//npc 타켓
	[System.NonSerialized]
	public NPCCtl npcTarget;

	//플레이어 항공기 타켓
	[System.NonSerialized]		
	public AirplaneCtl airplaneTarget;

	//기차 선두 npc
	public static NPCCtl trainHead;
	
	//무기1 쿨타임
	float W1CoolTime;

	//무기2 쿨타임
	float W2CoolTime;
	
	//높낮이 처리용 리지드바디
	private Rigidbody r;

	///NPC의 현재 상태값
	private STATE state;

	//NPC의 상태값을 이전것으로 복구할때 사용
	private STATE statePre;
	
	//NPC의 움직임 속성을 변경 수정할때 사용
	private Animator animator;


	//헤드업 디스플레이 아이콘
	///돌아가는 원 파티클
	[System.NonSerialized]
	public GameObject mark;

	//npc의 hp바
	[System.NonSerialized]
	public GameObject hpbar;

	//npc의 hp 관리를 위해 사용됨.
	[System.NonSerialized]
	public NpcHpBar npcHpBar;

	//npc의 비주얼 제어를 위해 사용됨.
	[System.NonSerialized]
	private Renderer[] rend;

	//미션으로 등록된 npc의 표시
	[System.NonSerialized]
	public GameObject icon;

	//아이템 드랍용 heart 표시
	[System.NonSerialized]
	public GameObject dropItem;

	[System.NonSerialized]
	private SphereCollider c;

	//npc의 유닛 종류 열거형 변수 - STATE 와 혼동 주의
	public enum CLASS_IDX
	{
		IDX00,		//level 1,	0 	보병		: 		
		IDX01,		//level 1,	1 	보병-기관총	: 		
		IDX02,		//level 2,	0 	보병(RPG)	: 		
		IDX03,		//level 2,	1 	경차  		: 		
		IDX04,		//level 3,	0 	장갑차(MG)	: 		
		IDX05,		//level 3,	1 	장갑차(MG)	: 		
		IDX06,		//level 4,	0 	전차(MG)	: 		
		IDX07,		//level 4,	1 	전차(Cannon):	960
		IDX08,		//level 5,	0 	대공개틀링	: 		
		IDX09,		//level 5,	1 	대공미사일	: 		
		IDX10,		//level 6,	0	전투기	: 		
		IDX11,		//level 6,	1	폭격기	: 		
		IDX12,		//level 6,	2	전투헬기	: 		
		IDX13,		//level 6,	3	수송헬기	: 		
		IDX14,		//level 7,	0	고정무기	: 		
		IDX15,		//level 7,	1	방어포탑	: 		
		IDX16,		//level 7,	2	탄약고	: 		
		CNT
	};

	//npc의 상태값 확인하는 열거형 변수 - CLASS_IDX 와 혼동 주의
	public enum STATE
	{
		/// 대기상태
		IDLE,
		/// 이동 초기
		MOVE,
		/// 이동 끝
		MOVE_OK,
		/// 공격
		ATTACK,

		/// 타켓 찾기		
		USER_CHECK_STATE,
		/// VS 휴먼 뒤로 회피
		USER_VS_UNIT_G_BACK,
		/// VS 휴먼 앞으로 돌진
		USER_VS_UNIT_G_FORWARD,
		/// VS 휴먼 제자리공격
		USER_VS_UNIT_G_STOP,
		/// VS 기차 특수한 공격
		USER_VS_TRAIN_G_ATTACK,
		/// VS 항공 뒤로 회피
		USER_VS_UNIT_AIR_BACK,
		/// VS 항공 앞으로 돌진
		USER_VS_UNIT_AIR_FORWARD,

		/// 주위에 유닛 확인
		UNIT_CHECK_STATE,
		/// VS 다른 유닛 제자리공격
		UNIT_G_VS_G_STOP,
		/// VS 다른 유닛 이동공격		
		UNIT_G_VS_G_MOVE,
		/// VS 항공유닛 이동공격
		UNIT_G_VS_AIR,
		/// VS 유닛 폭격	
		UNIT_VS_UNIT_BOMBER,

		//NPC 상태
		DIE
	};


	public static string ANI_ATTACK = "Base Layer.att";
	public static string ANI_DIE = "Base Layer.die";
	public static string ANI_IDLE = "Base Layer.idle";
	public static string ANI_WALK = "Base Layer.walk";


	//초기화
	void Start ()
	{
		//tableIndex 관리
		if(tableIndex < 0 || tableIndex > (TableMgr.npc.Length-1) )
		{
			// Destroy removes only this component, and only at the end of the frame, so Start
			// returns here rather than reach the table lookups below with the bad index.
			Destroy (this);
			return;
		}

		//높낮이를	위한 리지드바디 획득 및 생성하기.
		r = GetComponent<Rigidbody> ();
		if (null == r)
		{
			// Added kinematic and without gravity, so the body follows Translate moves and is not
			// pulled down by physics. The body is still needed for trigger and collision
			// callbacks.
			r = gameObject.AddComponent <Rigidbody>();
			r.useGravity = false;
			r.isKinematic = true;
		}

		//애니메이션 사용을 위한 처리
		animator = GetComponent<Animator> ();
		if (null != animator)
		{
			animator.applyRootMotion = false;

			// Non-humanoid rigs keep the Animator disabled until death. CheckHP turns it back on
			// to play the die clip.
			if (!animator.isHuman)
			{
				animator.enabled = false;
			}
		}

		//레이어 설정	
		if (isGroup (1))
		{
			// The layer comes from the group, and bullets get the same layer. CollisionEnter
			// ignores bullets whose layer matches this object's layer, so units in the same group
			// do not damage each other.
			gameObject.layer = LayerMask.NameToLayer("GROUP_1");
		}
		else if (isGroup (2))
		{
			gameObject.layer = LayerMask.NameToLayer("GROUP_2");
		}

		//태그 설정
		gameObject.tag = "NPCCtl";

		//테이블에 값을 대입 후 사용하기.
		hp = TableMgr.npc [tableIndex].HP;

		//미션에 등록되었으면 표시하기
		CheckIcon ();

		//테이블에 값을 대입하기.
		AddNPCList ();

		// Fetched last, so CheckIcon called above fetches its own collider because c is still
		// null.
		c = GetComponent<SphereCollider> ();
	}
	
	/// <summary>
	/// 드랍 아이템을 획득했을때 효과
	/// </summary>
	public void UseItemConsumableInGame(int item_ConsumableIdx)
	{
		if (-1 < item_ConsumableIdx)
		{
			//아이템 확보
			TagMgr.DropItemMgr.AddCnt (item_ConsumableIdx);

			//게임내 안내 텍스트 표기
			TagMgr.GameUIMgr.CreateDropItemText (string.Format (TableMgr.Text_UIGetText (97), TableMgr.Item_Consumable_Name (item_ConsumableIdx)));

			//전술공격기지원
			if (item_ConsumableIdx == 0)
			{
				//비행기 탄약 재장전
				TagMgr.AirplaneCtl.missileCnt = TableMgr.fighter [TagMgr.AirplaneCtl.tableIndex].RocketLoad;
				//미사일 버튼 동기화
				TagMgr.BtnMissile.Init();

				//이펙트 생성
				if (-1 < TableMgr.item_consumable [item_ConsumableIdx].EffectIndex) {
					GameObject o = TagMgr.EffectMgr.Create (TableMgr.item_consumable [item_ConsumableIdx].EffectIndex, Vector3.zero);
					o.transform.parent = TagMgr.AirplaneCtl.w1_plane_dy_smoke02;
					o.transform.localPosition = Vector3.zero;
					o.transform.localRotation = Quaternion.identity;
				}
			}
			//무기보급지원
			else if (item_ConsumableIdx == 1 || item_ConsumableIdx == 2)
			{
				////비행기 체력 회복
				
				//회복 수치 판단용
				int TempRecoveryHp = TableMgr.fighter [TagMgr.AirplaneCtl.tableIndex].HP * TableMgr.item_consumable [item_ConsumableIdx].RecoveryRate / 100;

				//회복하기
				TagMgr.AirplaneCtl.hp += TempRecoveryHp;
				if (TagMgr.AirplaneCtl.hp > TableMgr.fighter [TagMgr.AirplaneCtl.tableIndex].HP) {
					TagMgr.AirplaneCtl.hp = TableMgr.fighter [TagMgr.AirplaneCtl.tableIndex].HP;
				}

				////이펙트 생성
				if (-1 < TableMgr.item_consumable [item_ConsumableIdx].EffectIndex) {
					GameObject o = TagMgr.EffectMgr.Create (TableMgr.item_consumable [item_ConsumableIdx].EffectIndex, Vector3.zero);
					o.transform.parent = TagMgr.AirplaneCtl.w1_plane_dy_smoke02;
					o.transform.localPosition = Vector3.zero;
					o.transform.localRotation = Quaternion.identity;
				}
			}
			//무적
			else if (item_ConsumableIdx == 4)
			{
				////TableMgr.item_consumable [item_ConsumableIdx].ServiceTime 동안 무적 상태 만들기
				////이펙트 생성
				TagMgr.AirplaneCtl.AvoidabilityTimeBackup = TableMgr.item_consumable [item_ConsumableIdx].ServiceTime;
				TagMgr.AirplaneCtl.StartAvoidability ();

				if (-1 < TableMgr.item_consumable [item_ConsumableIdx].EffectIndex) {
					GameObject o = TagMgr.EffectMgr.Create (TableMgr.item_consumable [item_ConsumableIdx].EffectIndex, Vector3.zero);
					o.transform.parent = TagMgr.AirplaneCtl.w1_plane_dy_smoke02;
					o.transform.localPosition = Vector3.zero;
					o.transform.localRotation = Quaternion.identity;
				}
			}
			//경험치
			else if (item_ConsumableIdx == 13 || item_ConsumableIdx == 14 || item_ConsumableIdx == 15)
			{
				////이펙트 생성
				if (-1 < TableMgr.item_consumable [item_ConsumableIdx].EffectIndex) {
					GameObject o = TagMgr.EffectMgr.Create (TableMgr.item_consumable [item_ConsumableIdx].EffectIndex, Vector3.zero);
					o.transform.parent = TagMgr.AirplaneCtl.w1_plane_dy_smoke02;
					o.transform.localPosition = Vector3.zero;
					o.transform.localRotation = Quaternion.identity;
				}
			}
			//대미지
			else if (item_ConsumableIdx == 22 || item_ConsumableIdx == 23 || item_ConsumableIdx == 24)
			{
				////이펙트 생성
				if (-1 < TableMgr.item_consumable [item_ConsumableIdx].EffectIndex) {
					GameObject o = TagMgr.EffectMgr.Create (TableMgr.item_consumable [item_ConsumableIdx].EffectIndex, Vector3.zero);
					o.transform.parent = TagMgr.AirplaneCtl.w1_plane_dy_smoke02;
					o.transform.localPosition = Vector3.zero;
					o.transform.localRotation = Quaternion.identity;
				}
			}
			//크리티컬 대미지
			else if (item_ConsumableIdx == 25 || item_ConsumableIdx == 26 || item_ConsumableIdx == 27)
			{
				////이펙트 생성
				if (-1 < TableMgr.item_consumable [item_ConsumableIdx].EffectIndex) {
					GameObject o = TagMgr.EffectMgr.Create (TableMgr.item_consumable [item_ConsumableIdx].EffectIndex, Vector3.zero);
					o.transform.parent = TagMgr.AirplaneCtl.w1_plane_dy_smoke02;
					o.transform.localPosition = Vector3.zero;
					o.transform.localRotation = Quaternion.identity;
				}
			}
			else
			{
				// Any index not listed still gets counted by AddCnt and has its text shown above,
				// but has no in-game effect.
				Debug.Log ("구현되지 않은 인게임 아이템 IDX : " + item_ConsumableIdx);
			}
		}
	}

	/// <summary>
	/// npc가 랜덤으로 드랍할 아이템 설정
	/// </summary>
	public void SetItemDropRate(int DropItem_ItemIndex)
	{
		//드랍 아이템 확률
		int TempRateAdd = 100;

		for (int i=0; i<(TableMgr.itemDropBox [DropItem_ItemIndex].ItemDropRate_Index).Length; i++)
		{
			int ItemDropRateIndex = TableMgr.itemDropBox [DropItem_ItemIndex].ItemDropRate_Index [i];
			// A negative index marks an empty slot in the drop box and is skipped without using up
			// any of the range.
			if (-1 < ItemDropRateIndex)
			{
				// Cumulative roll. Each entry is tested against a range that shrinks by the rates
				// already passed, so every entry gets roughly its own share of 100. Example: rates
				// 10 and 20. The first entry hits when the roll in 0..99 is at most 10. Otherwise
				// the range becomes 0..89, and the second entry hits when the roll is at most 20.
				// If no entry hits, item_ConsumableIdx is left unchanged.
				if (TableMgr.itemDropRate [ItemDropRateIndex].Rate >= Random.Range (0, TempRateAdd))
				{
					item_ConsumableIdx = TableMgr.itemDropRate [ItemDropRateIndex].Item;
					break;
				}
				// Subtracted only after a miss, so TempRateAdd can reach 0 or go negative if the
				// rates add up to more than 100.
				TempRateAdd -= TableMgr.itemDropRate [ItemDropRateIndex].Rate;
			}
		}

		// mat2 is applied whether or not an item was chosen, so every unit given a drop box looks
		// different from the others.
		if (null != mat2)
		{
			ChangeMat (mat2);
		}
	}

	/// <summary>
	/// npc 검은색 변경
	/// </summary>
	public void SetDieColor()
	{
		if (null == rend)
		{
			rend = gameObject.GetComponentsInChildren <Renderer>();	
		}
		
		for (int i=0; i<rend.Length; i++)
		{
			rend[i].material.SetColor ("_Color", new Color32(77, 77, 77, 255));
		}
	}

	/// <summary>
	/// npc 기본색 변경
	/// </summary>
	public void ChangeMat(Material mat)
	{
		if (null == rend)
		{
			rend = gameObject.GetComponentsInChildren <Renderer>();	
		}
		
		for (int i=0; i<rend.Length; i++)
		{
			rend[i].material = mat;
		}
	}

	/// <summary>
	/// npc 뿌리기 on/off
	/// </summary>
	public void SetReander(bool onoff)
	{
		if (null == rend)
		{
			rend = gameObject.GetComponentsInChildren <Renderer>();	
		}

		for (int i=0; i<rend.Length; i++)
		{
			rend[i].enabled = onoff;
		}
		
		if (null != icon) {
			icon.SetActive (onoff);
		}
	}

	/// <summary>
	/// npc icon 처리하기
	/// </summary>
	public void CheckIcon ()
	{
		if (TagMgr.NPCMgr == null)
		{
			return;
		}

		if (c == null)
		{
			c = GetComponent<SphereCollider>();
		}

		if (TagMgr.NPCMgr.Kill_OnOff)
		{
			// The loop runs over the length of Kill_TgGroup1 only, and groups 2 and 3 are indexed
			// with the same i, so those arrays must be at least as long as group 1. Only one icon
			// is created, from the first group that matches.
			for (int i=0; i<TagMgr.NPCMgr.Kill_TgGroup1.Length; i++) {
				if (icon != null) {
					break;
				}
				if (TagMgr.NPCMgr.Kill_TgGroup1 [i] == tableIndex) {
					icon = TagMgr.EffectMgr.CreateDontDelete (25, transform.position);
					icon.transform.parent = this.transform;
					icon.transform.localPosition = Vector3.up * c.radius * 2f;
					icon.transform.localRotation = Quaternion.identity;
					break;
				}
				if (TagMgr.NPCMgr.Kill_TgGroup2 [i] == tableIndex) {
					icon = TagMgr.EffectMgr.CreateDontDelete (25, transform.position);
					icon.transform.parent = this.transform;
					icon.transform.localPosition = Vector3.up * c.radius * 2f;
					icon.transform.localRotation = Quaternion.identity;
					break;
				}
				if (TagMgr.NPCMgr.Kill_TgGroup3 [i] == tableIndex) {
					icon = TagMgr.EffectMgr.CreateDontDelete (25, transform.position);
					icon.transform.parent = this.transform;
					icon.transform.localPosition = Vector3.up * c.radius * 2f;
					icon.transform.localRotation = Quaternion.identity;
					break;
				}
			}
		}
		else if (TagMgr.NPCMgr.Score_OnOff)
		{
			// In score mode, only units whose DScore is positive get an icon.
			if (0 < TableMgr.npc[tableIndex].DScore && icon == null)
			{
				icon = TagMgr.EffectMgr.CreateDontDelete (27, transform.position);
				icon.transform.parent = this.transform;
				icon.transform.localPosition = Vector3.up * c.radius * 2f;
				icon.transform.localRotation = Quaternion.identity;
			}
		}
		else if (TagMgr.NPCMgr.Protect_OnOff)
		{
			// Same rule as the kill loop: the length comes from Protect_TgGroup1, and groups 2 and
			// 3 must be at least that long.
			for (int i=0; i<TagMgr.NPCMgr.Protect_TgGroup1.Length; i++) {
				if (icon != null) {
					break;
				}
				if (TagMgr.NPCMgr.Protect_TgGroup1 [i] == tableIndex) {
					icon = TagMgr.EffectMgr.CreateDontDelete (26, transform.position);
					icon.transform.parent = this.transform;
					icon.transform.localPosition = Vector3.up * c.radius * 2f;
					icon.transform.localRotation = Quaternion.identity;
					break;
				}
				if (TagMgr.NPCMgr.Protect_TgGroup2 [i] == tableIndex) {
					icon = TagMgr.EffectMgr.CreateDontDelete (26, transform.position);
					icon.transform.parent = this.transform;
					icon.transform.localPosition = Vector3.up * c.radius * 2f;
					icon.transform.localRotation = Quaternion.identity;
					break;
				}
				if (TagMgr.NPCMgr.Protect_TgGroup3 [i] == tableIndex) {
					icon = TagMgr.EffectMgr.CreateDontDelete (26, transform.position);
					icon.transform.parent = this.transform;
					icon.transform.localPosition = Vector3.up * c.radius * 2f;
					icon.transform.localRotation = Quaternion.identity;
					break;
				}
			}
		}
	}

	//테이블에 값을 대입하기.
	private void AddNPCList ()
	{
		// Without NPCMgr, the unit is never added to any group list. WRange then never finds it as
		// a target.
		if (null == TagMgr.NPCMgr)
		{
			if (Debug.isDebugBuild)
			{
				Debug.Log ("AddNPCList tableIndex : " + tableIndex);
			}
			return;
		}

		// A unit is added to exactly one group list and one map list, chosen by the Group field in
		// its table row. Any other Group value is not registered.
		if (TableMgr.npc [tableIndex].Group == 0)
		{
			TagMgr.NPCMgr.npc0.Add (this);

			if (null != TagMgr.Map)
			{
				TagMgr.Map.AddNpc0 (this);
			}
			
			if (Debug.isDebugBuild)
			{
				Debug.Log ("agMgr.Map.AddNpc0 : " + tableIndex);
			}
		}
		else if (TableMgr.npc [tableIndex].Group == 1)
		{
			TagMgr.NPCMgr.npc1.Add (this);

			if (null != TagMgr.Map)
			{
				TagMgr.Map.AddNpc1 (this);
			}
			
			if (Debug.isDebugBuild)
			{
				Debug.Log ("agMgr.Map.AddNpc1 : " + tableIndex);
			}
		}
		else if (TableMgr.npc [tableIndex].Group == 2)			
		{
			TagMgr.NPCMgr.npc2.Add (this);

			if (null != TagMgr.Map)
			{
				TagMgr.Map.AddNpc2 (this);
			}
			
			if (Debug.isDebugBuild)
			{
				Debug.Log ("agMgr.Map.AddNpc2 : " + tableIndex);
			}
		}
	}

	/// <summary>
	/// 참조 테이블 : 이동속도
	/// </summary>
	float MoveSpeed ()
	{
		return TableMgr.npc [tableIndex].MoveSpeed;
	}

	/// <summary>
	/// 참조 테이블 : 그룹확인
	/// </summary>	
	bool isGroup(int group)
	{
		if (TableMgr.npc != null) {
			// A null npc table counts as "not in the group", but tableIndex is not range-checked
			// here.
			return (group == TableMgr.npc [tableIndex].Group);
		} else {
			return false;	
		}
	}

	/// <summary>
	/// 참조 테이블 : 그룹정보
	/// </summary>
	int GetGroup()
	{
		return TableMgr.npc [tableIndex].Group;		
	}

	/// <summary>
	/// 참조 테이블 : NPC_Info.Location (NPC 이동위치)
	/// </summary>
	short GetLocation()
	{
		return TableMgr.npc [tableIndex].Location;
	}

	/// <summary>
	/// 참조 테이블 : NPC_Info.Class (NPC 유닛의 종류)
	/// </summary>
	short GetClass()
	{
		return TableMgr.npc [tableIndex].Class;
	}

	/// <summary>
	/// 참조 테이블 : 정지공위 공격 확인 : NPC_Info.Class (NPC 유닛의 종류)
	/// </summary>
	bool isClassStop()
	{
		// Class values 3, 4, 5, 14, 15 and 16 attack the player from where they stand
		// (USER_VS_UNIT_G_STOP). Keep this list in line with the fixed-emplacement checks in the
		// STOP states.
		return (3 == TableMgr.npc [tableIndex].Class ||
			4 == TableMgr.npc [tableIndex].Class ||
			5 == TableMgr.npc [tableIndex].Class ||
			14 == TableMgr.npc [tableIndex].Class ||
			15 == TableMgr.npc [tableIndex].Class ||
			16 == TableMgr.npc [tableIndex].Class);
	}
	
	/// <summary>
	/// 참조 테이블 : 유닛에 무기가 있는지 확인 : isWeapon1 : true - 무기-1 만 체크 / TableMgr.npc [].Weapon1
	/// </summary>
	bool isWeapon(bool isWeapon1)
	{
		if (isWeapon1)
		{
			// A weapon counts as present only when its table index is above zero, so row 0 of
			// npcWeapon is never treated as an equipped weapon.
			return 0 < TableMgr.npc[tableIndex].Weapon1;
		}
		else
		{
			return 0 < TableMgr.npc[tableIndex].Weapon2;
		}
	}

	/// <summary>
	/// 참조 테이블 : 유닛 무기의 Index 값
	/// </summary>
	int isWeaponIdx(bool isWeapon1)
	{
		int TempIdx = TableMgr.npc[tableIndex].Weapon1;
		if (!isWeapon1)
		{
			TempIdx = TableMgr.npc[tableIndex].Weapon2;
		}
		// This returns the weapon's Index field, not the row number. It is compared against 9 in
		// the STOP attack.
		return TableMgr.npcWeapon[TempIdx].Index;
	}

	/// <summary>
	/// 참조 테이블 : 유닛의 무기가 공격이 가능한 방향인지 확인
	/// </summary>
	bool isAttackDirection(bool isWeapon1, short npcLocation)
	{
		//참조 테이블 확인
		int TempIdx;
		if (isWeapon1)
		{
			TempIdx = TableMgr.npc [tableIndex].Weapon1;
		}
		else
		{
			TempIdx = TableMgr.npc [tableIndex].Weapon2;
		}		
		
		//참조 테이블 무기의 공격방향 정보
		int AttackDirection = TableMgr.npcWeapon [TempIdx].AttackDirection;			

		// AttackDirection rules. 0 means never, 1 means the target shares this unit's Location, 2
		// means the target's Location differs, 3 means any. Other values return false.
		if (0 == AttackDirection)
		{
			return false;
		}
		else if (1 == AttackDirection)
		{
			return (TableMgr.npc[tableIndex].Location == npcLocation);
		}
		else if (2 == AttackDirection)
		{
			return (TableMgr.npc[tableIndex].Location != npcLocation);
		}
		else if (3 == AttackDirection)
		{
			return true;
		}
		else
		{
			if (Debug.isDebugBuild)
			{
				Debug.Log ("정의되지 않는 Weapon_Info");
			}
			return false;
		}
	}

	/// <summary>
	/// 타겟 찾기
	/// </summary>
	void WRange ()
	{
		/// 무기 가지고 있는 녀석인지 확인
		bool W1 = isWeapon (true);
		bool W2 = isWeapon (false);
		
		if (W1 || W2)
		{
			/// 그룹 1 일때
			if (isGroup (1))
			{
				/// 아직 사용자를 타겟으로 하지 않음
				if (null == airplaneTarget)
				{
					// Only the player's plane of the other group is targeted. This branch is
					// entered only while airplaneTarget is empty, and targeting the player takes
					// priority over the unit scan below.
					if (TableMgr.fighter[TagMgr.AirplaneCtl.tableIndex].Group != TableMgr.npc[tableIndex].Group)
					{						
						float Len = Vector3.Distance (transform.position, TagMgr.AirplaneCtl.transform.position);
						// Both checks use W1Range and the weapon 1 direction rule. Weapon 2 only
						// decides whether this search runs at all.
						if (Len < TableMgr.npc [tableIndex].W1Range) {
							// The player is checked as Location 2. A rule of 1 therefore allows
							// shooting at the player only for units whose own Location is 2.
							if (W1 && isAttackDirection (true, 2)) {
								airplaneTarget = TagMgr.AirplaneCtl;
								SetState (STATE.USER_CHECK_STATE);
							}
						}
					}
				}

				// Units are scanned only when neither target is set. The first living unit in list
				// order that is in range and allowed by the direction rule wins.
				if ((null == npcTarget) && (null == airplaneTarget))
				{					
					foreach (NPCCtl obj in TagMgr.NPCMgr.npc2)
					{
						if (null == obj || obj.IsState(STATE.DIE))
						{
							continue;
						}

						//둘 다 공중유닛인가?
						if (GetLocation() == 2 && 
							obj.GetLocation() == 2)
						{
							continue;						
						}

						//유닛-유닛 간격
						float Len = Vector3.Distance (transform.position, obj.transform.position);

						//내 사거리 확인
						if (Len < TableMgr.npc[tableIndex].W1Range)
						{
							///상대를 공격, 공격범위 정책 확인
							if (W1 && isAttackDirection(true, TableMgr.npc[obj.tableIndex].Location))
							{
								npcTarget = obj;
								SetState(STATE.UNIT_CHECK_STATE);
								break;
							}
						}
					}
				}
			}

			/// 그룹 2 일때
			else if (isGroup (2))
			{
				/// 아직 사용자를 타겟으로 하지 않음
				if (null == airplaneTarget)
				{
					if (TableMgr.fighter[TagMgr.AirplaneCtl.tableIndex].Group != TableMgr.npc[tableIndex].Group)
					{						
						float Len = Vector3.Distance (transform.position, TagMgr.AirplaneCtl.transform.position);
						if (Len < TableMgr.npc [tableIndex].W1Range) {
							if (W1 && isAttackDirection (true, 2)) {
								airplaneTarget = TagMgr.AirplaneCtl;
								SetState (STATE.USER_CHECK_STATE);
							}
						}
					}
				}

				if ((null == npcTarget) && (null == airplaneTarget))
				{					
					foreach (NPCCtl obj in TagMgr.NPCMgr.npc1)
					{
						if (null == obj || obj.IsState(STATE.DIE))
						{
							continue;
						}

						//둘 다 공중유닛인가?
						if (GetLocation() == 2 && 
							obj.GetLocation() == 2)
						{
							continue;
						}

						//유닛-유닛 간격
						float Len = Vector3.Distance (transform.position, obj.transform.position);

						//내 사거리 확인
						if (Len < TableMgr.npc[tableIndex].W1Range)
						{
							///상대를 공격, 공격범위 정책 확인
							if (W1 && isAttackDirection(true, TableMgr.npc[obj.tableIndex].Location))
							{
								npcTarget = obj;
								SetState(STATE.UNIT_CHECK_STATE);
								break;
							}
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// 타겟(pos)바라보기
	/// </summary>
	public void Look (Vector3 pos, float speed)
	{
		Vector3 targetDir = pos - transform.position;
		// LookRotation of a zero vector gives the identity rotation, so reaching the exact target
		// point snaps toward the default facing.
		Quaternion q = Quaternion.LookRotation (targetDir);

		// The Slerp factor is deltaTime times speed. A speed of 100 with a frame time above 0.01 s
		// overshoots t=1, which clamps to an instant snap.
		transform.rotation = Quaternion.Slerp (transform.rotation, q, Time.deltaTime * speed);
	}

	/// <summary>
	/// 타겟(pos)의 반대 방향을 바라보기
	/// </summary>
	public void LookInverse (Vector3 pos, float speed)
	{	
		Vector3 targetDir = pos - transform.position;
		// Looks along the reversed direction: a true 180-degree turn from the target.
		Quaternion q = Quaternion.LookRotation (-targetDir);	

		transform.rotation = Quaternion.Slerp (transform.rotation, q, Time.deltaTime * speed);
	}


	protected void LateUpdate()
	{
		//일반 상태에서만 실행
		if (TagMgr.GameMgr.isPause)
		{
			return;
		}
		// Dead units skip all behaviour, including splash countdown. Any splash pending when death
		// came is dropped.
		if (state == STATE.DIE)
		{
			return;
		}

		//폭팔 계산
		CheckJackpot ();

		//npcHpBar 처리
		if (!ishpBarInit && hpbar == null)
		{
			// GetComponent runs before the null check, so a null hpbar throws here. The bar style
			// follows whether the player is in this unit's group.
			hpbar = TagMgr.GameUIMgr.CreateNpcHpBar (TagMgr.AirplaneCtl.isGroup (TableMgr.npc [tableIndex].Group));
			npcHpBar = hpbar.GetComponent <NpcHpBar>();

			if (hpbar != null)
			{
				ishpBarInit = true;
			}
		}
		if (ishpBarInit)
		{
			if (mark != null && hpbar != null)
			{
				bool isBar = hpbar.activeSelf;
				// The hp bar follows the mark's visibility. The renderers, icon and drop item are
				// switched only on the frame this visibility changes.
				hpbar.SetActive (mark.activeSelf);
				if (isBar != hpbar.activeSelf)
				{
					SetReander(hpbar.activeSelf);
					if (null != icon)
					{
						icon.SetActive(hpbar.activeSelf);
					}
					if (null != dropItem)
					{
						dropItem.SetActive(hpbar.activeSelf);
					}
				}
				if (hpbar.activeSelf)
				{
					if (c == null)
					{
						// Without a sphere collider the bar is parked far off-screen, because no
						// head height is known.
						hpbar.transform.position = Vector3.left * -1000f;
					}
					else
					{
						// Maps the point two collider radii above the unit from the main camera
						// into the UI camera's world space, so the bar sits over the unit's head.
						Vector3 pos = TagMgr.GameUIMgr.camera.ViewportToWorldPoint (Camera.main.WorldToViewportPoint (transform.position + Vector3.up * c.radius * 2f));
						hpbar.transform.position = pos;
						npcHpBar.SetBar (hp, TableMgr.npc [tableIndex].HP);
					}
				}
			}
			else
			{
				if (null != icon)
				{
					icon.SetActive(false);
				}
				if (null != dropItem)
				{
					dropItem.SetActive(false);
				}
			}
		}
		
		/// 타겟중인지 주기적으로 체크
		if (null == npcTarget || null == airplaneTarget)
		{
			WRange ();
		}
		
		/// 상태값을 확인 후 구현
		switch (state)
		{
		case STATE.IDLE:
			break;

		case STATE.MOVE:
			if (null != nextMovePos)			
			{
				//해당 위치로 움직이기
				if (Vector3.Distance (nextMovePos.transform.position, transform.position) > 5f)
				{
					if (null != animator && animator.isHuman)
					{
						animator.Play(ANI_WALK, 0);
					}
					// These indices only advance while trainHead exists and is in MOVE. When the
					// head stops, dies or switches to another state, the followers freeze in place
					// but keep their waypoint.
					if (tableIndex == 86 || tableIndex == 87 || tableIndex == 88 || tableIndex == 89 || tableIndex == 91 || tableIndex == 92 || tableIndex == 93 || tableIndex == 94)
					{
						if (trainHead != null && trainHead.IsState(STATE.MOVE))
						{
							Look (nextMovePos.transform.position, 10f);
							transform.Translate (Vector3.forward * Time.deltaTime * MoveSpeed ());
						}
					}
					else
					{
						Look (nextMovePos.transform.position, 10f);
						transform.Translate (Vector3.forward * Time.deltaTime * MoveSpeed ());
					}
				}
				else if (null != nextMovePos.next)
				{
					nextMovePos = nextMovePos.next;
					// Moving to the next waypoint drops any unit target, so a fresh search happens
					// at each waypoint.
					npcTarget = null;
				}
				else
				{
					// Reaching the last waypoint clears every target and ends the route. The
					// protect check runs once per unit, guarded by isCheckProtect.
					SetState(STATE.MOVE_OK);
					npcTarget = null;
					airplaneTarget = null;
					nextMovePos = null;

					//보호 확인
					if (TagMgr.NPCMgr.Protect_OnOff && !isCheckProtect)
					{
						isCheckProtect = true;
						if (TagMgr.NPCMgr.CheckProtect (this))
						{
							TagMgr.NPCMgr.CheckResult ();
						}
					}
				}
			}
			break;

		//타겟을 찾았을때
		case STATE.USER_CHECK_STATE:
			//움직임 결정을 위한 랜덤값
			int rnd = Global.GetRandom ();

			//참조테이블 : location 확인
			//1=지상, 2=공중
			if (1 == GetLocation())
			{
				//참조테이블 : 움직임 파오리티를 위한 class 확인
				//0 	보병		: 
				//1 	보병-기관총	: 
				//3 	경차  		: 
				//4 	장갑차(MG)	: 
				//5 	장갑차(MG)	: 
				//6 	전차(MG)	: 
				//7 	전차(Cannon):		
				//8 	대공개틀링	: 
				//9 	대공미사일	: 
				//10 	전투기	: 비행기 - 지상 상대 랜덤움직임 처리
				//11 	폭격기	: 비행기 - 일정 위치로 이동하는 움직임 처리
				//12 	전투헬기  	: 
				//13 	수송헬기  	: 
				//14 	고정무기	: 
				//15 	방어포탑	: 
				//16 	탄약고  	: 비행기 - 일정 위치로 이동하는 움직임 처리
				if (isClassStop())
				{
					///class가 3,4,5,14,15,16번에 해당 하는 무기는 공격도중 이동 하지 않고 공격 후 마지막 에 회피(랜덤처리)
					SetState (STATE.USER_VS_UNIT_G_STOP);
				}
				else if (9 == GetClass())
				{
					///class가 9번에 해당되는 조준 미사일의 경우 지상에서 이동 중에 특별한 패턴으로 미사일을 쏨
					SetState (STATE.USER_VS_TRAIN_G_ATTACK);
				}
				else if (20 > rnd)
				{
					SetState (STATE.USER_VS_UNIT_G_BACK);
				}
				else if (30 > rnd)
				{
					SetState (STATE.USER_VS_UNIT_G_FORWARD);
				}
				else
				{
					SetState (STATE.USER_VS_UNIT_G_STOP);
				}
			}
			else
			{
				if (11 == GetClass())
				{
					SetState (STATE.UNIT_VS_UNIT_BOMBER);
				}
				else if (70 > rnd)
				{
					// Air units reuse the ground back and forward states. Those states choose a
					// facing by checking Location again.
					SetState (STATE.USER_VS_UNIT_G_BACK);
				}
				else
				{
					SetState (STATE.USER_VS_UNIT_G_FORWARD);
				}
			}
			break;
		case STATE.USER_VS_UNIT_G_BACK:
			if (null != airplaneTarget)
			{
				//쏠 타겟이 지상에 있을때 & 바라 보는 방향이 반대 일때
				if (GetLocation() == 1)
				{
					Look (new Vector3 (airplaneTarget.transform.position.x, transform.position.y, airplaneTarget.transform.position.z), 10f);
				}
				else
				{
					LookInverse (airplaneTarget.transform.position, 2f);
				}

				//잠시 기다렸다 공격
				W1CoolTime -= Time.deltaTime;		
				// The cooldown starts at 0, so the first shot fires on the first frame in this
				// state.
				if (W1CoolTime < 0f)			
				{					
					//공격하기
					if (null != animator && animator.isHuman)
					{
						animator.Play(ANI_ATTACK, 0);
					}

					// Bullets spawn only when the weapon has a BulletEffect. The cooldown is still
					// reset, so a unit without bullets still waits between attacks.
					if (-1 < TableMgr.npcWeapon [TableMgr.npc [tableIndex].Weapon1].BulletEffect)
					{
						GameObject go;

						//총알 생성
						go = TagMgr.BulletMgr.Create (TableMgr.npcWeapon [TableMgr.npc [tableIndex].Weapon1].BulletEffect, weapon1.transform.position, Quaternion.identity);
					
						//소리
						if (-1 < TableMgr.npcWeapon[TableMgr.npc [tableIndex].Weapon1].FireSound)
						{
							TagMgr.SoundMgr.PlaySoundEff (TableMgr.npcWeapon [TableMgr.npc [tableIndex].Weapon1].FireSound);
						}						
						
						//이펙트 연결
						if (-1 < TableMgr.npcWeapon [TableMgr.npc [tableIndex].Weapon1].FireEffectLink && null != weapon1)
						{
							GameObject obj = TagMgr.EffectMgr.Create (TableMgr.npcWeapon [TableMgr.npc [tableIndex].Weapon1].FireEffectLink, Vector3.zero);
							obj.transform.parent = weapon1;
							obj.transform.localPosition = Vector3.zero;
							obj.transform.localRotation = Quaternion.identity;
						}
						
						//공격 총알 레이어 처리
						if (isGroup (1))
						{
							go.layer = LayerMask.NameToLayer("GROUP_1");
						}
						else if (isGroup (2))
						{
							go.layer = LayerMask.NameToLayer("GROUP_2");
						}
						
						//총알 방향
						go.transform.LookAt (airplaneTarget.transform.position);

						BulletCtl b = go.GetComponent<BulletCtl> ();
						// Player-targeting states deal full W1DPower. Unit-vs-unit states below
						// deal half.
						b.subHp = TableMgr.npc [tableIndex].W1DPower;			
					}

					//쿨타임셋
					W1CoolTime = TableMgr.npc [tableIndex].W1CoolTime;
				}
				else
				{
					//달리기 모션
					if (null != animator && animator.isHuman)
					{
						animator.Play(ANI_WALK, 0);
					}

					//공격 당하기 전까지 제자리 공격 하기				
					float Len = Vector3.Distance (transform.position, TagMgr.AirplaneCtl.transform.position);		
					if (Len < TableMgr.npc [tableIndex].W1Range)
					{										
						// Moves forward while facing away from the target, so the retreat
						// continues while the player is within W1Range. Once out of range, the
						// target is dropped and the previous state resumes.
						transform.Translate (Vector3.forward * Time.deltaTime * MoveSpeed());
					}
					else
					{
						airplaneTarget = null;
						SetStatePre ();
					}
				}
			}
			break;

		case STATE.USER_VS_UNIT_G_FORWARD:
			if (null != airplaneTarget)
			{
				//쏠 타겟과 마주보는 방향
				if (GetLocation () == 1)
				{
					Look (airplaneTarget.GetDownPos (), 1f);
				}
				else
				{
					Look (airplaneTarget.transform.position, 1f);
				}

				//잠시 기다렸다 공격
				W1CoolTime -= Time.deltaTime;		
				if (W1CoolTime < 0f)			
				{					
					//공격하기
					if (null != animator && animator.isHuman)
					{
						animator.Play(ANI_ATTACK, 0);
					}
					
					if (-1 < TableMgr.npcWeapon [TableMgr.npc [tableIndex].Weapon1].BulletEffect)
					{
						GameObject go;

						//총알 생성
						go = TagMgr.BulletMgr.Create (TableMgr.npcWeapon [TableMgr.npc [tableIndex].Weapon1].BulletEffect, weapon1.transform.position, Quaternion.identity);
					
						//소리
						if (-1 < TableMgr.npcWeapon[TableMgr.npc [tableIndex].Weapon1].FireSound)
						{
							TagMgr.SoundMgr.PlaySoundEff (TableMgr.npcWeapon [TableMgr.npc [tableIndex].Weapon1].FireSound);
						}						
						
						//이펙트 연결
						if (-1 < TableMgr.npcWeapon [TableMgr.npc [tableIndex].Weapon1].FireEffectLink && null != weapon1)
						{
							GameObject obj = TagMgr.EffectMgr.Create (TableMgr.npcWeapon [TableMgr.npc [tableIndex].Weapon1].FireEffectLink, Vector3.zero);
							obj.transform.parent = weapon1;
							obj.transform.localPosition = Vector3.zero;
							obj.transform.localRotation = Quaternion.identity;
						}
						
						//공격 총알 레이어 처리
						if (isGroup (1))
						{
							go.layer = LayerMask.NameToLayer("GROUP_1");
						}
						else if (isGroup (2))
						{
							go.layer = LayerMask.NameToLayer("GROUP_2");
						}
						
						//총알 방향
						go.transform.LookAt (airplaneTarget.transform.position);
						
						BulletCtl b = go.GetComponent<BulletCtl> ();
						b.subHp = TableMgr.npc [tableIndex].W1DPower;			
					}
					
					//쿨타임셋
					W1CoolTime = TableMgr.npc [tableIndex].W1CoolTime;
				}
				else
				{
					//달리기 모션
					if (null != animator && animator.isHuman)
					{
						animator.Play(ANI_WALK, 0);
					}

					//공격 당하기 전까지 제자리 공격 하기
					float Len = Vector3.Distance (transform.position, TagMgr.AirplaneCtl.transform.position);		
					if (Len < TableMgr.npc [tableIndex].W1Range)
					{
						transform.Translate (Vector3.forward * Time.deltaTime * MoveSpeed());
					}
					else
					{
						airplaneTarget = null;
						SetStatePre ();
					}
				}
			}
			break;

		case STATE.USER_VS_UNIT_G_STOP:
			if (null != airplaneTarget)
			{
				//참조테이블 : 움직임 파오리티를 위한 class 확인
				//0 	보병		: 
				//1 	보병-기관총	: 
				//3 	경차  		: 
				//4 	장갑차(MG)	: 
				//5 	장갑차(MG)	: 
				//6 	전차(MG)	: 
				//7 	전차(Cannon):		
				//8 	대공개틀링	: 
				//9 	대공미사일	: 
				//10 	전투기	: 비행기 - 지상 상대 랜덤움직임 처리
				//11 	폭격기	: 비행기 - 일정 위치로 이동하는 움직임 처리
				//12 	전투헬기  	: 
				//13 	수송헬기  	: 
				//14 	고정무기	: 
				//15 	방어포탑	: 
				//16 	탄약고  	: 비행기 - 일정 위치로 이동하는 움직임 처리
				
				//14 	고정무기	: 
				//15 	방어포탑	: 
				//16 	탄약고  	: 비행기 - 일정 위치로 이동하는 움직임 처리
				//방어포탑은 가만히 있는다.
				if (14 == TableMgr.npc [tableIndex].Class || 15 == TableMgr.npc [tableIndex].Class || 16 == TableMgr.npc [tableIndex].Class)
				{
				}
				else
				{
					//공격 대상이 있으면 바라 보기
					Look (airplaneTarget.GetDownPos (), 10f);
				}

				//잠시 기다렸다 공격
				W1CoolTime -= Time.deltaTime;		
				if (W1CoolTime < 0f)			
				{					
					//공격하기
					if (null != animator && animator.isHuman)
					{
						animator.Play(ANI_ATTACK, 0, 0f);
					}
					
					if (-1 < TableMgr.npcWeapon [TableMgr.npc [tableIndex].Weapon1].BulletEffect)
					{
						//바라보기
						if (14 == TableMgr.npc [tableIndex].Class || 15 == TableMgr.npc [tableIndex].Class || 16 == TableMgr.npc [tableIndex].Class)
						{
						}
						else
						{
							//공격 대상이 있으면 바라 보기
							Look (airplaneTarget.GetDownPos (), 100f);
						}
						
						GameObject go;
						
						//총알 생성
						go = TagMgr.BulletMgr.Create (TableMgr.npcWeapon [TableMgr.npc [tableIndex].Weapon1].BulletEffect, weapon1.transform.position, Quaternion.identity);
						
						//소리
						if (-1 < TableMgr.npcWeapon[TableMgr.npc [tableIndex].Weapon1].FireSound)
						{
							TagMgr.SoundMgr.PlaySoundEff (TableMgr.npcWeapon [TableMgr.npc [tableIndex].Weapon1].FireSound);
						}						
						
						//이펙트 연결
						if (-1 < TableMgr.npcWeapon [TableMgr.npc [tableIndex].Weapon1].FireEffectLink && null != weapon1)
						{
							GameObject obj = TagMgr.EffectMgr.Create (TableMgr.npcWeapon [TableMgr.npc [tableIndex].Weapon1].FireEffectLink, Vector3.zero);
							obj.transform.parent = weapon1;
							obj.transform.localPosition = Vector3.zero;
							obj.transform.localRotation = Quaternion.identity;
						}
						
						//공격 총알 레이어 처리
						if (isGroup (1))
						{
							go.layer = LayerMask.NameToLayer("GROUP_1");
						}
						else if (isGroup (2))
						{
							go.layer = LayerMask.NameToLayer("GROUP_2");
						}
						
						//총알 방향
						go.transform.LookAt (airplaneTarget.transform.position);
						
						BulletCtl b = go.GetComponent<BulletCtl> ();
						b.subHp = TableMgr.npc [tableIndex].W1DPower;

						//차기관총
						if (9 == isWeaponIdx(true))
						{
							Vector3 playerPos = TagMgr.AirplaneCtl.transform.position;
							// Two independent offsets of 60 to 110 along opposite x directions, so
							// the net x shift ranges from -50 to +50.
							playerPos += Vector3.left * Random.Range(60, 110);
							playerPos += Vector3.right * Random.Range(60, 110);
							TagMgr.EffectMgr.Create (8, playerPos);
						}
					}
					
					//쿨타임셋
					W1CoolTime = TableMgr.npc [tableIndex].W1CoolTime;					

					//공격 후 이전 상태로 복구
					airplaneTarget = null;
					// Hold-position attacks fire a single volley, then drop the target and return
					// to the previous state or to MOVE. WRange must pick the player up again
					// before the next volley.
					SetStatePre ();
				}
			}
			else
			{
				//멈추기
				if (null != animator && animator.isHuman)
				{
					animator.Play(ANI_IDLE, 0, 0f);
				}
				
				// With no target, the cooldown is reset so the next engagement fires at once.
				W1CoolTime = 0f;
				
				SetState (STATE.IDLE);
			}
			break;

		case STATE.UNIT_VS_UNIT_BOMBER:
			//있는 사거리까지 공격을 가기
			//사거리 짧으면 짧을 수록 최대한 뚤고 들어가기
			if (null != nextMovePos)			
			{
				//해당 위치로 움직이기
				if (Vector3.Distance (nextMovePos.transform.position, transform.position) > 5f)
				{
					//달리기 모션
					if (null != animator && animator.isHuman)
					{
						animator.Play(ANI_WALK, 0);
					}

					//해기 방향을 바라 보고
					Look (nextMovePos.transform.position, 10f);

					//이동하면서 공격한다
					transform.Translate (Vector3.forward * Time.deltaTime * MoveSpeed ());

					///공격 로직 넣기
					//잠시 기다렸다 공격
					W1CoolTime -= Time.deltaTime;		
					if (W1CoolTime < 0f)			
					{
						if (-1 < TableMgr.npcWeapon [TableMgr.npc [tableIndex].Weapon1].BulletEffect)
						{
							GameObject go;
							
							//총알 생성
							go = TagMgr.BulletMgr.Create (TableMgr.npcWeapon [TableMgr.npc [tableIndex].Weapon1].BulletEffect, weapon1.transform.position, Quaternion.identity);

							//공중 객체가 주어지지 않았음.
							if (null != go)
							{
							
								//소리
								if (-1 < TableMgr.npcWeapon[TableMgr.npc [tableIndex].Weapon1].FireSound)
								{
									TagMgr.SoundMgr.PlaySoundEff (TableMgr.npcWeapon [TableMgr.npc [tableIndex].Weapon1].FireSound);
								}						
								
								//이펙트 연결
								if (-1 < TableMgr.npcWeapon [TableMgr.npc [tableIndex].Weapon1].FireEffectLink && null != weapon1)
								{
									GameObject obj = TagMgr.EffectMgr.Create (TableMgr.npcWeapon [TableMgr.npc [tableIndex].Weapon1].FireEffectLink, Vector3.zero);
									obj.transform.parent = weapon1;
									obj.transform.localPosition = Vector3.zero;
									obj.transform.localRotation = Quaternion.identity;
								}
								
								//공격 총알 레이어 처리
								if (isGroup (1))
								{
									go.layer = LayerMask.NameToLayer("GROUP_1");
								}
								else if (isGroup (2))
								{
									go.layer = LayerMask.NameToLayer("GROUP_2");
								}
								
								//총알 방향
								if (null != npcTarget)
								{
									go.transform.LookAt (npcTarget.transform.position);
								}
								
								BulletCtl b = go.GetComponent<BulletCtl> ();
								// Integer halving: W1DPower 15 deals 7.
								b.subHp = TableMgr.npc [tableIndex].W1DPower / 2;
							}
						}
						
						//쿨타임셋
						W1CoolTime = TableMgr.npc [tableIndex].W1CoolTime;
					}
				}
				else if (null != nextMovePos.next)
				{
					nextMovePos = nextMovePos.next;
					npcTarget = null;
				}
				else
				{
					SetState(STATE.MOVE_OK);
					npcTarget = null;
					airplaneTarget = null;
					nextMovePos = null;

					//보호 확인
					if (TagMgr.NPCMgr.Protect_OnOff && !isCheckProtect)
					{
						isCheckProtect = true;
						if (TagMgr.NPCMgr.CheckProtect (this))
						{
							TagMgr.NPCMgr.CheckResult ();
						}
					}
				}
			}
			break;

		case STATE.USER_VS_TRAIN_G_ATTACK:
			//기차의 경우에는 특별한 공격을 함
			if (null != nextMovePos)			
			{
				//해당 위치로 움직이기
				if (Vector3.Distance (nextMovePos.transform.position, transform.position) > 5f)
				{
					//달리기 모션
					if (null != animator && animator.isHuman)
					{
						animator.Play(ANI_WALK, 0);
					}
					
					//해기 방향을 바라 보고
					Look (nextMovePos.transform.position, 10f);
					
					//이동하면서 공격한다
					transform.Translate (Vector3.forward * Time.deltaTime * MoveSpeed ());
					
					///공격 로직 넣기
					//잠시 기다렸다 공격
					W1CoolTime -= Time.deltaTime;		
					if (W1CoolTime < 0f)			
					{
						if (-1 < TableMgr.npcWeapon [TableMgr.npc [tableIndex].Weapon1].BulletEffect)
						{
							GameObject go;
							
							//총알 생성
							go = TagMgr.BulletMgr.Create (TableMgr.npcWeapon [TableMgr.npc [tableIndex].Weapon1].BulletEffect, weapon1.transform.position, Quaternion.identity);
							
							//공중 객체가 주어지지 않았음.
							if (null != go)
							{
								
								//소리
								if (-1 < TableMgr.npcWeapon[TableMgr.npc [tableIndex].Weapon1].FireSound)
								{
									TagMgr.SoundMgr.PlaySoundEff (TableMgr.npcWeapon [TableMgr.npc [tableIndex].Weapon1].FireSound);
								}						
								
								//이펙트 연결
								if (-1 < TableMgr.npcWeapon [TableMgr.npc [tableIndex].Weapon1].FireEffectLink && null != weapon1)
								{
									GameObject obj = TagMgr.EffectMgr.Create (TableMgr.npcWeapon [TableMgr.npc [tableIndex].Weapon1].FireEffectLink, Vector3.zero);
									obj.transform.parent = weapon1;
									obj.transform.localPosition = Vector3.zero;
									obj.transform.localRotation = Quaternion.identity;
								}
								
								//공격 총알 레이어 처리
								if (isGroup (1))
								{
									go.layer = LayerMask.NameToLayer("GROUP_1");
								}
								else if (isGroup (2))
								{
									go.layer = LayerMask.NameToLayer("GROUP_2");
								}
								
								//총알 방향
								if (null != airplaneTarget)
								{
									go.transform.LookAt (airplaneTarget.transform.position);
								}
								
								BulletCtl b = go.GetComponent<BulletCtl> ();
								b.subHp = TableMgr.npc [tableIndex].W1DPower / 2;
							}
						}
						
						//쿨타임셋
						W1CoolTime = TableMgr.npc [tableIndex].W1CoolTime;
					}
				}
				else if (null != nextMovePos.next)
				{
					nextMovePos = nextMovePos.next;
					// This state clears airplaneTarget at each waypoint, unlike the other moving
					// attacks, which clear npcTarget.
					airplaneTarget = null;
				}
				else
				{
					SetState(STATE.MOVE_OK);
					npcTarget = null;
					airplaneTarget = null;
					nextMovePos = null;

					//보호 확인
					if (TagMgr.NPCMgr.Protect_OnOff && !isCheckProtect)
					{
						isCheckProtect = true;
						if (TagMgr.NPCMgr.CheckProtect (this))
						{
							TagMgr.NPCMgr.CheckResult ();
						}
					}
				}
			}
			break;
		
		/// 보호 유닛이 주변이 있는지 확인
		case STATE.UNIT_CHECK_STATE:
			if (null != nextMovePos)
			{
				//적 지상유닛이 공중유닛 공격하기
				if (GetLocation () == 2)
				{
					SetState (STATE.UNIT_G_VS_AIR);
				}
				//움직이기
				else if (Global.GetRandom (50))
				{
					SetState (STATE.MOVE);
				}
				else
				{
					SetState (STATE.UNIT_G_VS_G_STOP);
				}
			}
			else
			{
				//적 지상유닛이 공중 폭격 유닛일때
				if (11 == GetClass())
				{
					SetState (STATE.UNIT_VS_UNIT_BOMBER);
				}
				else
				{
					SetState (STATE.UNIT_G_VS_G_STOP);
				}
			}
			break;
		
		/// 지상끼리 마주보고 있음.
		///STATE.UNIT_G_VS_G_MOVE 허용을 안하므로 MOVE 로 이동을 시키도록 한다!
		case STATE.UNIT_G_VS_G_STOP:
			if (null != npcTarget)
			{
				//참조테이블 : 움직임 파오리티를 위한 class 확인
				//0 	보병		: 
				//1 	보병-기관총	: 
				//3 	경차  		: 
				//4 	장갑차(MG)	: 
				//5 	장갑차(MG)	: 
				//6 	전차(MG)	: 
				//7 	전차(Cannon):		
				//8 	대공개틀링	: 
				//9 	대공미사일	: 
				//10 	전투기	: 비행기 - 지상 상대 랜덤움직임 처리
				//11 	폭격기	: 비행기 - 일정 위치로 이동하는 움직임 처리
				//12 	전투헬기  	: 
				//13 	수송헬기  	: 
				//14 	고정무기	: 
				//15 	방어포탑	: 
				//16 	탄약고  	: 비행기 - 일정 위치로 이동하는 움직임 처리
				
				//14 	고정무기	: 
				//15 	방어포탑	: 
				//16 	탄약고  	: 비행기 - 일정 위치로 이동하는 움직임 처리
				//방어포탑은 가만히 있는다.
				if (14 == TableMgr.npc [tableIndex].Class || 15 == TableMgr.npc [tableIndex].Class || 16 == TableMgr.npc [tableIndex].Class)
				{
				}
				else
				{
					//공격 대상이 있으면 바라 보기
					if (GetLocation () == 1)
					{
						Look (new Vector3 (npcTarget.transform.position.x, transform.position.y, npcTarget.transform.position.z), 10f);
					}
					else
					{
						Look (npcTarget.transform.position, 10f);
					}
				}

				//잠시 기다렸다 공격
				W1CoolTime -= Time.deltaTime;		
				if (W1CoolTime < 0f)			
				{					
					//공격하기
					if (null != animator && animator.isHuman)
					{
						animator.Play(ANI_ATTACK, 0, 0f);
					}
					
					if (-1 < TableMgr.npcWeapon [TableMgr.npc [tableIndex].Weapon1].BulletEffect)
					{
						GameObject go;
					
						//총알 생성
						go = TagMgr.BulletMgr.Create (TableMgr.npcWeapon [TableMgr.npc [tableIndex].Weapon1].BulletEffect, weapon1.transform.position, Quaternion.identity);
					
						//소리
						if (-1 < TableMgr.npcWeapon [TableMgr.npc [tableIndex].Weapon1].FireSound)
						{
							TagMgr.SoundMgr.PlaySoundEff (TableMgr.npcWeapon [TableMgr.npc [tableIndex].Weapon1].FireSound);
						}						
						
						//이펙트 연결
						if (-1 < TableMgr.npcWeapon [TableMgr.npc [tableIndex].Weapon1].FireEffectLink && null != weapon1)
						{
							GameObject obj = TagMgr.EffectMgr.Create (TableMgr.npcWeapon [TableMgr.npc [tableIndex].Weapon1].FireEffectLink, Vector3.zero);
							obj.transform.parent = weapon1;
							obj.transform.localPosition = Vector3.zero;
							obj.transform.localRotation = Quaternion.identity;
						}
						
						//공격 총알 레이어 처리
						if (isGroup (1))
						{
							go.layer = LayerMask.NameToLayer("GROUP_1");
						}
						else if (isGroup (2))
						{
							go.layer = LayerMask.NameToLayer("GROUP_2");
						}
					
						//총알 방향
						go.transform.LookAt (npcTarget.effect1.position);
					
						BulletCtl b = go.GetComponent<BulletCtl> ();
						b.subHp = TableMgr.npc [tableIndex].W1DPower / 2;
					
					}

					//쿨타임셋
					W1CoolTime = TableMgr.npc [tableIndex].W1CoolTime;
				}
			}
			else
			{
				//멈추기
				if (null != animator && animator.isHuman)
				{
					animator.Play(ANI_IDLE, 0, 0f);
				}

				W1CoolTime = 0f;

				// A unit on a route drives on once its target is gone, as SetStatePre resumes MOVE.
				SetState (null != nextMovePos ? STATE.MOVE : STATE.IDLE);
			}
			break;

		case STATE.UNIT_G_VS_AIR:
			//있는 사거리까지 공격을 가기
			if (null != nextMovePos)			
			{
				//해당 위치로 움직이기
				if (Vector3.Distance (nextMovePos.transform.position, transform.position) > 5f)
				{
					//달리기 모션
					if (null != animator && animator.isHuman)
					{
						animator.Play(ANI_WALK, 0);
					}

					//해기 방향을 바라 보고
					Look (nextMovePos.transform.position, 10f);

					//이동하면서 공격한다
					transform.Translate (Vector3.forward * Time.deltaTime * MoveSpeed ());

					///공격 로직 넣기
					//잠시 기다렸다 공격
					W1CoolTime -= Time.deltaTime;		
					if (W1CoolTime < 0f)			
					{
						if (-1 < TableMgr.npcWeapon [TableMgr.npc [tableIndex].Weapon1].BulletEffect)
						{
							GameObject go;
							
							//총알 생성
							go = TagMgr.BulletMgr.Create (TableMgr.npcWeapon [TableMgr.npc [tableIndex].Weapon1].BulletEffect, weapon1.transform.position, Quaternion.identity);

							//공중 객체가 주어지지 않았음.
							if (null != go)
							{
							
								//소리
								if (-1 < TableMgr.npcWeapon[TableMgr.npc [tableIndex].Weapon1].FireSound)
								{
									TagMgr.SoundMgr.PlaySoundEff (TableMgr.npcWeapon [TableMgr.npc [tableIndex].Weapon1].FireSound);
								}						
								
								//이펙트 연결
								if (-1 < TableMgr.npcWeapon [TableMgr.npc [tableIndex].Weapon1].FireEffectLink && null != weapon1)
								{
									GameObject obj = TagMgr.EffectMgr.Create (TableMgr.npcWeapon [TableMgr.npc [tableIndex].Weapon1].FireEffectLink, Vector3.zero);
									obj.transform.parent = weapon1;
									obj.transform.localPosition = Vector3.zero;
									obj.transform.localRotation = Quaternion.identity;
								}
								
								//공격 총알 레이어 처리
								if (isGroup (1))
								{
									go.layer = LayerMask.NameToLayer("GROUP_1");
								}
								else if (isGroup (2))
								{
									go.layer = LayerMask.NameToLayer("GROUP_2");
								}
								
								//총알 방향
								if (null != npcTarget)
								{
									go.transform.LookAt (npcTarget.transform.position);
								}
		
								
								BulletCtl b = go.GetComponent<BulletCtl> ();
								b.subHp = TableMgr.npc [tableIndex].W1DPower / 2;
							}
						}
	
						//쿨타임셋
						W1CoolTime = TableMgr.npc [tableIndex].W1CoolTime;
					}
				}
				else if (null != nextMovePos.next)
				{
					nextMovePos = nextMovePos.next;
					npcTarget = null;
				}
				else
				{
					SetState(STATE.MOVE_OK);
					npcTarget = null;
					airplaneTarget = null;
					nextMovePos = null;

					//보호 확인
					if (TagMgr.NPCMgr.Protect_OnOff && !isCheckProtect)
					{
						isCheckProtect = true;
						if (TagMgr.NPCMgr.CheckProtect (this))
						{
							TagMgr.NPCMgr.CheckResult ();
						}
					}
				}
			}
			break;
		}
	}

	/// npc 체력 확인
	public void CheckHP (int subHP, int bulletidx)
	{
		///체력감소
		hp -= subHP;

		// A hit that brings hp to zero or below kills the unit. Death is recorded before effects,
		// scoring and mission checks, so those see the DIE state.
		if (hp <= 0)
		{
			/// 상태값 셋팅
			SetState (STATE.DIE);

			/// NPC 사망값 입력
			TagMgr.NPCMgr.AddCnt (tableIndex);
			
			/// 폭팔 이펙트
			if (-1 < TableMgr.npc [tableIndex].DieEffect)
			{
				GameObject go;

				if (null != effect1)
				{
					go = TagMgr.EffectMgr.Create (TableMgr.npc [tableIndex].DieEffect, effect1.position);
					go.transform.parent = effect1;
					go.transform.localPosition = Vector3.zero;
					go.transform.localRotation = Quaternion.identity;
				}
				else
				{
					go = TagMgr.EffectMgr.Create (TableMgr.npc [tableIndex].DieEffect, transform.position);
					go.transform.parent = this.transform;
					go.transform.localPosition = Vector3.zero;
					go.transform.localRotation = Quaternion.identity;
				}
			}

			/// 폭팔 소리
			if (-1 < TableMgr.npc [tableIndex].DieSound)
			{
				TagMgr.SoundMgr.PlaySoundEff (TableMgr.npc [tableIndex].DieSound);
			}

			/// 걸린 후 연기 나는 이펙트
			if (-1 < TableMgr.npc [tableIndex].AfterEffect)
			{
				GameObject go;

				if (null != effect1)
				{
					go = TagMgr.EffectMgr.CreateDontDelete (TableMgr.npc [tableIndex].AfterEffect, effect1.position);
					go.transform.parent = effect1;
					go.transform.localPosition = Vector3.zero;
					go.transform.localRotation = Quaternion.identity;
				}
				else
				{
					go = TagMgr.EffectMgr.CreateDontDelete (TableMgr.npc [tableIndex].AfterEffect, transform.position);
					go.transform.parent = this.transform;
					go.transform.localPosition = Vector3.zero;
					go.transform.localRotation = Quaternion.identity;
				}
			}

			//죽는 모션
			if (null != animator)
			{
				animator.enabled = true;
				animator.Play(ANI_DIE);
				// With an animator, the rigidbody is removed so the die clip plays in place.
				// Splash setup below then needs r, which may now point to a destroyed body.
				Destroy (GetComponent <Rigidbody>());
			}

			//허공에 떠다는 폭격기 주어진 위치로 이동하여 폭탄을 떨구게 되며 이후 강제삭제!
			else if (isClass(CLASS_IDX.IDX00) || isClass(CLASS_IDX.IDX01) || isClass(CLASS_IDX.IDX10) || isClass(CLASS_IDX.IDX11) || isClass(CLASS_IDX.IDX12) || isClass(CLASS_IDX.IDX13) || isClass(CLASS_IDX.IDX14))
			{
				//높낮이를	위한 리지드바디 획득 및 생성하기.
				if (null == r)
				{
					r = gameObject.AddComponent <Rigidbody>();
				}
			}

			//폭팔되는 충돌표시를 만들어서 보내기 & 이상이 있다면 SplashTime - DropSetPos 동기화 처리도 필요 하다.
			if (-1 < TableMgr.npc [tableIndex].SplashDamage && gameObject.name != Jackpot)
			{
				// The Default layer takes the blast out of group filtering, so units of either
				// group can touch it.
				gameObject.layer = LayerMask.NameToLayer("Default");

				SphereCollider splashCollider;
				splashCollider = gameObject.GetComponent <SphereCollider>();
				splashCollider.isTrigger = true;
				splashCollider.radius = TableMgr.npc [tableIndex].SplashRadius;

				gameObject.name = Jackpot;

				// The body is made non-kinematic so the enlarged trigger registers contacts during
				// its 0.2 s life.
				r.isKinematic = false;

				// Collider and body last 0.2 s. Units touched in that window start their own
				// SplashTime countdown, not instant damage.
				Destroy (splashCollider, 0.2f);					//000.2 동안만 충돌처리 (폭팔이 있을경우에만 Destroy 한다)
				Destroy (r, 0.2f);					//000.2 동안만 충돌처리 (폭팔이 있을경우에만 Destroy 한다)
			}

			/// 타겟팅 아이콘 삭제
			if (null != icon)
			{
				DestroyObject (icon);
			}
			
			/// 돌아가는 원 파티클 시스템 삭제
			if (null != mark)
			{ 
				DestroyObject (mark);
			}
			
			/// hpbar 파티클 시스템 삭제
			if (null != hpbar)
			{
				DestroyObject (hpbar);
			}

			/// 참조테이블 : 역할 확인 - 아이템 테이블관련
			/// 대상 : 전방에 있는 보호대상 탄약고
			/// 처리 : 자폭시 탄약고의 자폭을 보고 보호대상이 폭팔되면 실패 처리
			if (85 == tableIndex)
			{
				//현재 모션이 링크가 되지 않아 특수한 에니메이션 - 강제삭제 처리되는 상태
				//충돌박스만 삭제
				if (-1 >= TableMgr.npc [tableIndex].SplashDamage)
				{
					DestroyObject (GetComponent <Collider>());	
				}
			}
			///참조테이블 : 역할 확인 - 아이템 테이블관련
			/// 대상 : 기차
			/// 처리 : 전체 그룹 기차의 자폭을 보고 보호대상이 폭팔되면 실패 처리
			else if (90 == tableIndex)
			{
				//현재 모션이 링크가 되지 않아 특수한 에니메이션 - 강제삭제 처리되는 상태
				//충돌박스만 삭제
				if (-1 >= TableMgr.npc [tableIndex].SplashDamage)
				{
					DestroyObject (GetComponent <Collider>());	
				}
			}
			//파괴되고 안돌아가게 하도록 처리
			else if (isClass(CLASS_IDX.IDX14) || isClass(CLASS_IDX.IDX15) || isClass(CLASS_IDX.IDX16))
			{
				//충돌박스만 삭제
				if (-1 >= TableMgr.npc [tableIndex].SplashDamage)
				{
					DestroyObject (GetComponent <Collider>());	
				}
			}
			else
			{
				//충돌박스만 삭제
				if (-1 >= TableMgr.npc [tableIndex].SplashDamage)
				{
					DestroyObject (GetComponent <Collider>());	
				}
	
				///npc 제거
				DestroyObject (gameObject, 3f);
			}

			//특정 조건이라면 화면표시 대상으로 포함한다.
			if (item_ConsumableIdx > -1)
			{
				//인게임내 아이템 구현
				UseItemConsumableInGame (item_ConsumableIdx);
			}

			//국가내 점수 처리
			TagMgr.NPCMgr.AddDScore (TableMgr.npc[tableIndex].DScore);

			//킬 모드 체크
			bool check = false;
			if (TagMgr.NPCMgr.Kill_OnOff && !isCheckKill)
			{
				check = TagMgr.NPCMgr.CheckKill (this);
			}

			//보호대상
			if (TagMgr.NPCMgr.Protect_OnOff && !isCheckProtect)
			{
				// Protect is evaluated even when the kill check already succeeded, but CheckResult
				// is called at most once.
				if (check)
				{
					TagMgr.NPCMgr.CheckProtect (this);
				}
				else
				{
					check = TagMgr.NPCMgr.CheckProtect (this);
				}
			}
			if (check)
			{
				TagMgr.NPCMgr.CheckResult ();
			}

			//참조 테이블: 미션 1 ~ 미션 3 - 이 아닌 일상 공격 콜럼 처리
			//대상 : 일반유닛 처리 
			//처리 : 일반유닛 처리
			if (0 <= TableMgr.npc [tableIndex].Class && 2 >= TableMgr.npc [tableIndex].Class)
			{
				//보병
				NPCMgr.InfantryKilled ++;
			}
			else if (10 <= TableMgr.npc [tableIndex].Class && 13 >= TableMgr.npc [tableIndex].Class)
			{
				//비행기
				NPCMgr.AircraftsDestroyed ++;
			}
			else if (3 <= TableMgr.npc [tableIndex].Class && 10 >= TableMgr.npc [tableIndex].Class)
			{
				//탱크 경차 장갑차
				NPCMgr.VehiclesDestroyed ++;
			}
			else if (14 <= TableMgr.npc [tableIndex].Class && 16 >= TableMgr.npc [tableIndex].Class)
			{
				//건물
				NPCMgr.BuildingsDestroyed ++;
			}
		}
		else
		{		
			//타격 이펙트 	
			int infantryHitEffect = 18;
			int machineHitEffect = 10;
			// Bullet table index 3 uses effect 13 for both hit kinds.
			if (bulletidx == 3) 
			{  	
				infantryHitEffect = 13;
				machineHitEffect = 13;
			}
			
			//참조 테이블 : C00  	보병				: 0
			//참조 테이블 : C02  	보병(RPG)			: 2

			/// 타격시 이펙트 보병처리
			if (TableMgr.npc [tableIndex].Class == 0 || TableMgr.npc [tableIndex].Class == 2)
			{	
				if (null != effect1)
				{
					GameObject go = TagMgr.EffectMgr.Create (infantryHitEffect, effect1.position);
					go.transform.parent = effect1;
					go.transform.localPosition = Vector3.zero;
					go.transform.localRotation = Quaternion.identity;
				}
				else
				{
					TagMgr.EffectMgr.Create (infantryHitEffect, transform.position);
				}
			}
			/// 타격시 이펙트 기계처리
			/// 참조 테이블 : C01      	보병-기관총			: 1
			/// 참조 테이블 : C03		경차				: 3
			/// 참조 테이블 : C04		장갑차(MG)			: 4		
			/// 참조 테이블 : C05		장갑차(MG)			: 5		
			/// 참조 테이블 : C06		전차(MG)			: 6		
			/// 참조 테이블 : C07		전차(Cannon)		: 7		
			/// 참조 테이블 : C08		대공개틀링			: 8		
			/// 참조 테이블 : C09		대공미사일			: 9		
			/// 참조 테이블 : C10		전투기				: 10		
			/// 참조 테이블 : C11		폭격기				: 11		
			/// 참조 테이블 : C12		전투헬기			: 12
			/// 참조 테이블 : C13		수송헬기			: 13		
			/// 참조 테이블 : C14		고정무기			: 14
			/// 참조 테이블 : C15		방어포탑			: 15
			else
			{
				if (null != effect1)
				{
					GameObject go = TagMgr.EffectMgr.Create (machineHitEffect, effect1.position);
					go.transform.parent = effect1;
					go.transform.localPosition = Vector3.zero;
					go.transform.localRotation = Quaternion.identity;
				}
				else
				{
					TagMgr.EffectMgr.Create (machineHitEffect, transform.position);
				}
			}


			//킬 모드 체크
			bool check = false;
			// Mission checks also run on non-fatal hits, so a kill or protect result can change
			// before death.
			if (TagMgr.NPCMgr.Kill_OnOff && !isCheckKill)
			{
				check = TagMgr.NPCMgr.CheckKill (this);
			}
			
			//보호대상
			if (TagMgr.NPCMgr.Protect_OnOff && !isCheckProtect)
			{
				if (check)
				{
					TagMgr.NPCMgr.CheckProtect (this);
				}
				else
				{
					check = TagMgr.NPCMgr.CheckProtect (this);
				}
			}
			if (check)
			{
				TagMgr.NPCMgr.CheckResult ();
			}
		}
	}

	//폭탄
	bool isJackpot;
	int SplashDamage;
	float SplashTime;
	string Jackpot = "_Jackpot";

	//미션 체크 여부
	///보호대상
	[System.NonSerialized]
	public bool isCheckProtect;
	///처치
	[System.NonSerialized]
	public bool isCheckKill;

	//hp바 초기화 여부
	bool ishpBarInit;

	///------------------------------------폭팔(게임중 항시 체크)
	public void CheckJackpot()
	{
		if (isJackpot)
		{   
			SplashTime -= Time.deltaTime;
			if (SplashTime < 0f)
			{
				// Splash is applied as ordinary damage with bullet index -1, so it can kill and
				// chain into this unit's own splash.
				CheckHP (SplashDamage, -1);
				isJackpot = false;
			}
		}
	}

	///------------------------------------충돌테스트
	protected void CollisionEnter (string name, GameObject o)
	{
		//폭팔처리
		if (TagMgr.isNPC (name) && Jackpot == o.gameObject.name && !isJackpot)
		{
			NPCCtl n = o.GetComponent <NPCCtl> ();
			
			isJackpot = true;
			SplashDamage = TableMgr.npc [n.tableIndex].SplashDamage;
			SplashTime = TableMgr.npc [n.tableIndex].SplashTime;
		}
		/// 총알
		else if (TagMgr.isBullet (name) && ((IsState (STATE.DIE)) == false) && (gameObject.layer != o.layer))
		{
			///체력감소
			BulletCtl b = o.GetComponent <BulletCtl> ();
			CheckHP (b.subHp, b.tableIndex);

			///미션 체력 체크
			if ("A" == o.gameObject.name)
			{
				if (!isGroup (0))
				{
					if (isGroup (1))
					{
						if (TagMgr.AirplaneCtl.isGroup (1))
						{
							TagMgr.GameUIMgr.ActiveGameText ();
						}
					}
					else if (isGroup (2))
					{
						if (TagMgr.AirplaneCtl.isGroup (2))
						{
							TagMgr.GameUIMgr.ActiveGameText ();
						}
					}
				}
			}
		}
	}
	
	protected void OnTriggerEnter(Collider other)
	{
		// Both trigger and solid contacts go through the same handler, keyed by the other object's
		// tag.
		CollisionEnter (other.transform.tag, other.transform.gameObject);
	}
	
	protected void OnCollisionEnter(Collision other)
	{
		CollisionEnter (other.transform.tag, other.transform.gameObject);
	}

	///------------------------------------NPC 상태 처리

	//참조 테이블 : NPC_Info.Class (NPC 유닛의 종류)
	public bool isClass(CLASS_IDX idx)
	{
		return (TableMgr.npc[tableIndex].Class == (int)idx);
	}

	public bool IsState (STATE s)
	{
		return (state == s);
	}

	//이전 상태값 복구
	public void SetStatePre ()
	{
		//이동 중인 npc
		if (null != nextMovePos)
		{
			// A unit that still has a waypoint always resumes MOVE, whatever statePre holds, so
			// patrol routes continue after an attack ends.
			SetState (STATE.MOVE);
		}
		//공격 중인 npc
		else
		{
			// Used only when there is no waypoint. This restores whatever SetState last stored,
			// which may itself be an attack state, so a stationary unit can fall back into its
			// previous attack logic and not into IDLE.
			state = statePre;		
		}
	}
	
	public void SetState (STATE s)
	{
		switch (s)
		{
		case STATE.IDLE:	// 대기상태 / 공격상태
			break;
		
		case STATE.MOVE:	//이동중
			//참조 테이블 : Index
			//85	보호대상 탄약고
			//90    기차
			if (85 == tableIndex || 90 == tableIndex || 221 == tableIndex || 222 == tableIndex || 223 == tableIndex || 224 == tableIndex || 225 == tableIndex || 226 == tableIndex)
			{
				// Entering MOVE with one of these indices makes this unit the shared trainHead.
				// The most recent one to enter MOVE wins, because the field is static and shared
				// by every NPCCtl.
				trainHead = this;
			}
			break;

		case STATE.ATTACK:	//공격중
			break;

		case STATE.USER_CHECK_STATE:
			break;
		case STATE.USER_VS_UNIT_G_BACK:
			break;
		case STATE.USER_VS_UNIT_G_FORWARD:
			break;
		case STATE.USER_VS_UNIT_G_STOP:
			break;
		case STATE.USER_VS_TRAIN_G_ATTACK:
			break;
		case STATE.USER_VS_UNIT_AIR_BACK:
			break;
		case STATE.USER_VS_UNIT_AIR_FORWARD:
			break;

		case STATE.UNIT_CHECK_STATE:
			break;
		case STATE.UNIT_G_VS_G_STOP:
			break;
		case STATE.UNIT_G_VS_G_MOVE:
			break;
		case STATE.UNIT_G_VS_AIR:
			break;
		
		//Die
		case STATE.DIE:		//죽음
			// Die color is applied before state becomes DIE, and SetDieColor rebuilds the renderer
			// cache if it is still null.
			SetDieColor ();
			break;

		case STATE.MOVE_OK:	// 이동 끝
			break;
		}

		// statePre takes the outgoing state before state is overwritten, so SetStatePre can return
		// to it later. Calling SetState with the current state makes statePre equal state, and the
		// earlier state is lost.
		statePre = state;		//이전 상태 기억
		state = s;		//현재 상태 적용
	}
}
