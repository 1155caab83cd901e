/*
 * Wraps one or more loaded Unity scenes so their root objects, camera, shadows and post-processing
 * can be shown, hidden and adjusted as one unit. CreateMainScene snapshots every scene loaded at
 * that moment, while CreateSceneByName takes a single scene; both call InitScene, which records
 * each root with the active state it should have when shown, the first GameCamera and
 * ShadowSetting found, and every light with its original shadow mode, then applies the current
 * quality settings. Show, EnableShadow and the component lookups later work only from these
 * recorded lists.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.PostProcessing;

namespace SoltaDor {
	public class SceneInfo {
		public const string MAIN_SCENE_NAME = "MAIN_SCENE";

		string m_name;
		bool m_isMainScene;
		Scene[] m_scenes;
		Scene m_activeScene;
		GameCamera m_camera;
		PostProcessingBehaviour m_postProcessing;
		ShadowSetting m_shadowSetting;
		/// <summary>
		/// The stored flag is never changed by Show, so hiding and showing again restores the
		/// recorded layout.
		/// </summary>
		List<KeyValuePair<GameObject, bool>> m_rootGoList = new List<KeyValuePair<GameObject, bool>>();
		bool m_visible;
		/// <summary>
		/// Keeps each light's original shadow mode so enabling shadows restores it instead of a
		/// fixed value.
		/// </summary>
		List<KeyValuePair<Light, LightShadows>> m_lightShadows = new List<KeyValuePair<Light, LightShadows>>();

		public static SceneInfo CreateMainScene() {
			SceneInfo info = new SceneInfo();
			info.m_name = MAIN_SCENE_NAME;
			info.m_isMainScene = true;
			// 获取当前所有场景
			int scenesCount = SceneManager.sceneCount;
			info.m_scenes = new Scene[scenesCount];
			for (int i = 0; i < scenesCount; ++i) {
				info.m_scenes[i] = SceneManager.GetSceneAt(i);
			}
			info.m_activeScene = SceneManager.GetActiveScene();
			// Passing false keeps each root's current activeSelf, so roots inactive now stay
			// hidden on Show(true).
			InitScene(info, false);
			return info;
		}

		public static SceneInfo CreateSceneByName(string sceneName) {
			SceneInfo info = new SceneInfo();
			info.m_name = sceneName;
			info.m_isMainScene = false;
			// 获取场景
			Scene scene = SceneManager.GetSceneByName(sceneName);
			info.m_scenes = new Scene[1] { scene };
			info.m_activeScene = scene;
			// Passing true makes every root active on Show(true), whatever its state now.
			InitScene(info, true);
			return info;
		}

		static void InitScene(SceneInfo info, bool forceRootActive) {
			foreach(Scene scene in info.m_scenes) {
				if (!scene.IsValid() || !scene.isLoaded) {
					continue;
				}
				// 获取场景下所有根节点对象
				GameObject[] goList = scene.GetRootGameObjects();
				foreach(GameObject go in goList) {
					info.m_rootGoList.Add(new KeyValuePair<GameObject, bool>(go, forceRootActive ? true : go.activeSelf));
					// 找到场景摄像机
					if (info.m_camera == null) {
						info.m_camera = go.GetComponentInChildren<GameCamera>(true);
						if (info.m_camera != null) {
							info.m_postProcessing = info.m_camera.GetComponent<PostProcessingBehaviour>();
						}
					}
					if (info.m_shadowSetting == null) {
						info.m_shadowSetting = go.GetComponentInChildren<ShadowSetting>(true);
					}
					// 查找场景光照，并记录
					Light[] lights = go.GetComponentsInChildren<Light>(true);
					foreach(Light l in lights) {
						info.m_lightShadows.Add(new KeyValuePair<Light , LightShadows>(l, l.shadows));
					}
				}
			}
			// 初始化阴影
			if (info.m_shadowSetting != null) {
				info.m_shadowSetting.InitShadowmap();
			}

			// Runs last so the lights and post-processing just recorded follow the current quality
			// settings.
			info.EnableShadow(QualityUtils.Get().IsShadowEnable);
			info.EnablePostProcessing(QualityUtils.Get().IsPostProcessingEnable);
		}

		public void SetCameraTarget(Transform target) {
			if (m_camera != null) {
				m_camera.targetTransform = target;
			}
		}

		public void SetShadowTarget(Transform target) {
			if (m_shadowSetting != null) {
				m_shadowSetting.TargetTransform = target;
			}
		}

		public void Show(bool visible) {
			m_visible = visible;
			foreach (KeyValuePair<GameObject , bool> kvp in m_rootGoList) {
				if (kvp.Key != null) {
					// A root recorded as inactive stays off even when the scene is shown.
					kvp.Key.SetActive(visible && kvp.Value);
				}
			}

			if (visible) {
				// Only showing switches the active scene; hiding leaves it on whichever scene was
				// active.
				SceneManager.SetActiveScene(m_activeScene);
			}
		}

		public T GetComponent<T>() where T : Component {
			foreach (KeyValuePair<GameObject, bool> kvp in m_rootGoList) {
				// Returns the first match by root order; a destroyed root is skipped, as in Show.
				if (kvp.Key == null)
					continue;
				T comp = kvp.Key.GetComponentInChildren<T>(true);
				if (comp != null)
					return comp;
			}
			return null;
		}

		/// <summary>
		/// Returns matches from the first root that has any, not merged across roots, and an empty
		/// array when none match.
		/// </summary>
		public T[] GetComponents<T>() where T : Component {
			foreach (KeyValuePair<GameObject, bool> kvp in m_rootGoList) {
				if (kvp.Key == null)
					continue;
				T[] comps = kvp.Key.GetComponentsInChildren<T>(true);
				if (comps.Length > 0)
					return comps;
			}
			return new T[0];
		}

		public bool IsMainScene {
			get { return m_isMainScene; }
		}

		public bool IsVisible {
			get { return m_visible; }
		}

		public void EnableShadow(bool enable) {
			if (m_shadowSetting != null) {
				m_shadowSetting.EnableShadow = enable;
			}
			foreach(KeyValuePair<Light , LightShadows> kvp in m_lightShadows) {
				// Enabling restores each light's recorded mode rather than forcing shadows on.
				kvp.Key.shadows = enable ? kvp.Value : LightShadows.None;
			}
		}

		public void EnablePostProcessing(bool enable) {
			if (m_postProcessing != null) {
				m_postProcessing.enabled = enable;
			}
			// 禁用PostProcessing后同时禁用摄像机产生深度和法线贴图
			if (!enable && m_camera != null) {
				Camera cam = m_camera.GetComponent<Camera>();
				cam.depthTextureMode = DepthTextureMode.None;
			}
		}
	}
}
