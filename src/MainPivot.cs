/*
 * Shows the owned fighters in a horizontal row. `ReSet` picks the table indices marked `'O'` in
 * `userAirplaneIdx`, filtered by `userGroup`, and spawns one display-only plane per pick on pivots
 * spaced `range` apart. `LateUpdate` slides the row so the current pivot is in view and lets mouse
 * drags spin the selected plane. `SetLeft` and `SetRight` move `pivotCur` within bounds and copy
 * its table index into the static `selectIdx`, which `ReSet` uses to keep the selection across
 * rebuilds.
 */
using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharp;

public class MainPivot : MonoBehaviour {
	public GameObject pivot;
	public int[] modelIdx;
	public GameObject curLeft;
	public GameObject curRight;
	
	GameObject[] airplanes;
	GameObject[] pivots;
	AirtPlanePivot[] airPivot;
	
	/// <summary>
	/// Shared rotation for the selected plane: drags add to `rot.y`, and `SetLeft` and `SetRight`
	/// reset the yaw to -130 before leaving a plane.
	/// </summary>
	Vector3 rot = new Vector3(-10.0f, -130.0f, 0.0f);
	Vector3 pos = new Vector3(0,-0.5f,3.0f);
	[System.NonSerialized] public int pivotCur = 0;
	
	public float range = 12.0f;

	List<int> idxs;
	
