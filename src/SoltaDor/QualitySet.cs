using UnityEngine;

namespace SoltaDor
{
	/// <summary>
	/// Graphics quality settings component. Only hotfix scripts reach it (through the XLua
	/// bridge); the game reads its quality switches from QualityUtils.
	/// </summary>
	public class QualitySet : MonoBehaviour
	{
	}
}
