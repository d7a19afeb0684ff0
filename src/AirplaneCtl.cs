/*
 * Controls the player's aircraft. It loads its stats from the fighter table row chosen by
 * tableIndex, turns tilt, keyboard and gesture input into an Euler rotation, and moves the plane
 * forward each frame while easing it back between a ground clearance and a ceiling. It fires the
 * gun, rockets and bombs through TagMgr's bullet manager and button objects, and takes damage from
 * bullets that hit it. Start must run before Update, because it registers the instance in
 * TagMgr.AirplaneCtl, fills the stats and creates the bomb aim. Update handles input, effects and
 * game over; FixedUpdate offers ad buttons, refreshes the aim colour and zeroes physics velocity.
 */
using UnityEngine;
using System.IO;

public class AirplaneCtl : MonoBehaviour {
	
	/// <summary>
	/// Must be set before Start: every stat lookup indexes TableMgr.fighter with it, so the default
	/// of -1 is not a valid row.
	/// </summary>
	public int tableIndex = -1;
	// 비행기 전진하는 스피드
	public float speed = 15;
	// 비행기 회전 속도
	public float TurnRate = 50f;
	// 비행기 위, 아래로 갈 수 있는 최대 값
	public float m_fMinLength = 20;
	/// <summary>
	/// Absolute world Y ceiling, not a height above ground; it also goes into the downward ray
	/// length.
	/// </summary>
	public float m_fMaxLength = 500;
	// 건 사용시 개별 발사 텀
	public float gunDelayTime = 0.3f;
	/// <summary>
	/// Set by SetRotY: true while the yaw input, after the baseline is taken off, is outside ±3.
	/// </summary>
	[System.NonSerialized]
	public bool isLeftRight;
	// 건을 쿨타임을 지니는 횟수가 있기때문에 쿨타임을 지니고
	[System.NonSerialized]
	public bool isGun;
	// 건의 발사 텀 반복문에서 빼기 위해 현제 횟수를 가지고 있는 것
	[System.NonSerialized]
	float gunDelayTimeCur = 0.0f;
	// 건을 연달아서 쓰지못하게 쿨타임을 가지고 sky 포인트 갯수를 가지고 있는게 이거
	public float gunCoolTime = 1;
	[System.NonSerialized]
	float gunCoolTimeCur = 0.0f;
	/// <summary>
	/// Rounds left; Gun takes one off per shot and uses it with gunCntMax to decide when a cooldown
	/// starts.
	/// </summary>
	[System.NonSerialized]
	public int gunCntCur = 120;	// sky x point
	[System.NonSerialized]
	public int gunCntMax = 120;	// sky x point
	// 부스터 높이의 합 수치
	public float boosterUpAdd = 20f;
	// 부스터 사용시 쿨타임을 정하기위해 사용
	public float boosterCoolTime = 5f;
	[System.NonSerialized]
	public bool isBoosterUp;
	// 미사일 쿨타임을 위해 사용
	public float missileCoolTime = 0.5f;
	// 미사일 갯수
	public int missileCnt = 50;
	[System.NonSerialized]
	public bool isMissile;
	// 폭탄 쿨타임을 위해 사용
	public float bombCoolTime = 3;
	// 폭탄 갯수
	public int bombCnt = 20;
	// 폭탄을 넣기 전 현재 눌린 상태 확인하기 위해
	[System.NonSerialized]
	public bool isBomb;
	// 폭탄이 떨어질 목표지 제기
	[System.NonSerialized]
	public GameObject bombTargetBackup;
	// 회피기동 쿨타임을 위해 사용
	public float dummyCoolTime = 3;
	// 회피기동 갯수
	public int dummyCnt = 0;
	// 비행기 회전값을 대입
	public Vector3 m_vRot = new Vector3(0, 0, 0);
	// 제스쳐 사용
	CGesture gesture = new CGesture();
	// 체력 할당
	public int hp = 200;
	// 카메라 회전하는 양
	public float camLeftRight = 0.0f;


	// 비행기 몸체의 앞쪽으로 폭탄 에임을 날리기 위한 값
	public float bombAimForward = 40.0f;

	// 카메라 포지션 z 값
	public float camForward = -9.0f;

	// 애니메이션 이름
	string ANI_IDLE = "Idle";
	/// <summary>
	/// Clip names passed to the Animation component; they must match the clips on the model.
	/// </summary>
	string ANI_L30 = "L30";
	string ANI_R30 = "R30";
	string ANI_L360 = "L360";
	string ANI_R360 = "R360";
	string ANI_GAMEOVER = "Gameover";

	/// <summary>
	/// Fetched in Start; gesture handling and Dummy use it.
	/// </summary>
	Animation animation;

	// 비행기 아래 지형 위치
	Vector3 DownPos;

	// 프롭 앞날과 프롭 몸체 뒷날 회전 시키기 위해
	public Transform pilot01;	// 조종수
	public Transform propeller;	// 프로펠러 
	public Transform w1_front_L_wing00;	// 날개00
	public Transform w1_front_L_wing01;	// 날개01
	public Transform w1_front_L_wing02;	// 날개01
	public Transform w1_front_R_wing00;	// 날개00
	public Transform w1_front_R_wing01;	// 날개01
	public Transform w1_front_R_wing02;	// 날개02
	public Transform w1_plane_dy_fire01;	// 날개00
	public Transform w1_plane_dy_fire02;	// 날개01
	public Transform w1_plane_dy_L_trail01;	// 날개00
	public Transform w1_plane_dy_propeller;	// 날개01
	public Transform w1_plane_dy_R_trail01;	// 날개02
	public Transform w1_plane_dy_smoke01;	// 날개00
	public Transform w1_plane_dy_smoke02;	// 날개01
	public Transform w1_tail_center;	// 날개00
	public Transform w1_tail_L_wing00;	// 날개01
	public Transform w1_tail_R_wing00;	// 날개02
	public GameObject gunEff01;	// 건을 발사시 나가는 이펙트

