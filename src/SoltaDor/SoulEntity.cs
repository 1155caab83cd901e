/*
 * Shows a soul effect that follows its world object. The effect loads asynchronously, and Update
 * keeps it at the world object's position divided by 100.
 */
using UnityEngine;

namespace SoltaDor
{
	/// <summary>
	/// 灵魂的实体类
	/// </summary>
	public class SoulEntity : Entity
	{
		private const string SOUL_ASSET = "Effect_Soul";

		public SoulEntity()
			: base()
		{ }

		public override void Init(WorldObject worldObj)
		{
			base.Init(worldObj);

			GameObjectLoader.LoadAsync(AssetLoaderEx.GetBundleName(SOUL_ASSET, BundleType.Effect), SOUL_ASSET, (go) =>
			{
				// If DeInit ran before the load finished, the late object is destroyed instead of
				// being kept.
				if (!m_init) {
					GameObjectLoader.Destroy(go);
					return;
				}

				m_gameObject = go;
				m_transform = m_gameObject.transform;

				if (m_worldObj != null) {
					// World positions are in units 100 times larger, so 250 becomes 2.5.
					m_transform.position = (Vector3)(m_worldObj.transform.Position / (MnDouble)100);
					m_transform.forward = (Vector3)m_worldObj.transform.Forward;
				}
			}, GameObjectLoader.ObjectCategory.Soul);
		}

		public override void Update(float deltaTime)
		{
			base.Update(deltaTime);

			// 同步灵魂的位置
			if (transform != null) {
				// The transform stays null until the effect loads, so syncing waits for it.
				SetPosition((Vector3)(m_worldObj.transform.Position / (MnDouble)100), true);
			}
		}
	}
}
