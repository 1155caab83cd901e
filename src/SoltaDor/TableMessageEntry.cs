namespace SoltaDor
{
	/// <summary>
	/// SysMsg ids of fixed window texts, by window.
	/// </summary>
	public enum TableMessageEntry
	{
		MedalPoint_Open = 27002,
	}
}
