/*
 * Shows a plain model in UI from a model sn. When the asset arrives, it is put on the Player layer
 * and its animation is switched to manual update. It is then placed on the ground at the reference
 * transform and handed to the callback.
 */
using System;
using UnityEngine;

namespace SoltaDor
{
	/// <summary>
	/// 主要用于在UI上展示模型
	/// </summary>
	public class ShowEntity : BaseEntity
	{
		public GameObject MouthPos
		{
			get
			{
				// Searches the hierarchy on every access instead of caching the result.
				return UniCore.SceneUtils.FindChild(gameObject, "t_mouth");
			}
		}

		private Transform m_positionInfoTrans;
		private Action<GameObject> m_onAssetLoaded;

		public ShowEntity()
			: base()
		{ }

		/// <summary>
		/// Calling Init again tears down the previous model first. Nothing loads if the model sn
		/// has no config.
		/// </summary>
		public void Init(int modelSn, Transform positionInfoTrans, Action<GameObject> onAssetLoaded = null)
		{
			if (m_init) {
				DeInit();
			}
			base.Init();

			SetModelSn(modelSn);

			m_positionInfoTrans = positionInfoTrans;
			m_onAssetLoaded = onAssetLoaded;

			if (m_cfgModel != null) {
				LoadAsset(m_cfgModel.assetName, BundleType.Character, GameObjectLoader.ObjectCategory.Show);
			}
		}

		protected override void OnLoadedAsset()
		{
			base.OnLoadedAsset();

			GameTool.SetLayerInChildrens(m_gameObject, LayerMask.NameToLayer("Player"));

			if (m_animation != null) {
				m_animation.m_updateMode = UniCore.PlayableAnimation.UpdateMode.ManualUpdate;
			}

			if (m_positionInfoTrans != null) {
				var pos = m_positionInfoTrans.position;
				// Only x and z come from the reference transform, and y is the terrain height at
				// that point.
				pos.y = SceneModule.Instance.GetGroundHeight(pos.x, pos.z);

				transform.position = pos;
				transform.rotation = m_positionInfoTrans.rotation;
			}

			// Unlike PlayerShowEntity, this fires as soon as the body loads, since there is
			// nothing else to wait for.
			if (m_onAssetLoaded != null) {
				m_onAssetLoaded(m_gameObject);
			}
		}

		/// <summary>
		/// Both reset methods restore the placement from OnLoadedAsset and do nothing without a
		/// reference transform.
		/// </summary>
		public void ResetRotation()
		{
			if (m_positionInfoTrans != null) {
				transform.rotation = m_positionInfoTrans.rotation;
			}
		}

		public void ResetPosition()
		{
			if (m_positionInfoTrans != null) {
				var pos = m_positionInfoTrans.position;
				pos.y = SceneModule.Instance.GetGroundHeight(pos.x, pos.z);
				transform.position = pos;
			}
		}
	}
}
