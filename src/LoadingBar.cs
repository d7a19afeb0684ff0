using UnityEngine;

public class LoadingBar : MonoBehaviour {
	public Texture iOS ;
	private float	m_fElapsedTimer;						// 누적 시간
	
	// Use this for initialization
	void Awake() {
	}
	
	// Update is called once per frame
	void LateUpdate () {
		// A steady 30 degrees a second of real time.
		m_fElapsedTimer	+= Time.unscaledDeltaTime;
		transform.localEulerAngles = new Vector3(0.0f, 0.0f, 30.0f * m_fElapsedTimer);
	}



}
