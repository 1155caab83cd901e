namespace SoltaDor
{
	/// <summary>
	/// SysMsg ids of the medal window's fixed texts.
	/// </summary>
	public enum DescId
	{
		m_playDesc = 27001,
	}
}