	public static int selectIdx=0;
	public void InitCursor() {
		pivotCur = 0;
		selectIdx = 0;
		PlayerPrefs.SetInt( "Fighter", selectIdx );
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Example: with `idxs` {0, 3, 5} and `pivotCur` 1, this returns table index 3 and also stores
	/// it in `selectIdx`.
	/// </summary>
	public int GetTableIdx() {
		selectIdx = idxs[pivotCur];
		return idxs[pivotCur];
	}
	
	public void SetLeft() {
		rot.y = -130.0f;
		if(airplanes[pivotCur]!=null)
			airplanes[pivotCur].transform.localEulerAngles = new Vector3(rot.x, rot.y, rot.z);
		pivotCur--;
		if(0 > pivotCur) pivotCur = 0;
		selectIdx = idxs[pivotCur];
	}	
	public void SetRight() {
		rot.y = -130.0f;
		if(airplanes[pivotCur]!=null)
			airplanes[pivotCur].transform.localEulerAngles = new Vector3(rot.x, rot.y, rot.z);
		pivotCur++;
		// `pivotCur` is clamped to the last plane, as `SetLeft` clamps it at 0.
		if((modelIdx.Length-1) < pivotCur) pivotCur = modelIdx.Length-1;
		selectIdx = idxs[pivotCur];
	}
	
	void Start() {
		TagMgr.MainPivot = this;
		ReSet();
	}
	
	float startx, updatex;
	float rotateY;
	
	public void ReSet() {
		if(TagMgr.AirplaneMgr==null) return;
		
		// Example: `"OXO"` selects slots 0 and 2; with `userGroup` 1 or 2, slots whose fighter
		// `Group` differs are dropped, and any other group keeps them all.
		char[] charSlot = Constant.Instance.userAirplaneIdx.ToCharArray();
		idxs = new List<int>();
		for(int i=0; i<charSlot.Length; i++) {
			if(charSlot[i]=='O') {
				if(Constant.Instance.userGroup==1) {
					if(TableMgr.fighter[i].Group!=Constant.Instance.userGroup) {
						continue;
					}	
				} else if(Constant.Instance.userGroup==2) {
					if(TableMgr.fighter[i].Group!=Constant.Instance.userGroup) {
						continue;
					}	
				}
				idxs.Add(i);	
			}
		}
		// Only the length of `modelIdx` is used as the plane count for the bounds checks.
		modelIdx = new int[idxs.Count];
		// Keeps the previous selection if it is still in the list; otherwise the first plane.
		pivotCur = 0;
		for(int i=0; i<idxs.Count; i++) {
			if(idxs[i]==selectIdx) {
				pivotCur = i;
			}
		}
		
		// 삭제부분 수정
		if(airplanes!=null) {
			// The previous planes, pivots and pivot components are destroyed first, so repeated
			// `ReSet` calls do not pile up models.
			for(int i=0;i<airplanes.Length;i++) {
				DestroyObject(airplanes[i]);
				DestroyObject(pivots[i]);
				Destroy(airPivot[i]);
			}
			airplanes = null;
			pivots = null;
			airPivot = null;
		}
		
		
		airplanes = new GameObject[modelIdx.Length];
		pivots = new GameObject[modelIdx.Length];
		
		airPivot = new AirtPlanePivot[modelIdx.Length];
		
		for (int i=0; i<(modelIdx.Length); i++) {
			pivots[i] = Instantiate(pivot);
			pivots[i].transform.parent = this.transform;
			// Pivot i sits at i × `range` on local x; for example, with `range` 12, pivot 2 is at
			// x 24.
			pivots[i].transform.localPosition = Vector3.right * i * range;
			pivots[i].transform.localScale = Vector3.one;
			
			airPivot[i] = pivots[i].GetComponent<AirtPlanePivot>();
			
			
			airPivot[i].index = idxs[i];
			if(Debug.isDebugBuild) {
				Debug.Log("idxs[i]: " + idxs[i] + " modelIdx : " + modelIdx[i] + " TagMgr.AirplaneMgr: " + TagMgr.AirplaneMgr);
			}
			airplanes[i] = TagMgr.AirplaneMgr.Create(idxs[i], 
				Vector3.zero, Quaternion.identity);
			if(null != airplanes[i]) {
				// The controller, animation, rigidbody and collider are removed, and every effect
				// except the propeller is hidden, leaving a display-only model.
				AirplaneCtl airCtl = airplanes[i].GetComponent<AirplaneCtl>();
				airCtl.propeller.gameObject.SetActive(true);
				airCtl.w1_plane_dy_fire01.gameObject.SetActive(false);
				airCtl.w1_plane_dy_propeller.gameObject.SetActive(false);
				airCtl.w1_plane_dy_L_trail01.gameObject.SetActive(false);
				airCtl.w1_plane_dy_R_trail01.gameObject.SetActive(false);
				Destroy(airCtl);
				Destroy(airplanes[i].GetComponent<Animation>());
				Destroy(airplanes[i].GetComponent<Rigidbody>());
				Destroy(airplanes[i].GetComponent<Collider>());
				airplanes[i].transform.parent = pivots[i].transform;
				airplanes[i].transform.localScale = Vector3.one;
				airplanes[i].transform.localPosition = pos;
				airplanes[i].transform.localRotation = Quaternion.Euler(rot);
			}
		}
	}
	
	void LateUpdate() {
		if(TagMgr.AirplaneMgr==null) return;
		
		if(modelIdx.Length-1<=pivotCur) {
			curRight.SetActive(false);
		} else {
			curRight.SetActive(true);
		}
		if(pivotCur<=0) {
			curLeft.SetActive(false);
		} else {
			curLeft.SetActive(true);
		}
		
		// While the button is held, `rotateY` = `startx` − current x previews the spin. Example:
		// pressing at 400 and dragging to 300 gives 100 degrees, which release adds into `rot.y`.
		if(Input.GetMouseButtonDown(0)) {
			startx = Input.mousePosition.x;
		} else if(Input.GetMouseButton(0)) {
			updatex = Input.mousePosition.x;
			rotateY = startx - updatex;
		} else if(Input.GetMouseButtonUp(0)) {
			rot.y += rotateY;
			startx = rotateY = 0;
		}
		
		// The row eases toward `-pivotCur × range`, so the current pivot moves to the row's
		// origin; each frame closes a fraction of the gap set by `deltaTime × 3`.
		transform.position = Vector3.Lerp(transform.position, -Vector3.right * pivotCur * range, Time.deltaTime * 3);
		if(airplanes[pivotCur]!=null) {
			airplanes[pivotCur].transform.localEulerAngles = new Vector3(rot.x, rot.y + rotateY, rot.z);
		}
	}
}