	[System.NonSerialized]
	public GameObject bombBar;	// 폭탄의 임펙트 포지션 잡기 위해
	[System.NonSerialized]
	public GameObject hideWall;	// 외각일 경우 가리는 벽의 이펙트

	// 체력이 50퍼 이하일 경우 연기 이펙트
	[System.NonSerialized]
	public GameObject BWF_ef_cha01;
	// 체력이 20 퍼 이하일 경우 불 이펙트
	[System.NonSerialized]
	public GameObject BWF_ef_cha02;
	[System.NonSerialized]
	public GameObject BWF_ef_cha07;

	// 한판에 발사 미사일 수 를 위해 만든 것
	[System.NonSerialized]
	public int bulletCost;
	// 발사 불 수 를 카운트하기 위해 만든 것
	[System.NonSerialized]
	public int FireCost;
	// 발사한 폭탄 수 를 카운트하기 위해 만든 것
	[System.NonSerialized]
	public int bombCost;
	// 발사한 로켓 수 를 카운트하기 위해 만든 것
	[System.NonSerialized]
	public int rocketCost;
	[System.NonSerialized]
	public int flechCost;

	// 무적 상태 관리를위해
	[System.NonSerialized]
	public bool isAvoidabilityTime = false;
	/// <summary>
	/// Length of one invulnerability period that StartAvoidability adds; Dummy resets it from
	/// btnAvoidabilityTimeBackup before each use.
	/// </summary>
	[System.NonSerialized]
	public float AvoidabilityTimeBackup = 0.0f;
	/// <summary>
	/// After Start this holds the remaining invulnerability seconds, not the configured length,
	/// which Start copies into the two backups.
	/// </summary>
	public float AvoidabilityTime = 2.0f;
	/// <summary>
	/// Untouched copy of the inspector duration, so Dummy can restore AvoidabilityTimeBackup if
	/// something else changes it.
	/// </summary>
	float btnAvoidabilityTimeBackup = 0.0f;

	// 무적 이펙트
	[System.NonSerialized]
	public GameObject AvoidabilityEffObj;

	/// <summary>
	/// Zeroed every FixedUpdate, so movement comes only from the transform changes in Update.
	/// </summary>
	[System.NonSerialized]
	public Rigidbody rigidbody;

	// 게임 오버 처리
	float gameOverTimer = 2.8f;
	/// <summary>
	/// Guards the one-time game over setup in Update, which must run only on the first frame with
	/// hp at or below 0.
	/// </summary>
	bool isGameOver = false;

	[System.NonSerialized]
	Renderer[] rend;

	// 겹침 데미지를 체크 해주기 위해서. 겹쳐서 나가는지 하나씩 나가는지 체크함
	float damagetime = 0;

	// 추가된 하이템들에 대한 상태 체크
	[System.NonSerialized]
	public bool isAdhp = false;
	[System.NonSerialized]
	public bool isAdTime = false;
	[System.NonSerialized]
	public bool isAdReload = false;
	[System.NonSerialized]
	public bool isAdShild = false;

	// 여러개 미시일이 날라올 경우 계산
	int addDamage = 0;

	/// <summary>
	/// Sentinel meaning the enemy layer is not resolved yet; AmiCtl looks it up on first use.
	/// </summary>
	int enemyLayer = -1000;

	void Start () {
		// Registered first because the rest of Start, and other objects, reach this instance
		// through TagMgr.AirplaneCtl.
		TagMgr.AirplaneCtl = this;

		// 레이어에 AIRPLANE을 취해주세요.
		gameObject.layer = LayerMask.NameToLayer("AIRPLANE");

		rigidbody = gameObject.GetComponent<Rigidbody>();

		rend = gameObject.GetComponentsInChildren<Renderer>();

		// 엔딩 크래딧을 위함.
		bulletCost = 0;
		FireCost = 0;
		bombCost = 0;
		rocketCost = 0;
		flechCost = 0;

		// The inspector duration is kept in both backups, then the live counter starts at 0 so the
		// plane begins without invulnerability.
		AvoidabilityTimeBackup = btnAvoidabilityTimeBackup = AvoidabilityTime;
		AvoidabilityTime = 0.0f;

		// 건 발사 텀 1을 나누어서 해주는 이유는 초당 발사가 몇개인지 보려고
		gunDelayTimeCur = gunDelayTime = 1f / TableMgr.fighter[TagMgr.AirplaneCtl.tableIndex].RateOfFire;
		gunCntMax = TableMgr.fighter[TagMgr.AirplaneCtl.tableIndex].BulletLoad;	// 건 수치 표시를 위해
		gunCntCur = gunCntMax;	// 건 수치 표시를 위해
		missileCnt = TableMgr.fighter[TagMgr.AirplaneCtl.tableIndex].RocketLoad;
		bombCnt = TableMgr.fighter[TagMgr.AirplaneCtl.tableIndex].BombLoad;
		gesture.SetDelegateGesture(OnDelegateGestureEvent);
		animation = GetComponent<Animation>();
		animation.CrossFade(ANI_IDLE);

		hp = TableMgr.fighter[tableIndex].HP;
		speed = MoveSpeed();
		TurnRate = TableMgr.fighter[tableIndex].TurnRate;
		gunCoolTime = TableMgr.fighter[tableIndex].BulletReloadTime;
		missileCoolTime = TableMgr.fighter[tableIndex].RocketCoolTime;
		bombCoolTime = TableMgr.fighter[tableIndex].BombCoolTime;
		dummyCnt = TableMgr.fighter[tableIndex].FlechetteLoad;
		isGameOver = false;

		GunAmiOnOff(false);

		dummyCoolTime = TableMgr.fighter[tableIndex].FlechCoolTime;

		// Takes the current device tilt as the neutral pitch before the first Update.
		InitAcceleration();

		// Opens the first one-second damage window from the current time.
		damagetime = Time.realtimeSinceStartup + 1.0f;

		// Shows the bomb aim from the start if the table gives this fighter any bombs.
		InitBomb();
	}

