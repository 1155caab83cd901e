/*
 * Loads a blood ball's effect prefab asynchronously and attaches it under the given parent, or
 * under the configured bind point if that child is found. It shows one child per ball count,
 * spread evenly around the Y axis, and restarts the animators whenever the count is refreshed.
 */
using UnityEngine;

namespace SoltaDor
{
	/// <summary>
	/// 气血带特效表现
	/// </summary>
	public class BloodBallEffect
	{
		private BloodBall m_ball;
		private GameObject m_gameObject;

		private Animator[] m_anims;

		public bool IsSame(BloodBall ball)
		{
			return m_ball == ball;
		}

		public void Init(BloodBall ball, Transform parent)
		{
			m_ball = ball;

			string name = ball.Cfg.assetName;
			string bundle = AssetLoaderEx.GetBundleName(ball.Cfg.assetName, BundleType.Effect);

			GameObjectLoader.LoadAsync(bundle, name, (go) =>
			{
				m_gameObject = go;

				string bindPoint = ball.Cfg.bindPoint;
				if (!string.IsNullOrEmpty(bindPoint)) {
					GameObject bindPointObj = UniCore.SceneUtils.FindChild(parent.gameObject, bindPoint);
					if (bindPointObj != null) {
						parent = bindPointObj.transform;
					}
				}

				go.transform.SetParent(parent, false);

				m_anims = go.GetComponentsInChildren<Animator>(true);

				// Calls made before the prefab arrives return early while m_gameObject is null, so
				// the layout is applied here once loading finishes.
				UpdateNums();
			}, GameObjectLoader.ObjectCategory.BloodBall);
		}

		public void DeInit()
		{
			if (m_gameObject != null) {
				GameObjectLoader.Destroy(m_gameObject);
				m_gameObject = null;
			}
		}

		public void UpdateNums()
		{
			if (m_ball.Num == 0) {
				DeInit();
			} else {
				if (m_gameObject == null) {
					return;
				}

				// Integer division sets the spacing: a count of 3 gives 120, so children 0, 1 and
				// 2 turn to 0, 120 and 240 and later children are hidden. A count of 7 gives 51,
				// so the last child sits at 306.
				int stepAngle = 360 / m_ball.Num;
				for (int i = 0, count = m_gameObject.transform.childCount; i < count; ++i) {
					var child = m_gameObject.transform.GetChild(i);
					bool active = i < m_ball.Num;
					if (active) {
						child.localRotation = Quaternion.Euler(0f, i * stepAngle, 0f);
					}
					child.gameObject.SetActive(active);
				}

				for (int i = 0; i < m_anims.Length; ++i) {
					var anim = m_anims[i];
					// Restarts each animator's current layer 0 state from time zero, so every
					// animator starts over together after the layout changes.
					anim.Play(anim.GetCurrentAnimatorStateInfo(0).fullPathHash, 0, 0f);
				}
			}
		}
	}
}
