/*
 * Loads a character model asynchronously into a UI element and parents it under this transform, or
 * under a given parent, on the UI layer. It also gives the model's renderers helpers so that UI
 * masks clip its 3D materials. Load and LoadItem record the requested name at once, so a repeat
 * request for that name is ignored. The loader callback then sets the transform, animation, drag
 * target, lights and, when configured, the bind points. Clear releases the model and its helpers.
 * Each frame Update intersects the enabled masks above this element and passes the result to every
 * helper.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections.Generic;
using UniCore;


namespace SoltaDor
{
    public class UIModel : MonoBehaviour
    {
        private int m_modelSn;
        private string m_modelName;
        private GameObject m_modelGO;
        /// <summary>
        /// Taken from the loaded model's PlayableAnimation component; it stays null if the model
        /// has none, and PlayAnimation then does nothing.
        /// </summary>
        private PlayableAnimation m_animation;

        private Transform[] m_showBindPoint;
        private Transform[] m_hideBindPoint;
        /// <summary>
        /// Maps child names to transforms under the loaded model; InitWeaponBindPoints rebuilds it.
        /// </summary>
        private Dictionary<string, Transform> m_bindPoints = new Dictionary<string, Transform>();
        private ConfWeaponBasic m_cfg;
        private Transform[] m_models;
        private bool m_init = false;
        private List<UnityEngine.GameObject> m_wps;
        /// <summary>
        /// The local z that Init pushes this element to; it is applied once, with a default of
        /// -300.
        /// </summary>
        public float m_zPos = -300.0f;
        /// <summary>
        /// Clip helpers on the current model's renderers; each successful Load refills the list and
        /// Clear destroys the helpers.
        /// </summary>
        private List<UIModelRendererInfo> m_rendererInfoList = new List<UIModelRendererInfo>();
        private Mask[] m_masks;

        public GameObject obj
        {
            get
            {
                return m_modelGO;
            }
        }

        public string ModelName
        {
            get
            {
                return m_modelName;
            }
        }

        public GameObject DragonMouthPos
        {
            get
            {
                return SceneUtils.FindChild(m_modelGO, "t_mouth");
            }
        }

        /// <summary>
        /// The masks are gathered only here, from this object and its ancestors, so reparenting
        /// under another Mask later is not seen by Update.
        /// </summary>
        void Awake()
        {
            m_masks = GetComponentsInParent<Mask>();
            Init();
        }

        /// <summary>
        /// The m_init flag makes this run once, so changing m_zPos after the first call has no
        /// effect.
        /// </summary>
        void Init()
        {
            if (m_init)
            {
                return;
            }
            m_init = true;
            Vector3 pos = transform.localPosition;
            pos.z = m_zPos;
            transform.localPosition = pos;
        }

        /// <summary>
        /// 加载模型
        /// </summary>
        public void Load(string modelname, Vector3 rot, Vector3 poss, float Scale = 500.0f, System.Action callback = null)
        {
            if (false == m_init)
            {
                Init();
            }

            // m_modelName is set before the async load completes, so a second call with the same
            // name while the first is still loading is also dropped.
            if (m_modelName == modelname)
            {
                // 处理已经载入相同模型
                return;
            }

            GameLog.Caizhuen.Debug("模型名称:{0}", modelname);
            m_modelName = modelname;

            string bundleName = AssetLoaderEx.GetBundleName(m_modelName, BundleType.Character);
            GameObjectLoader.LoadAsync(bundleName, m_modelName, (GameObject go) =>
            {
                // Unity's overloaded == is true once this component is destroyed, so a late
                // callback changes nothing.
                if (this == null)
                {
                    return;
                }

                // Clear sets m_modelName to null, so the requested name is saved and restored
                // around it; without this, the next Load of the same name would not be skipped.
                string pendingName = m_modelName;
                Clear();
                m_modelName = pendingName;
                m_modelGO = go;
                GameTool.SetLayerInChildrens(m_modelGO, LayerMask.NameToLayer("UI"));

                Transform t = m_modelGO.transform;
                // With false the local values are kept, so the rotation, scale and position below
                // are relative to this element; for example Scale 500 gives localScale (500, 500,
                // 500).
                t.SetParent(transform, false);
                t.localRotation = Quaternion.Euler(rot);
                t.localScale = Vector3.one * Scale;

                Vector3 v = poss;
                RectTransform rt = this.transform as RectTransform;
                t.localPosition = v;

            m_animation = m_modelGO.GetComponent<PlayableAnimation>();

                DragRotate drag = transform.GetComponent<DragRotate>();
                if (drag != null)
                {
                    drag.model = m_modelGO;
                }

                // HideModelLight searches under this GameObject, so it must run after SetParent to
                // reach the lights inside the new model.
                HideModelLight();

            // The callback runs before the bind points and renderer helpers are set up.
            if (callback != null)
                {
                    callback();
                }

            // Bind points are built only when m_cfg is set; otherwise the show and hide arrays
            // keep their previous contents.
            if (m_cfg != null)
                {
                    InitWeaponBindPoints(m_modelGO);
                    LoadModels();
                }

            //生成显示模型后，强制刷新 renderinfo, 重新判断是否需要被截断
            InitRendererInfoList();

        }, GameObjectLoader.ObjectCategory.Show);
        }


    /// <summary>
    /// 加载模型
    /// The model is obj once callback runs; it is returned only when the load ends within this call.
    /// </summary>
    public GameObject LoadItem(string modelname, Transform parent, System.Action callback = null, float angle = 45.0f)
        {
            if (false == m_init)
            {
                Init();
            }

            if (m_modelName == modelname)
            {
                // 处理已经载入相同模型
                return null;
            }

            GameLog.Caizhuen.Debug("模型名称:{0}", modelname);

            GameObject go = null;
            m_modelName = modelname;
            string bundleName = AssetLoaderEx.GetBundleName(m_modelName, BundleType.Character);
            // For a name X this loads the asset X_ui from the bundle resolved for X.
            GameObjectLoader.LoadAsync(bundleName, m_modelName + "_ui", (GameObject psr) =>
            {
                if (this == null)
                {
                    return;
                }

                go = psr;
                m_modelGO = go;
                GameTool.SetLayerInChildrens(m_modelGO, LayerMask.NameToLayer("UI"));

                Transform t = m_modelGO.transform;
                // Unlike Load, this uses the caller's parent, a fixed scale of 108 and only a Y
                // rotation of angle degrees. It does not call Clear and does not build renderer
                // helpers.
                t.SetParent(parent, false);
                t.localRotation = Quaternion.Euler(0.0f, angle, 0.0f);
                t.localScale = Vector3.one * 108.0f;

                Vector3 v = new Vector3(0,0,0);
                RectTransform rt = this.transform as RectTransform;
                if (rt != null)
                {
                    // Lowers the model by half this element's rect height; a height of 400 puts it
                    // at y = -200.
                    v.y -= (rt.rect.height / 2);
                }
                t.localPosition = v;

            m_animation = m_modelGO.GetComponent<PlayableAnimation>();

                DragRotate drag = transform.GetComponent<DragRotate>();
                if (drag != null)
                {
                    drag.model = m_modelGO;
                }

                HideModelLight();

            if (callback != null)
                {
                    callback();
                }

        }, GameObjectLoader.ObjectCategory.Show);

            return go;
        }

        /// <summary>
        /// Resetting the name lets the next Load proceed for any name. The model is destroyed
        /// through the loader under the same Show category used to load it, and Destroy(info)
        /// removes each helper component from its renderer object.
        /// </summary>
        public void Clear()
        {
            m_modelSn = 0;
            m_modelName = null;

            if (m_modelGO != null)
            {
                GameObjectLoader.Destroy(m_modelGO, GameObjectLoader.ObjectCategory.Show);
                m_modelGO = null;
            }

            foreach (var info in m_rendererInfoList)
            {
                Destroy(info);
            }
            m_rendererInfoList.Clear();
        }

        public void Show(bool visible)
        {
            if (m_modelGO != null)
            {
                m_modelGO.SetActive(visible);
            }
        }

        /// <summary>
        /// Plays only when a model and a clip with that name both exist. The callback is scheduled
        /// at half the clip length, so a 1.6 s clip fires it after 0.8 s. If the clip is missing,
        /// the callback never runs.
        /// </summary>
        public void PlayAnimation(string name, System.Action callback = null)
        {
            if (m_animation != null)
            {
                var clip = m_animation.GetClip(name);
                if (clip != null)
                {
                    m_animation.PlayAnimation(clip, 2, true, true, 0.1f);
                    if (callback != null)
                    {
                        ApplicationMgr.Get().ScheduleCallback(clip.length / 2, false, (object data) =>
                        {
                            callback();
                    }, null);
                    }
                }
            }
        }
        /// <summary>
        /// Uses activeInHierarchy, so this is false while any parent is inactive, whereas Update
        /// only checks activeSelf.
        /// </summary>
        public bool Isvisible
        {
            get
            {
                if (m_modelGO == null)
                {
                    return false;
                }
                return m_modelGO.activeInHierarchy;
            }
        }

        //接口：隐藏模型身上的灯光
        private void HideModelLight()
        {
            // Only lights on active objects are found, and the whole GameObject holding each light
            // is deactivated, not just the Light.
            var lights = this.gameObject.GetComponentsInChildren<Light>();
            foreach (var light in lights)
            {
                light.gameObject.SetActive(false);
            }
        }

        public void ResetRotate()
        {
            GameLog.LinYe.Info("旋转!" + m_modelGO);
            if (m_modelGO != null)
            {
                // Sets the world rotation rather than the local one, so the result does not depend
                // on the parent's rotation.
                m_modelGO.transform.rotation = Quaternion.Euler(new Vector3(0, -45, 0));
                GameLog.LinYe.Info("旋转!完成");
            }
        }

        /// <summary>
        /// Builds arrays that line up with the configured name lists by index. A name that is not
        /// found leaves a null slot, which ShowWeapon and HideWeapon skip.
        /// </summary>
        private void InitBinds(Dictionary<string, Transform> bindPoints)
        {
            int count = m_cfg.showBindPoint.Length;
            m_showBindPoint = new Transform[count];
            for (int i = 0; i < count; ++i)
            {
                Transform trans;
                bindPoints.TryGetValue(m_cfg.showBindPoint[i], out trans);
                m_showBindPoint[i] = trans;
            }
            count = m_cfg.hideBindPoint.Length;
            m_hideBindPoint = new Transform[count];
            for (int i = 0; i < count; ++i)
            {
                Transform trans;
                bindPoints.TryGetValue(m_cfg.hideBindPoint[i], out trans);
                m_hideBindPoint[i] = trans;
            }
        }

        private void InitWeaponBindPoints(GameObject obj)
        {
            m_bindPoints.Clear();
            // The true argument includes inactive children and the root itself. When names repeat,
            // the later transform in traversal order overwrites the earlier one.
            Transform[] childTrans = obj.GetComponentsInChildren<Transform>(true);
            foreach (Transform t in childTrans)
            {
                this.m_bindPoints[t.name] = t;
            }
            InitBinds(this.m_bindPoints);
        }

        private void LoadModels()
        {
        }

        /// <summary>
        /// Destroys every entry through the loader and empties the list, keeping the list object
        /// itself.
        /// </summary>
        public void NoWeapon()
        {
            if (m_wps != null)
            {
                for (int i = 0; i < m_wps.Count; i++)
                {
                    GameObjectLoader.Destroy(m_wps[i], GameObjectLoader.ObjectCategory.Show);
                }
                m_wps.Clear();
            }
        }

        /// <summary>
        /// Pairs models with hide points by index up to the shorter array; with 3 models and 2
        /// points, only the first two are moved.
        /// </summary>
        public void HideWeapon()
        {
            if (m_models != null && m_hideBindPoint != null)
            {
                for (int i = 0; i < m_models.Length && i < m_hideBindPoint.Length; ++i)
                {
                    Transform t = m_models[i];
                    Transform hp = m_hideBindPoint[i];
                    if (t != null && hp != null)
                    {
                        t.SetParent(hp, false);
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors HideWeapon, reparenting by index onto the show points and skipping null pairs.
        /// </summary>
        public void ShowWeapon()
        {
            if (m_models == null || m_showBindPoint == null)
            {
                return;
            }
            for (int i = 0; i < m_models.Length && i < m_showBindPoint.Length; ++i)
            {
                Transform t = m_models[i];
                Transform sp = m_showBindPoint[i];
                if (t != null && sp != null)
                {
                    t.SetParent(sp, false);
                }
            }
        }

        /// <summary>
        /// Includes inactive renderers and reuses a helper that is already attached. It appends
        /// without clearing, relying on Clear having emptied the list first.
        /// </summary>
        void InitRendererInfoList()
        {
            if (m_modelGO == null)
                return;

            var renderers = m_modelGO.GetComponentsInChildren<Renderer>(true);
            foreach (var item in renderers)
            {
                var info = item.GetComponent<UIModelRendererInfo>();
                if (info == null)
                {
                    info = item.gameObject.AddComponent<UIModelRendererInfo>();
                }
                m_rendererInfoList.Add(info);
            }
        }

        void Update()
        {
            if (m_modelGO == null || !m_modelGO.activeSelf)
                return;

            // Starts from the widest possible rectangle; each enabled mask then narrows it.
            Vector3 minV = new Vector3(float.MinValue, float.MinValue, float.MinValue);
            Vector3 maxV = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
            bool enableClipRect = false;
            //获取mask的范围参数， 给材料对象去剪裁
            if (m_masks.Length > 0)
            {
                foreach (var mask in m_masks)
                {
                    if (!mask.MaskEnabled())
                        continue;

                    Vector3[] worldCorners = new Vector3[4];
                    mask.rectTransform.GetWorldCorners(worldCorners);
                    // Corner 0 is the lower left and corner 2 the upper right, so this keeps the
                    // intersection. For example, (0,0)-(100,100) and (50,20)-(200,80) give
                    // (50,20)-(100,80).
                    minV = Vector3.Max(minV, worldCorners[0]);
                    maxV = Vector3.Min(maxV, worldCorners[2]);
                    enableClipRect = true;
                }
            }

            // Packs only x and y as (minX, minY, maxX, maxY). With no enabled mask, enableClipRect
            // stays false and the rectangle holds the float extremes.
            var clipRect = new Vector4(minV.x, minV.y, maxV.x, maxV.y);
            // 给自己和配饰的所有render，传递enableClipRect和clipRect
            foreach (var info in m_rendererInfoList)
            {
                info.SetClipRect(enableClipRect, clipRect);
            }
        }
    }
}