	/// <summary>
	/// Stores the current forward/back tilt, scaled like the pitch input in Update, as the baseline
	/// that SetRotX subtracts. Example: tilt y = 0.2 with TurnRate 50 gives 25, so holding that
	/// tilt later gives no pitch change. Pitch is reset to level; the yaw baseline is set to 0.
	/// </summary>
	public void InitAcceleration()
	{
		m_vRot = new Vector3(0, m_vRot.y, m_vRot.z);
		m_fAccX = Input.acceleration.y * (TurnRate * 2.5f);
		m_fAccY = 0.0f;
		m_fAccZ = 0.0f;
	}

	public Vector3 GetDownPos(){
		return DownPos;
	}

	// 이펙트
	public void StartAvoidability()
	{
		isAvoidabilityTime = true;
		AvoidabilityTime += AvoidabilityTimeBackup;
	}

	// 무적인지 일반인진 알 수 이싿.
	public void SetShild(bool s)
	{
		if (s)
		{
			for (int i = 0; i < rend.Length; i++)
			{
				rend[i].material.SetFloat("_shild_on_off", 1.0f);
			}
		}
		else
		{
			for (int i = 0; i < rend.Length; i++)
			{
				rend[i].material.SetFloat("_shild_on_off", 0.0f);
			}
		}
	}

	public void CreateAvoidabilityEffect()
	{
		SetShild(true);
	}

	public float MoveSpeed()
	{
		return TableMgr.fighter[tableIndex].TopSpeed;
	}

	/// <summary>
	/// Returns false while the fighter table is not loaded, so AmiCtl keeps retrying the layer
	/// lookup.
	/// </summary>
	public bool isGroup(int group)
	{
		if( null != TableMgr.fighter )
			return group == TableMgr.fighter[tableIndex].Group;
		return false;
	}

	/// <summary>
	/// Adds the gun, bomb and rocket costs only; flechCost and FireCost are not included.
	/// </summary>
	public int GetCost()
	{
		return bulletCost + bombCost + rocketCost;
	}

	public void GunAmiOnOff(bool onoff)
	{
		w1_plane_dy_fire01.gameObject.SetActive(onoff);
	}

	public void BombAmiOnOff(bool onoff)
	{
		if( null != bombBar )
			bombBar.SetActive(onoff);
	}

