using UnityEngine;
using UniCore;
using UniCore.Act;

namespace SoltaDor
{
	/// <summary>
	/// Shows an effect on the act owner (at a mount when one is named), m_scale times its size,
	/// from trigger until the event stops.
	/// </summary>
	[EventMenu("特效", false)]
	public class EffectEvent : ActEvent
	{
		[Show("特效名称")]
		public string m_effectName;

		[Show("绑点")]
		public string m_mount;

		[Show("缩放")]
		public float m_scale = 1f;

		private GameObject m_effect;

		protected override bool IsResReady()
		{
			return !string.IsNullOrEmpty(m_effectName);
		}

		protected override void OnTrigger()
		{
			var owner = m_actObj.Owner;
			Transform parent = owner.transform;
			if (!string.IsNullOrEmpty(m_mount))
			{
				// A named mount that is not found falls back to the owner.
				var child = SceneUtils.FindChild(owner, m_mount);
				if (child != null)
				{
					parent = child.transform;
				}
			}

			m_effect = GameObjectLoader.Load(AssetLoaderEx.GetBundleName(m_effectName, BundleType.Effect), m_effectName);
			if (m_effect == null)
			{
				return;
			}
			var t = m_effect.transform;
			t.SetParent(parent, false);
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one * m_scale;
		}

		protected override void OnStop(bool interrupt)
		{
			base.OnStop(interrupt);
			if (m_effect != null)
			{
				GameObjectLoader.Destroy(m_effect);
				m_effect = null;
			}
		}
	}
}
