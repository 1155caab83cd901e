using UnityEngine;

namespace SoltaDor
{
	/// <summary>
	/// A scene's shadow settings: the shadow map follows TargetTransform (the player) and is
	/// switched by EnableShadow. Drawing is a no-op of the engine stand-in, so only the state is
	/// kept.
	/// </summary>
	public class ShadowSetting : MonoBehaviour
	{
		private Transform m_targetTransform;
		private bool m_enableShadow = true;

		public Transform TargetTransform
		{
			get { return m_targetTransform; }
			set { m_targetTransform = value; }
		}

		public bool EnableShadow
		{
			get { return m_enableShadow; }
			set { m_enableShadow = value; }
		}

		/// <summary>
		/// Sets up the shadow map; nothing is drawn here.
		/// </summary>
		public void InitShadowmap()
		{
		}
	}
}