	void Update () {
		// This check comes before the pause check because game over itself sets isPause, and the
		// countdown below must keep running while paused.
		if (hp <= 0)
		{
			if (false == isGameOver)
			{
				if (null != BWF_ef_cha01)
					DestroyObject(BWF_ef_cha01);
				
				if (null != BWF_ef_cha02)
					DestroyObject(BWF_ef_cha02);

				if (null == BWF_ef_cha07)
				{
					// The burning-wreck effect replaces the smoke and fire effects destroyed above
					// and is attached to the smoke point.
					BWF_ef_cha07 = TagMgr.EffectMgr.Create(24, transform.position);
					BWF_ef_cha07.transform.parent = w1_plane_dy_smoke01;
					BWF_ef_cha07.transform.localRotation = Quaternion.identity;
					BWF_ef_cha07.transform.localPosition = Vector3.zero;
				}

				GetComponent<Animation>().Stop();
				GetComponent<Animation>().Play(ANI_GAMEOVER);
				TagMgr.CameraCtl.PlayAni(CameraCtl.ANI_GAMEOVER);
				
				isGameOver = true;
				TagMgr.GameMgr.isPause = true;

				TagMgr.GameUIMgr.npcHP.SetActive(false);
				TagMgr.GameUIMgr.inGame.SetActive(false);

				gameOverTimer = 2.8f;
			}

			// The landing call runs once, the first time the timer is between -1 and 0; it is then
			// set to -2, below that range, so the call is not repeated. The choice of outcome
			// depends on whether the inGame_touchMe UI is active at that moment.
			gameOverTimer -= Time.deltaTime;
			if (0 >= gameOverTimer && -1 <= gameOverTimer)
			{
				if (TagMgr.GameUIMgr.inGame_touchMe.activeSelf)
				{
					TagMgr.GameUIMgr.isResult = true;
					Landing.isComplete = true;
					TagMgr.GameUIMgr.InGame_GoLanding();
				}
				else
				{
					TagMgr.GameUIMgr.isResult = true;
					Landing.isComplete = false;
					TagMgr.GameUIMgr.InGame_GoLanding();
				}
				gameOverTimer = -2.0f;
			}
			return ;
		}

		if (TagMgr.GameMgr.isPause)
		{
			return ;
		}

		// 플레이어가 움직이는 각도값을 입력한다.
		SetRotX(Input.acceleration.y * (TurnRate * 2.5f));
		SetRotY(Input.acceleration.x * (TurnRate * 2));

		if (Input.GetKey("left"))
		{
			SetRotY(-TurnRate);
		}
		else if (Input.GetKey("right"))
		{
			SetRotY(TurnRate);
		}

		if (Input.GetKey("up"))
		{
			SetRotX(-TurnRate);
		}
		else if (Input.GetKey("down"))
		{
			SetRotX(TurnRate);
		}

		// 펜스 앞에서는 펜스 방향으로 기수를 돌린다.
		isFrward();

		// Counted down every frame, even while not firing, so the first shot after a pause in
		// firing can go out at once.
		gunDelayTimeCur -= Time.deltaTime;


		if (Input.GetKeyDown(KeyCode.Alpha1))
		{
			isGun = true;
			TagMgr.BtnGun.SetGunAction(true);
		}
		
		if (Input.GetKeyUp(KeyCode.Alpha1))
		{
			isGun = false;
			TagMgr.BtnGun.SetGunAction(false);
		}

		// Shots need the gun flag, a ready button and rounds left. If the gun is held and ready
		// but empty, neither branch runs, so the effect and sound stay as they were.
		if (true == isGun && true == TagMgr.BtnGun.isReay())
		{
			if (0 < gunCntCur)
			{
				Gun();
				// 이펙트 사용
				gunEff01.SetActive(true);
				// 소리 사용
				TagMgr.SoundMgr.PlaySoundGun();
			}
		}
		else
		{
			// 이펙트 미사용
			gunEff01.SetActive(false);
			// 소리 미사용
			TagMgr.SoundMgr.StopSoundGun();
		}
		
		
		if (Input.GetKeyDown(KeyCode.Alpha4))
		{
			isBoosterUp = true;
		}
		
		if (Input.GetKeyUp(KeyCode.Alpha4))
		{
			isBoosterUp = false;
		}
		
		// 속도 업 기능
		if (true == isBoosterUp)
		{
			TagMgr.SoundMgr.PlaySoundBoosterUp();
			
			TagMgr.CameraCtl.accelEffect.SetActive(true);
		}
		else
		{
			TagMgr.SoundMgr.StopSoundBoosterUp();
			TagMgr.CameraCtl.accelEffect.SetActive(false);
		}

		if (Input.GetKeyDown(KeyCode.Alpha2))
		{
			isMissile = true;
		}
		if (Input.GetKeyUp(KeyCode.Alpha2))
		{
			isMissile = false;
		}
		
		// Called every frame while the key is held; the rocket button's readiness limits the
		// actual launch rate.
		if (true == isMissile) 
		{
			Missile();
		}

		// Pressing shows the bomb aim; releasing drops the bomb at the aim's position.
		if (Input.GetKeyDown(KeyCode.Alpha3))
		{
			InitBomb();
		}
		if (Input.GetKeyUp(KeyCode.Alpha3))
		{
			Bomb();
		}
		
		if (isBomb)
		{
			UpdateBombAmi();
		}

		if (true == isAvoidabilityTime)
		{
			AvoidabilityTime -= Time.deltaTime;  
			// The timer ends only once it goes below zero, so a small negative remainder carries
			// into the next StartAvoidability.
			if (0 > AvoidabilityTime)
			{
				isAvoidabilityTime = false;
				if (null != AvoidabilityEffObj)
					AvoidabilityEffObj.SetActive(false);

				SetShild(false);
			}

			if (Debug.isDebugBuild)
			{
				Debug.Log("무적상태이다.");
			}
		}

		//<@ 카운팅 쉐이더 체크
		if( null != hideWall && hideWall.activeInHierarchy )
		{
			float ret = Vector3.Distance(transform.position, hideWall.transform.position);
			// The fence wall effect is hidden once the plane is more than 40 units away from it.
			if( ret > 40 )
				hideWall.SetActive(false);
		}
		//@>
		
		if (hp <= Global.GetPercentToValue(TableMgr.fighter[tableIndex].HP, 50))
		{
			if (null == BWF_ef_cha01)
			{
				BWF_ef_cha01 = TagMgr.EffectMgr.CreateDontDelete(14, transform.position);
				BWF_ef_cha01.transform.parent = w1_plane_dy_smoke01;
				BWF_ef_cha01.transform.localRotation = Quaternion.identity;
				BWF_ef_cha01.transform.localPosition = Vector3.zero;
			}

			BWF_ef_cha01.SetActive(true);
		}
		else if (null != BWF_ef_cha01)
		{
			BWF_ef_cha01.SetActive(false);
		}

		if (hp <= Global.GetPercentToValue(TableMgr.fighter[tableIndex].HP, 20))
		{
			if (null == BWF_ef_cha02)
			{
				BWF_ef_cha02 = TagMgr.EffectMgr.CreateDontDelete(15, transform.position);
				BWF_ef_cha02.transform.parent = w1_plane_dy_smoke02;
				BWF_ef_cha02.transform.localRotation = Quaternion.identity;
				BWF_ef_cha02.transform.localPosition = Vector3.zero;
			}
			BWF_ef_cha02.SetActive(true);
			if (null != BWF_ef_cha01)
			{
				BWF_ef_cha01.SetActive(false);
			}
		}
		else if (null != BWF_ef_cha02)
		{
			BWF_ef_cha02.SetActive(false);
		}


		// 비행기를 전진 시킴
		transform.Translate(Vector3.forward * Time.deltaTime * speed);
		// 비행기의 회전값을 대입함.
		transform.rotation = Quaternion.Euler (m_vRot);


		// fixedUpdate 보다 밑에 있어야 하는 값들입니다.
		float fHeight = GetHeigth();
		// Ground floor: if the plane is level or pitched down (non-negative X), the pitch eases to
		// level. The height eases up toward the floor at dt*4.8 per frame (about 8 percent a frame
		// at 60 fps), and the control surfaces are set back to neutral.
		if (transform.position.y <= fHeight + m_fMinLength) {
			if (m_vRot.x >= 0) {
				m_vRot.x = Mathf.Lerp (m_vRot.x, 0f, Time.deltaTime * 4.8f);	// 초기화
			}
			transform.position = Vector3.Lerp (transform.position, new Vector3 (transform.position.x, fHeight + m_fMinLength, transform.position.z), Time.deltaTime * 4.8f);

			w1_front_L_wing00.localRotation = Quaternion.identity;
			w1_front_L_wing01.localRotation = Quaternion.identity;
			if (null != w1_front_L_wing02)
				w1_front_L_wing02.localRotation = Quaternion.identity;
			w1_front_R_wing00.localRotation = Quaternion.identity;
			w1_front_R_wing01.localRotation = Quaternion.identity;
			if (null != w1_front_R_wing02)
				w1_front_R_wing02.localRotation = Quaternion.identity;
			w1_tail_L_wing00.localRotation = Quaternion.identity;
			w1_tail_R_wing00.localRotation = Quaternion.identity;
		}

		// Ceiling: the pitch eases to level whatever its sign, and the height eases down to
		// m_fMaxLength.
		if (transform.position.y >= m_fMaxLength) {
			m_vRot.x = Mathf.Lerp (m_vRot.x, 0f, Time.deltaTime * 4.8f);	// 초기화
			transform.position = Vector3.Lerp (transform.position, new Vector3(transform.position.x, m_fMaxLength, transform.position.z), Time.deltaTime * 4.8f);

			w1_front_L_wing00.localRotation = Quaternion.identity;
			w1_front_L_wing01.localRotation = Quaternion.identity;
			if (null != w1_front_L_wing02)
				w1_front_L_wing02.localRotation = Quaternion.identity;
			w1_front_R_wing00.localRotation = Quaternion.identity;
			w1_front_R_wing01.localRotation = Quaternion.identity;
			if (null != w1_front_R_wing02)
				w1_front_R_wing02.localRotation = Quaternion.identity;
			w1_tail_L_wing00.localRotation = Quaternion.identity;
			w1_tail_R_wing00.localRotation = Quaternion.identity;
		}
	}

