using UnityEngine;

public class LoadingBar : MonoBehaviour {
	public Texture iOS ;
	private float	m_fElapsedTimer;						// 누적 시간
	
	// Use this for initialization
	void Awake() {
	}
	
	// Update is called once per frame
	void LateUpdate () {
		// The step grows every frame, so the spin speeds up. After 10 frames it turns 5 degrees
		// per frame.
		m_fElapsedTimer	+= 0.5f;
		transform.Rotate(0.0f, 0.0f, m_fElapsedTimer);
	}



}
