using UnityEngine;

namespace SoltaDor
{
	/// <summary>
	/// Plays a video on its object. Only hotfix scripts reach it (through the XLua bridge); video
	/// playback is a no-op of the engine stand-in.
	/// </summary>
	public class MoviePlayer : MonoBehaviour
	{
	}
}