	public void FixedUpdate()
	{
		if (TagMgr.GameMgr.isPause)
		{
			return ;
		}

		// 추가된 아이템에 따라 추가 기능을 부여한다.

		if (-1 == GameUIMgr.addItemConsumableInofIdx)	// 최초에 로딩
		{
			if (false == isAdhp &&
				TagMgr.AirplaneCtl.hp <= Global.GetPercentToValue(TableMgr.fighter[TagMgr.AirplaneCtl.tableIndex].HP, 20))
			{
				TagMgr.GameUIMgr.CreateAdButton(30);	// HP
			}
			else if (false == TagMgr.MissionClear.Protect_OnOff &&
				false == isAdTime &&
				TagMgr.SpotCtl.LimitedTime <= 30)
			{
				if (0 < TagMgr.SpotCtl.LimitedTime)
					TagMgr.GameUIMgr.CreateAdButton(32);		// time
			}
			else if (false == isAdReload &&
					(TagMgr.AirplaneCtl.missileCnt <= 0 || TagMgr.AirplaneCtl.bombCnt <= 0) )
			{
				TagMgr.GameUIMgr.CreateAdButton(29);	// reload
			}
		}

		// The aim raycast runs only on every third rendered frame, counted by Time.frameCount.
		if (Time.frameCount % 3 == 0)
			AmiCtl();

		// Clearing velocity each physics step keeps collision responses from pushing the plane off
		// its transform-driven path.
		rigidbody.velocity = Vector3.zero;
	}

	void AmiCtl()
	{
		// 비행기 몸체의 앞쪽 방향으로 정면을 바라보고 쏘도록 해줌
		// 1000의 값이 대입 될 때 그 선이 멀리 나감
		// 이 값을 조절해서 사거리 조절 가능
		RaycastHit[] hit = Physics.RaycastAll(w1_plane_dy_fire01.position, w1_plane_dy_fire01.forward, 1000.0f);
		bool isMatch = false;

		if (-1000 == enemyLayer)
		{
			// Group 1 targets GROUP_2 and group 2 targets GROUP_1. Any other group leaves the
			// sentinel in place, so nothing matches.
			if (isGroup(1))
				enemyLayer = LayerMask.NameToLayer("GROUP_2");
			else if (isGroup(2))
				enemyLayer = LayerMask.NameToLayer("GROUP_1");
		}

		for (int i = 0; i < hit.Length; i++)
		{
			if (hit[i].transform.gameObject.layer == enemyLayer)
			{
				isMatch = true;
			}
		}

		TagMgr.AimbarCtl.SetAimColor(isMatch);
	}

	/////////////////////////////충돌처리 부분////////////////////
	protected void CollisionEnter(string name, GameObject o)
	{
		if (Debug.isDebugBuild)
		{
			Debug.Log("NPCCtl: " + name);
			Debug.Log("object: " + o.name);
		}

		// Hits count only when the tag is a bullet, the plane is not invulnerable, and the object
		// does not carry this plane's own projectile name.
		if (TagMgr.isBullet(name) &&
			false == isAvoidabilityTime &&
			bulletName != o.name)
		{
			// 한번에 때렸냐, 연달아서 때렸냐 확인하기 위해 함
			// 이 값과 아래 값으로 차이를 알 수 있음
			BulletCtl bullet = o.GetComponent<BulletCtl>();
			// Extra damage is summed within a one-second window. A hit after the window starts a
			// new window and sets the sum to 0 without adding itself. Example: hits of 10 at 5.0 s
			// (window expired), 5.5 s and 5.8 s leave addDamage at 20.
			if (damagetime >= Time.realtimeSinceStartup)
				addDamage += bullet.subHp;
			else
			{
				damagetime = Time.realtimeSinceStartup + 1.0f;
				addDamage = 0;
			}
			hp -= bullet.subHp;	// 체력을 닳게하여 slideToCameraMovement의 값이 변하게 됨
			TagMgr.AirPlaneHP.SetBar(hp, TableMgr.fighter[TagMgr.AirplaneCtl.tableIndex].HP);
			if (0 < hp)
			{
				// 비행기가 맞았는지 확인할 수 있는 이펙트 효과 나타남.
				GameObject eff = TagMgr.EffectMgr.Create(17, w1_plane_dy_smoke01.transform.position);
				eff.transform.parent = w1_plane_dy_smoke01.transform;
			}

			// Picks a camera shake: values 0–89 (90 percent) play the first, 90–94 the second,
			// 95–99 the third.
			int rand = Random.Range(0, 100);
			if (rand < 90)
				TagMgr.CameraCtl.PlayAni(CameraCtl.ANI_DAMAGE);
			else if (rand < 95)
				TagMgr.CameraCtl.PlayAni(CameraCtl.ANI_DAMAGE2);
			else
				TagMgr.CameraCtl.PlayAni(CameraCtl.ANI_DAMAGE3);
		}
	}

