/*
 * Builds a display model for every shop entry under this transform, strips its flight behaviour
 * and physics, and shows only the one at StoreCtl.selectidx. Dragging the mouse sideways spins the
 * shown model about Y: the drag offset is added on top of rot.y and folded into it on release.
 * StoreOnClick calls InitRot when the selection changes, and StoreCtl.isPress suspends dragging.
 */
using UnityEngine;
using AssemblyCSharp;

public class StorePivot : MonoBehaviour
{
	public GameObject pivot;
	private GameObject[] airplanes;
	private Vector3 rot = new Vector3(-10, -130, 0);
	private Vector3 pos = new Vector3(0, -0.5f, 3);
	private float startx, updatex;
	private float rotateY;

	void Start()
	{
		TagMgr.StorePivot = this;

		// Indexes match shop_fighter; a slot stays null when Create returns null, and the
		// LateUpdate loop skips such slots.
		airplanes = new GameObject[TableMgr.shop_fighter.Length];
		for (int cnt = 0; cnt < airplanes.Length; cnt++)
		{
			int fighterIdx = TableMgr.shop_fighter[cnt].FighterIndex;
			airplanes[cnt] = TagMgr.AirplaneMgr.Create(fighterIdx, Vector3.zero, Quaternion.identity);
			if (null != airplanes[cnt])
			{
				AirplaneCtl airplaneCtl = airplanes[cnt].GetComponent<AirplaneCtl>();
				airplaneCtl.propeller.gameObject.SetActive(true);
				airplaneCtl.w1_plane_dy_fire01.gameObject.SetActive(false);
				airplaneCtl.w1_plane_dy_propeller.gameObject.SetActive(false);
				airplaneCtl.w1_plane_dy_L_trail01.gameObject.SetActive(false);
				airplaneCtl.w1_plane_dy_R_trail01.gameObject.SetActive(false);
				
				// Effects are switched off first, then the controller, animation and physics
				// components are removed so the model stays still.
				Destroy(airplaneCtl);
				Destroy(airplanes[cnt].GetComponent<Animation>());
				Destroy(airplanes[cnt].GetComponent<Rigidbody>());
				Destroy(airplanes[cnt].GetComponent<Collider>());

				airplanes[cnt].transform.parent = transform;
				airplanes[cnt].transform.localScale = Vector3.one;
				airplanes[cnt].transform.localPosition = pos;
				airplanes[cnt].transform.localRotation = Quaternion.Euler(rot);

				if (StoreCtl.selectidx != cnt)
				{
					airplanes[cnt].SetActive(false);
				}
				else
				{
					airplanes[cnt].SetActive(true);
				}
			}
		}
	}

	public void ReSet()
	{

	}

	public void InitRot()
	{
		rot.y = -130;
		// Only the yaw is reset; the model at selectidx must not be null here.
		airplanes[StoreCtl.selectidx].transform.localEulerAngles = new Vector3(rot.x, rot.y, rot.z);
	}

	void LateUpdate()
	{
		if (false == StoreCtl.isPress)
		{
			if (Input.GetMouseButtonDown(0))
			{
				startx = Input.mousePosition.x;
			}
			else if (Input.GetMouseButton(0))
			{
				updatex = Input.mousePosition.x;
				// Example: press at x 400, drag to 300 gives rotateY 100 and the model shows at
				// rot.y + 100; on release rot.y becomes -130 + 100 = -30.
				rotateY = startx - updatex;
			}
			else if (Input.GetMouseButtonUp(0))
			{
				rot.y += rotateY;
				startx = rotateY = 0;
			}
			// Applied every frame, also without a drag, so the stored rotation persists.
			airplanes[StoreCtl.selectidx].transform.localEulerAngles = new Vector3(rot.x, rot.y + rotateY, rot.z);
		}

		for (int cnt = 0; cnt < airplanes.Length; cnt++)
		{
			if (null != airplanes[cnt])
			{
				if (StoreCtl.selectidx != cnt)
				{
					airplanes[cnt].SetActive(false);
				}
				else
				{
					airplanes[cnt].SetActive(true);
				}
			}

		}
	}
}
