/*
 * Tracks one finger's swipe and reports it as a left or right line gesture. GestureStart records
 * the finger and the start point, and Udpate drops the gesture once more than one second has
 * passed. GestureEnd, for the same finger only, hands the end point to FindGesture and then
 * resets.
 */
using UnityEngine;

internal class CGesture : Object
{
	Vector2[] m_vGesturePos = new Vector2[12];
	
	Vector2	m_vGestureStart;
	Vector2	m_vGestureEnd;
	int		m_iGestureIndex;
	float	m_fGestureTimer;
	float	m_fGestureUpdateTimer;
	bool	m_bGestureStart;
	int		m_iFingerID;
	
	Vector2 m_vTempPos;
	
	private DelegateGestureEvent m_pDelegateGestureEvent;
	
	public void SetDelegateGesture(DelegateGestureEvent p)
	{
		m_pDelegateGestureEvent = p;
	}
	
	/// <summary>
	/// Needs more than 100 units of travel and a normalized x above 0.5 or below -0.5, and fires
	/// only while avoidance is not active. For example, from (0,0) to (150,50) the length is about
	/// 158 and x is about 0.95, so it reports a right line and starts avoidance. SetDelegateGesture
	/// must have been called before a qualifying swipe ends.
	/// </summary>
	public bool FindGesture()
	{
		
		float fDis = Vector2.Distance(m_vGestureStart, m_vGestureEnd);
		Vector2 vDir = (m_vGestureEnd - m_vGestureStart);
		vDir.Normalize();
		
		if(TagMgr.AirplaneCtl.isAvoidabilityTime == false)
		{
			if( vDir.x > 0.5f && fDis > 100)
			{
				m_pDelegateGestureEvent((int)enGesture.enGesture_RIGHT_LINE);
				TagMgr.AirplaneCtl.StartAvoidability();
				return true;
			}
			else if( vDir.x < -0.5f && fDis > 100)
			{
				m_pDelegateGestureEvent((int)enGesture.enGesture_LEFT_LINE);
				TagMgr.AirplaneCtl.StartAvoidability();
				return true;
			}
		}

		return false;
	}
	
	public void GestureClear()
	{
		m_vGestureStart	= new Vector2(0, 0);
		m_vGestureEnd	= new Vector2(0, 0);
		
		for(int i=0;i<12;i++)
		{
			m_vGesturePos[i] = new Vector2(0,0);
		}		
		m_fGestureTimer = 0;
		m_bGestureStart = false;
		m_iGestureIndex = 0;
		m_iFingerID = -1;
	}
	
	public void GestureStart(Vector2 vPos, int iFingerID)
	{
		GestureClear();
		
		m_iFingerID		= iFingerID;
		m_bGestureStart	= true;
		
		m_vGestureStart = vPos;
	}
	
	public void GestureEnd(Vector2 vPos, int iFingerID)
	{
		if(m_iFingerID != iFingerID)
			return;
		
		if(m_bGestureStart == false)
			return;
		
		m_vGestureEnd = vPos;
		
		FindGesture();
		   
		GestureClear();
	}
	
	public void GestureUdpate(Vector2 vPos, int iFingerID)
	{
		if(m_iFingerID != iFingerID)
			return;
		
		if(m_bGestureStart == false)
			return;
	}
	
	public void Udpate(float fElapsedTime)
	{
		if(m_bGestureStart == false)
			return;
		
		m_fGestureUpdateTimer += fElapsedTime;
		m_fGestureTimer += fElapsedTime;
		
		if(m_fGestureTimer > 1.0f)
		{
			GestureClear();
			return;
		}
	}
}