	public int GetAddDamage()
	{
		return addDamage;
	}

	protected void OnTriggerEnter(Collider other)
	{
		// Trigger and physics contacts go through the same handler.
		CollisionEnter(other.transform.tag, other.transform.gameObject);
	}

	protected void OnCollisionEnter(Collision other)
	{
		CollisionEnter(other.transform.tag, other.transform.gameObject);
	}

	protected void CollisionStay(string name, GameObject o)
	{
		if (Debug.isDebugBuild)
		{
			Debug.Log("NPCCtl: " + name);
			Debug.Log("object: " + o.name);
		}

		//<@ 카운팅 쉐이더 체크
		if( TagMgr.isFence( name ) )
		{
			if( null == hideWall )
				hideWall = TagMgr.EffectMgr.CreateDontDelete(20, transform.position + transform.forward);

			hideWall.transform.position = Vector3.Lerp(hideWall.transform.position, transform.position + transform.forward, Time.deltaTime * 2 );
			hideWall.transform.rotation = o.transform.rotation;

			if( !hideWall.activeSelf )
				hideWall.SetActive(true);
		}
		//@>
	}

	protected void OnTriggerStay(Collider other)
	{
		CollisionStay(other.transform.tag, other.transform.gameObject);
	}
	
	protected void OnCollisionStay(Collision other)
	{
		CollisionStay(other.transform.tag, other.transform.gameObject);
	}

	public void InitBomb()
	{
		// With no bombs left it does nothing. Otherwise the aim object is created once and reused,
		// and marked as aiming.
		if (0 < bombCnt)
		{
			if (null == bombBar)
				bombBar = TagMgr.EtcMgr.Create(1);
			isBomb = true;
			BombAmiOnOff(true);
		}
	}

	// 터치 입력을 하여 처리한다
	// 벽, 좌, 우, 360 도 회전할 수 있도록 함
	public void OnDelegateGestureEvent(int iType)
	{
		// Gestures are ignored once the plane is dead.
		if (hp <= 0)
		{
			return;
		}

		switch ((enGesture)iType)
		{
		case enGesture.enGesture_LEFT_LINE:
			animation.CrossFade(ANI_L30, 0.0f);
			break;
			
		case enGesture.enGesture_RIGHT_LINE:
			animation.CrossFade(ANI_R30, 0.0f);
			break;
			
		case enGesture.enGesture_LEFT_ANGLE:
			animation.CrossFade(ANI_L360, 0.0f);
			break;
			
		case enGesture.enGesture_RIGHT_ANGLE:
			animation.CrossFade(ANI_R360, 0.0f);
			break;
		}
		
		// Each gesture plays its roll clip at once, then idle is queued to start after it
		// finishes. An unknown type only queues idle.
		animation.CrossFadeQueued(ANI_IDLE, 0.0f, QueueMode.CompleteOthers, PlayMode.StopSameLayer);
	}
	
	// anime 이벤트 사용
	public void SetRotX(float fX){
		// 비행기가 메인 몸체를 최대한 덜 가리게 함
		fX = fX * -1 - m_fAccX * -1;
		fX *= -1;
		m_vRot.x += Time.deltaTime * fX;
		// 회전 제한
		// 회전 때문에 비행기가 바닥에 쳐박히므로 거꾸로
		if (m_vRot.x > 89f)
		{
			m_vRot.x = 89f;
		}
		if (m_vRot.x < -89f)
		{
			m_vRot.x = -89f;
		}

		// The control surfaces follow the pitch clamped to ±25, but at the ±89 pitch limit they go
		// back to 0. The tail wings take the opposite sign.
		float rot = m_vRot.x;
		// 비행기 날개 좌우 최대 각 회전 25도 반대 -25도 인데 리턴 값이 Rot.x * -1 을 하면 반대 쪽으로 각이 됨
		// 즉 25도로 대입 시켜 날개가 회전하는 것을 방지한다.
		if (m_vRot.x > 25.0f)
		{
			rot = 25.0f;
		}
		if (m_vRot.x < -25.0f)
		{
			rot = -25.0f;
		}
		if (m_vRot.x >= 89.0f)
		{
			rot = 0.0f;
		}
		if (m_vRot.x <= -89.0f)
		{
			rot = 0.0f;
		}


		w1_front_L_wing00.localRotation = Quaternion.Euler (rot, 0f, 0f);
		w1_front_L_wing01.localRotation = Quaternion.Euler (rot, 0f, 0f);
		if (null != w1_front_L_wing02)
			w1_front_L_wing02.localRotation = Quaternion.Euler (rot, 0f, 0f);
		w1_front_R_wing00.localRotation = Quaternion.Euler (rot, 0f, 0f);
		w1_front_R_wing01.localRotation = Quaternion.Euler (rot, 0f, 0f);
		if (null != w1_front_R_wing02)
			w1_front_R_wing02.localRotation = Quaternion.Euler (rot, 0f, 0f);
		w1_tail_L_wing00.localRotation = Quaternion.Euler (rot * -1, 0f, 0f);
		w1_tail_R_wing00.localRotation = Quaternion.Euler (rot * -1, 0f, 0f);
	}

	/// <summary>
	/// Tilt baselines: X is captured by InitAcceleration; Y is reset to 0 there and subtracted in
	/// SetRotY; Z is not read in this class.
	/// </summary>
	float m_fAccX = 0.0f;
	float m_fAccY = 0.0f;
	float m_fAccZ = 0.0f;
	
