using UnityEngine;

/// <summary>
/// Period timer on game time. A struct, so an unassigned field is ready to use.
/// </summary>
public struct FlexibleTimeController
{
	private float m_fPeriodTime;
	private float m_fEndTime;
	private bool m_bDisabled;
	
	public void ResetPeriodTime(float periodTime)
	{
		m_fPeriodTime = periodTime;
		ReEnableRegulator();
	}
	
	public void ReEnableRegulator()
	{
		m_bDisabled = false;
		m_fEndTime = Time.time + m_fPeriodTime;
	}
	
	public void DisableRegulator()
	{
		m_bDisabled = true;
	}
	
	public bool IsTimeEnd()
	{
		// Half a frame's leeway: game time is a float sum, so a period of whole frames ends on its last frame.
		return !m_bDisabled && Time.time >= m_fEndTime - Time.deltaTime * 0.5f;
	}
}
