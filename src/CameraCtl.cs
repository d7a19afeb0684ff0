/*
 * A follow camera for the player's airplane. LateUpdate smoothly lerps position and rotation
 * toward a point behind and above the target, with no roll. An Animator on another transform plays
 * scripted camera moves. Finishing the bomb animation gives control back to the airplane and
 * restores time scale. Other classes steer it through SetTarget, the shake offsets, grayscale
 * toggling and reset, which restores the values saved in Start.
 */
using UnityEngine;

public class CameraCtl : MonoBehaviour
{
	// 追従するターゲット
	private GameObject target = null;
	
	// 追従位置の高さ
	public float up			  = 2.2f;
	/// <summary>
	/// Extra forward offset that eases toward addForword during sideways movement and back to 0
	/// otherwise.
	/// </summary>
	private float addF;
	private float forward = -1f;
	public float addForword	  = -3f;
	// 回転時の滑らかさ
	public float rotationDamping = 4.2f;
	// 移動時の滑らかさ
	public float positionDamping = 2f;
	/// <summary>
	/// Euler offset applied on top of the target's rotation; its z component is stripped again
	/// after the lerp.
	/// </summary>
	public Vector3 rot							= new Vector3(0f,0f,0f);
	
	private GrayscaleEffect grayscaleEffect;
	
	private float upBackup;
	private float rotationDampingBackup;
	private float positionDampingBackup;
	private Vector3 rotBackup;
	
	public  GameObject accelEffect;
	
	
	
	/// <summary>
	/// These are full layer-qualified paths, so they can be compared with AnimatorStateInfo.IsName.
	/// </summary>
	public static string ANI_DAMAGE = "Base Layer.Damage01";
	public static string ANI_DAMAGE2= "Base Layer.test";
	public static string ANI_DAMAGE3= "Base Layer.test2";
	public static string ANI_START1	= "Base Layer.Start_action";
	public static string ANI_START2	= "Base Layer.Start_action02";
	public static string ANI_START3	= "Base Layer.Start_action03";
	public static string ANI_START4	= "Base Layer.Start_action04";
	public static string ANI_BOOM2	= "Base Layer.boom_camera";
	public static string ANI_BOOM1	= "Base Layer.boom_ready";
	public static string ANI_GAMEOVER	= "Base Layer.Gameover_animation";
	
	private Animator animator;
	private AnimatorStateInfo stateInfo;
	public Transform camers;
	public Transform mainCamers;
	
	private  enum CamType : int
	{
		Airplane = 0,
		Bomb,
	}
	
	// Use this for initialization
	void Start ()
	{
		// The *Backup fields keep the starting values so reset() can restore them. The animator stays
		// off until an animation is requested.
		grayscaleEffect = mainCamers.GetComponent<GrayscaleEffect>();
		animator = camers.GetComponent<Animator>();
		stateInfo = animator.GetCurrentAnimatorStateInfo(0);
		animator.applyRootMotion = false;
		animator.enabled = false;
		upBackup=up;
		rotationDampingBackup=rotationDamping;
		positionDampingBackup=positionDamping;
		rotBackup=rot;
		
		// Start requires camers and mainCamers to be assigned; reset and SetGrayscaleEffect depend
		// on what Start stores.
		if( TagMgr.AirplaneCtl != null )
		{
			this.forward = TagMgr.AirplaneCtl.camForward;
		}
	}
	
	/// <summary>
	/// A zero-length crossfade switches at once, with none of the guards PlayAni applies.
	/// </summary>
	public void PlayAniStart(string ani )
	{
		animator.enabled = true;
		animator.CrossFade(ani, 0f, 0 );
	}
	
	public void PlayAni(string ani )
	{
		stateInfo = animator.GetCurrentAnimatorStateInfo(0);
		// While the game-over state is active, every other request is ignored.
		if( stateInfo.IsName(ANI_GAMEOVER) )
		{
			return;
		}
		
		// A running boom animation cannot be interrupted until its normalized time reaches 1.
		if( stateInfo.IsName(ANI_BOOM2) )
		{
			// 最終
			if( stateInfo.normalizedTime < 1f ) 
			{
				return;
			}
		}
		
		animator.enabled = true;
		// Restarts the state from time 0 on layer 0, even if it is already playing.
		animator.Play(ani, 0, 0f );
	}
	