	// anime 이벤트 사용
	public void SetRotY(float fY){
		// The raw value is kept for the bank target, because the baseline is taken off only for
		// yaw.
		float totalRot = fY;
		FPS.str = "ACX: " + Input.acceleration.x +
			" ACY: " + Input.acceleration.y +
			" ACZ: " + Input.acceleration.z + 
			"\nm_fAccY: " + m_fAccY + 
			" fY: " + fY;
		fY -= m_fAccY;
		m_vRot.y += Time.deltaTime * fY;

		// ±3 is a dead zone: inside it the bank eases back to level, outside it the bank eases
		// toward the negated raw input and is then clamped to ±25. Example: 50 gives a target of
		// -50, clamped to -25.
		if (fY <= 3.0f && fY >= -3.0f)
		{
			isLeftRight = false;
			m_vRot.z = Mathf.Lerp(m_vRot.z, 0, Time.deltaTime * 4.8f);
		}
		else
		{
			isLeftRight = true;
			m_vRot.z = Mathf.Lerp(m_vRot.z, totalRot * -1, Time.deltaTime * 4.8f);
		}
		// 회전 제한
		// 회전 때문에 비행기가 바닥에 쳐박히므로 거꾸로
		if (m_vRot.z > 25f)
		{
			m_vRot.z = 25f;
		}
		if (m_vRot.z < -25f)
		{
			m_vRot.z = -25f;
		}

		w1_tail_center.localRotation = Quaternion.Euler (0f, m_vRot.z, 0f);
	}
	
	// npc에 의해 회전 값 세팅
	public void SetPosRot(Transform t){
		// A null transform is logged and ignored.
		if (t == null) {
			Debug.Log("플레이어 포지션 없다");
			return;
		}
		//네비게이션 하기 편하게 하기 위해 noraml 말고 정규화 해서 가져온다.
		m_vRot = Global.FromQ2( t.rotation );
		m_vRot.x = 0f;
		m_vRot.z = 0f;
		transform.rotation = Quaternion.Euler(m_vRot);
		transform.position = t.position;
	} 
	
	float GetHeigth()
	{
		float fHeight = 0f;
		RaycastHit [] hit;
		
		// Vector3.down subtracted means the ray starts m_fMinLength above the plane and reaches
		// m_fMaxLength below it. Terrain hits set DownPos and ground hits set the returned height,
		// which is 0 when no ground is hit. RaycastAll is unsorted, so with several matches the
		// one used depends on the result order.
		hit = Physics.RaycastAll(transform.position - Vector3.down * m_fMinLength, Vector3.down, m_fMaxLength + m_fMinLength);
		bool isBreak = false;
		bool isBreak2 = false;
		for (int i = 0; i < hit.Length; i++)
		{
			if (TagMgr.isTerrain( hit[i].transform.gameObject.tag ))
			{
				DownPos = hit[i].point;
				isBreak2 = true;
			}

			if( TagMgr.isGround(hit[i].transform.gameObject.tag) )
			{
				fHeight = hit[i].point.y;
				isBreak = true;
			}
			
			if( isBreak && isBreak2 )
				break;
		}
		
		return fHeight;
	}

	private void isFrward()
	{
		RaycastHit [] hit;
		
		// Casts 5 units ahead from one unit behind the plane. The first fence hit eases the yaw
		// toward the fence's own yaw.
		hit = Physics.RaycastAll(transform.position - transform.forward, transform.forward, 5);

		for (int i = 0; i < hit.Length; i++)
		{
			if( TagMgr.isFence(hit[i].transform.gameObject.tag) )
			{
				m_vRot.y = Mathf.Lerp(m_vRot.y, Global.FromQ2(hit[i].transform.rotation).y, Time.deltaTime * 4.8f);
				break;
			}
		}
	}

	// 폭탄 에임을 조작하기 위함
	Vector3 UpdateBombAmi()
	{
		RaycastHit [] hit;
		
		// Aims bombAimForward units ahead of the gun point, casting down from m_fMinLength above
		// it. The first terrain hit places the aim 3 units above the ground. With no terrain hit
		// the aim keeps its last position. bombBar must already exist.
		hit = Physics.RaycastAll( (w1_plane_dy_fire01.position + w1_plane_dy_fire01.forward * bombAimForward) - Vector3.down * m_fMinLength, Vector3.down, m_fMaxLength + m_fMinLength);

		for (int i = 0; i < hit.Length; i++)
		{
			// 비행기 몸체의 양측 화살에 아래로 각을 옮겨 지형에 폭탄 에임 용으로 사용되면 멈추는 부분
			if( TagMgr.isTerrain( hit[i].transform.gameObject.tag ) )
			{
				bombBar.transform.position = hit[i].point + Vector3.up * 3;
				break;
			}
		}
		return bombBar.transform.position;
 	}

	public void Gun()
	{
		// Fires only once the per-shot delay has run out. Each round gets up to ±0.5 degrees of
		// random pitch and yaw.
		if (gunDelayTimeCur < 0)
		{
			Vector3 noise = new Vector3(Random.Range(-0.5f, 0.5f), Random.Range(-0.5f, 0.5f), 0);
			GameObject eff = TagMgr.BulletMgr.Create(0, w1_plane_dy_fire01.position,
				w1_plane_dy_fire01.rotation * Quaternion.Euler(noise));
			// The shared projectile name lets CollisionEnter ignore this plane's own shots.
			eff.name = bulletName;
			eff.layer = LayerMask.NameToLayer("AIRPLANE");
			BulletCtl t = eff.GetComponent<BulletCtl>();
			t.subHp = TableMgr.fighter[tableIndex].BulletDPower;
			TagMgr.CameraCtl.SetShakeUpDown(0.05f);

			gunCntCur--;					// skypoint
			TagMgr.BtnGun.cnt.text = TagMgr.AirplaneCtl.gunCntCur.ToString();
			// A cooldown and its cost apply every eighth of the magazine: with 120 rounds, at 105,
			// 90 and so on, provided the gun button accepts the next step.
			if (0 == (gunCntCur % (gunCntMax / 8)) && TagMgr.BtnGun.SetGunNext())
			{
				bulletCost += TableMgr.fighter[tableIndex].BulletCost;
				TagMgr.BtnGun.SetCoolTime(gunCoolTime);
			}
			
			gunDelayTimeCur = gunDelayTime;
		}
		if (false == TagMgr.BtnGun.isReay())
		{
			TagMgr.GameUIMgr.Activegun_empty_text();
		}
	}

	/// <summary>
	/// Given to every projectile this plane fires; CollisionEnter compares it against incoming
	/// objects.
	/// </summary>
	private string bulletName = "A";

	public void Missile()
	{
		if (0 < missileCnt &&
			true == TagMgr.BtnMissile.isReay())
		{
			GameObject eff;
			// Launchers alternate by count parity: 50 fires from the right trail, 49 from the
			// left.
			if (0 == missileCnt % 2)
			{
				eff = TagMgr.BulletMgr.Create(3, w1_plane_dy_R_trail01.position, w1_plane_dy_R_trail01.rotation);
			}
			else
			{
				eff = TagMgr.BulletMgr.Create(3, w1_plane_dy_L_trail01.position, w1_plane_dy_L_trail01.rotation);
			}
			eff.name = bulletName;
			eff.layer = LayerMask.NameToLayer("AIRPLANE");
			BulletCtl t = eff.GetComponent<BulletCtl>();
			t.subHp = TableMgr.fighter[tableIndex].RocketDPower;
			if (Debug.isDebugBuild)
			{
				Debug.Log("RocketDPower : " + t.subHp);
				Debug.Log("TableMgr.fighter[tableIndex].RocketRange : " + TableMgr.fighter[tableIndex].RocketRange);
			}
			missileCnt--;
			rocketCost += TableMgr.fighter[tableIndex].RocketCost;
			TagMgr.CameraCtl.SetShakeForwardBack(0.2f);
			TagMgr.BtnMissile.SetCoolTime(missileCoolTime);

			TagMgr.SoundMgr.PlaySoundEff(52);
		}

		// Checked even when nothing fired, so the empty notice shows whenever rockets are used up.
		if (0 >= missileCnt)
		{
			TagMgr.GameUIMgr.Activerocket_empty_text();
		}
	}

	public int BombDRadius()
	{
		return TableMgr.fighter[tableIndex].BombDRadius;
	}

	public int RocketDRadius()
	{
		return TableMgr.fighter[tableIndex].RocketDRadius;
	}

	public void Bomb()
	{
		
		if (0 < bombCnt &&  
			true == TagMgr.BtnBomb.isReay())
		{
			// The bomb spawns at the aim point ahead, pitched 90 degrees to face down, and keeps
			// the gun's yaw and roll.
			Vector3 vUp = Global.FromQ2( w1_plane_dy_fire01.rotation );
			GameObject eff = TagMgr.BulletMgr.Create(4, w1_plane_dy_fire01.position + w1_plane_dy_fire01.forward * bombAimForward,
													 Quaternion.Euler(90, vUp.y, vUp.z));
			eff.name = bulletName;
			eff.layer = LayerMask.NameToLayer("AIRPLANE");
			BulletCtl t = eff.GetComponent<BulletCtl>();
			t.subHp = TableMgr.fighter[tableIndex].BombDPower;
			if (Debug.isDebugBuild)
			{
				Debug.Log("BombDPower : " + t.subHp);
			}
			bombCnt--;
			bombCost += TableMgr.fighter[tableIndex].BombCost;
			// The bomb target object is created once, set to the aim point and turned to the
			// plane's yaw. If the target is not below the spawn point, the bomb is moved to 20
			// units above the target.
			Vector3 vBomb = UpdateBombAmi();
			if (null == bombTargetBackup)
				bombTargetBackup = new GameObject("BOMB_TARGET");
			bombTargetBackup.transform.position = vBomb;

			vBomb = Global.FromQ2( transform.rotation );
			bombTargetBackup.transform.rotation = Quaternion.Euler(0, vBomb.y, 0);
			if( bombTargetBackup.transform.position.y >= eff.transform.position.y )
				eff.transform.position = new Vector3(bombTargetBackup.transform.position.x,
				                                 bombTargetBackup.transform.position.y + 20, bombTargetBackup.transform.position.z);

			TagMgr.CameraCtl.SetShakeUpDown(-0.3f);
			TagMgr.BtnBomb.SetCoolTime(bombCoolTime);
		}
		
		if (0 >= bombCnt)
		{
			TagMgr.GameUIMgr.ActiveBomb_empty_text();
		}
	}
	
	public void Dummy()
	{
		if (0 < dummyCnt &&
			true == TagMgr.BtnDummy.isReay() &&
			false == isAvoidabilityTime)
		{
			// Works only while idle, so it cannot start during a roll. It plays the right 360 roll
			// and starts a fresh invulnerability period from the restored duration.
			if (animation.IsPlaying(ANI_IDLE))
			{
				OnDelegateGestureEvent((int)enGesture.enGesture_RIGHT_ANGLE);
				AvoidabilityTimeBackup = btnAvoidabilityTimeBackup;
				TagMgr.AirplaneCtl.StartAvoidability();
				dummyCnt--;
				
				// Using the last charge refills the count from the table and starts the button
				// cooldown; otherwise only the displayed count is updated.
				if (0 >= dummyCnt)
				{
					dummyCnt = TableMgr.fighter[tableIndex].FlechetteLoad;
					TagMgr.BtnDummy.SetCoolTime(dummyCoolTime);
				}
				else
				{
					TagMgr.BtnDummy.SetCnt(dummyCnt);
				}
			}
			
			// Checked after this use, so it reflects any cooldown just started.
			if (false == TagMgr.BtnDummy.isReay())
			{
				TagMgr.GameUIMgr.Activerefresh_empty_text();
			}
		}
	}
}