	/// <summary>
	/// Runs only while the animator is enabled. Each listed state ends the check early, and only
	/// the boom camera state acts when it completes.
	/// </summary>
	void UpdateAni()
	{
		stateInfo = animator.GetCurrentAnimatorStateInfo(0);
		if( stateInfo.IsName(ANI_DAMAGE) )
		{
			if( stateInfo.normalizedTime > 1f )
			{
			}
			return;
		}
		if( stateInfo.IsName(ANI_DAMAGE2) )
		{
			if( stateInfo.normalizedTime > 1f )
			{
			}
			return;
		}
		if( stateInfo.IsName(ANI_DAMAGE3) )
		{
			if( stateInfo.normalizedTime > 1f )
			{
			}
			return;
		}
		if( stateInfo.IsName(ANI_START1) )
		{
			if( stateInfo.normalizedTime > 1f )
			{
			}
			return;
		}
		if( stateInfo.IsName(ANI_START2) )
		{
			if( stateInfo.normalizedTime > 1f )
			{
			}
			return;
		}
		if( stateInfo.IsName(ANI_START3) )
		{
			if( stateInfo.normalizedTime > 1f )
			{
			}
			return;
		}
		if( stateInfo.IsName(ANI_START4) )
		{
			if( stateInfo.normalizedTime > 1f )
			{
			}
			return;
		}
		if( stateInfo.IsName(ANI_BOOM1) )
		{
			if( stateInfo.normalizedTime > 1f )
			{
			}
			return;
		}
		// 爆弾アニメ終了
		if( stateInfo.IsName(ANI_BOOM2) )
		{
			// On completion it retargets the airplane, moves the bomb bar to the stored bomb
			// target, resets Time.timeScale to 1 and turns the animator off. Turning the animator
			// off stops these checks from running again.
			if( stateInfo.normalizedTime >= 1f )
			{
				TagMgr.CameraCtl.SetTarget(TagMgr.AirplaneCtl.gameObject);
				TagMgr.AirplaneCtl.bombBar.transform.position = TagMgr.AirplaneCtl.bombTargetBackup.transform.position;
				Time.timeScale = 1f;
				
				animator.enabled = false;
			}
			return;
		}
	}
	
	/// <summary>
	/// addF is not restored here. TagMgr.AirplaneCtl must be non-null, and Start must have run or
	/// the backups are still zero.
	/// </summary>
	public void reset()
	{
		this.up				= upBackup;
		this.forward = TagMgr.AirplaneCtl.camForward;
		this.rotationDamping=rotationDampingBackup;
		this.positionDamping=positionDampingBackup;
		this.rot			=rotBackup;
		
		
	}
	
	// Update is called once per frame
	public void LateUpdate()
	{
		if( TagMgr.AirplaneCtl == null ) return;
		
		
		// The first frame with an airplane snaps to the follow point and skips smoothing.
		if( target == null )
		{
			SearchTarget();
			return;
		}
		
		if( animator.enabled )
		{
			UpdateAni();
		}
		// 左右移動なら奥に移動する
		if(TagMgr.AirplaneCtl.isLeftRight)
		{
			// Smoothing factor is deltaTime * positionDamping. Example: at 60 fps with damping 2,
			// t is about 0.033, so addF closes roughly 3% of the gap to -3 each frame. Because
			// deltaTime follows Time.timeScale, slowed time slows the follow too.
			this.addF = Mathf.Lerp( this.addF , this.addForword  ,Time.deltaTime *this.positionDamping);
		}else
		{
			this.addF = Mathf.Lerp( this.addF , 0f  ,Time.deltaTime *this.positionDamping);
		}
		
		// 位置を補間する
		transform.position = Vector3.Lerp(
			transform.position, 
			target.transform.position + target.transform.forward * ( this.addF+TagMgr.AirplaneCtl.camForward ) + target.transform.up * up  
			,Time.deltaTime *positionDamping
			);
		// 回転を補間する
		transform.rotation = Quaternion.Lerp(
			transform.rotation,
			target.transform.rotation * Quaternion.Euler(this.rot),
			Time.deltaTime * rotationDamping
			);
		// Rebuilding the rotation from only x and y drops any roll, so the camera never banks with
		// the target.
		Vector3 vid;
		vid = new Vector3( transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, 0f );
		
		
		transform.rotation = Quaternion.Euler( vid );
		
	}
	
	/// <summary>
	/// Does nothing while no airplane exists; otherwise it places the camera directly at the follow
	/// point.
	/// </summary>
	void SearchTarget()
	{
		if( TagMgr.AirplaneCtl != null )
		{
			target = TagMgr.AirplaneCtl.gameObject;
			transform.position =
				target.transform.position + target.transform.forward * TagMgr.AirplaneCtl.camForward  + target.transform.up * up;
		}
	}
	
	/// <summary>
	/// Snaps position through SearchTarget, then copies the airplane's current rotation.
	/// </summary>
	public void SetPosRot(Transform t)
	{
		SearchTarget();
		transform.rotation = TagMgr.AirplaneCtl.transform.rotation;
	}
	
	public void SetTarget( GameObject b )
	{
		target = b;
	}
	
	/// <summary>
	/// The shake methods add a one-time world-axis offset that the next LateUpdate smoothing pulls
	/// back. A continuous shake needs repeated calls.
	/// </summary>
	public void SetShakeForwardBack(float add)
	{
		transform.position = new Vector3(
			transform.position.x,
			transform.position.y,
			transform.position.z+add);
	}
	
	public void SetShakeLeftRight( float add )
	{
		transform.position = new Vector3(
			transform.position.x+add,
			transform.position.y,
			transform.position.z);
	}
	public void SetShakeUpDown( float add )
	{
		transform.position = new Vector3(
			transform.position.x,
			transform.position.y+add,
			transform.position.z);
	}
	
	/// <summary>
	/// grayscaleEffect is fetched in Start, so calls before Start hit an unset field.
	/// </summary>
	public void SetGrayscaleEffect(bool istrue )
	{
		if( istrue )
		{
			grayscaleEffect.enabled = true;
		}else
		{
			grayscaleEffect.enabled = false;
		}
	}
}
