/*
 * Gives a game-world entity an asynchronously loaded model GameObject, plus its animation
 * component, material wrapper and list of running acts. Call Init before LoadAsset. The load
 * callback destroys the object if DeInit has run in the meantime, and otherwise replaces any
 * earlier model. It then scales the model from the config model, so SetModelSn must have been
 * called, shows it, restarts its animation and registers its renderers. OnLoadedAsset then binds
 * an EntityProxy and the head point. Update drives smooth turning and movement, ticks acts, and
 * evaluates FollowUI animation, while the transform properties return defaults until a model
 * exists.
 */
using UnityEngine;
using System.Collections.Generic;
using UniCore;
using UniCore.Act;
using XLua;
using System;
using UnityEngine.AI;

namespace SoltaDor
{
    public class BaseEntity
    {
        protected Transform m_transform;
        protected GameObject m_gameObject;

        protected string m_name = "Entity";
        protected ConfModel m_cfgModel;
        protected PlayableAnimation m_animation;
        protected EntityMaterial m_entityMaterial;
        /// <summary>
        /// Acts started through PlayAct; Update destroys and removes each one once its Enable turns
        /// false.
        /// </summary>
        protected List<ActObject> m_actList = new List<ActObject>();

        /// <summary>
        /// Checked by the load callback, so a model that arrives after DeInit is destroyed instead
        /// of attached.
        /// </summary>
        protected bool m_init;

        /// <summary>
        /// These two flags combine in UpdateUpBodyMask, which enables the mask only when this flag
        /// is true and m_forbidUpBodyAnimFromAct is false.
        /// </summary>
        protected bool m_activeUpBodyAnimFromMove;
        protected bool m_forbidUpBodyAnimFromAct;

        protected Transform m_headTrans;

        /// <summary>
        /// Target yaw in degrees; m_turnRoundVelocity is the ref state that SmoothDampAngle carries
        /// from frame to frame.
        /// </summary>
        protected float m_targetAngle;
        protected float m_turnRoundVelocity;
        protected bool m_isTurnRound;
        protected const float TurnRoundTime = 0.15f;

        /// <summary>
        /// Target for SetPosition smoothing; m_smoothMoveVelocity is SmoothDamp's ref state carried
        /// between frames.
        /// </summary>
        protected Vector3 m_targetPosition;
        protected Vector3 m_smoothMoveVelocity;
        protected bool m_isSmoothMove;
        protected const float SmoothMoveTime = 0.05f;

        protected bool m_visible = false;

        /// <summary>
        /// Used for both loading and destroying the model, so it is the same category for both;
        /// each LoadAsset call overwrites it.
        /// </summary>
        protected GameObjectLoader.ObjectCategory m_objectCategory = GameObjectLoader.ObjectCategory.Default;

        public BaseEntity()
        {
        }

        public virtual void Init()
        {
            m_init = true;
            // The load callback calls AddRenderers on this object, so Init must run before any
            // load completes.
            m_entityMaterial = new EntityMaterial(this);
        }

        public virtual void DeInit()
        {
            m_init = false;
            if (m_animation != null)
            {
                m_animation.Clear();
            }
            // ResetStatus destroys all acts and reverts the shader; passing true to
            // OnUnloadedAsset skips removing renderers before the model is destroyed.
            ResetStatus();
            OnUnloadedAsset(true);
        }

        public virtual void Update(float deltaTime)
        {
            UpdateTurnRound(deltaTime);
            UpdateSmoothMove(deltaTime);
            if (m_actList.Count > 0)
            {
                // Iterates backward so that RemoveAt(i) does not shift an unvisited act into the
                // current index.
                for (int i = m_actList.Count - 1; i >= 0; i--)
                {
                    ActObject act = m_actList[i];
                    act.Update(deltaTime);
                    if (!act.Enable)
                    {
                        Singleton<ActMgr>.Instance.DestroyAct(act);
                        m_actList.RemoveAt(i);
                    }
                }
            }
            // In FollowUI mode the animation is stepped manually with the entity's delta time.
            if(m_animation != null && m_animation.m_updateMode == PlayableAnimation.UpdateMode.FollowUI)
            {
                m_animation.Evaluate(deltaTime);
            }
        }

        public long ID { get; set; }

        public string Name
        {
            get
            {
                return m_name;
            }
        }

        public Transform transform
        {
            get
            {
                return m_transform;
            }
        }

        public GameObject gameObject
        {
            get
            {
                return m_gameObject;
            }
        }

        protected void SetModelSn(int sn)
        {
            m_cfgModel = ConfModel.Get(sn);
        }

        #region Resource Loader
        private string m_bundleName;

        public string BundleName
        {
            get
            {
                return m_bundleName;
            }

            set
            {
                m_bundleName = value;
            }
        }

        /// <summary>
        /// A null or empty assetName returns early, leaving the bundle name and category unchanged.
        /// </summary>
        protected void LoadAsset(string assetName, BundleType type, GameObjectLoader.ObjectCategory oc = GameObjectLoader.ObjectCategory.Default)
        {
            if (String.IsNullOrEmpty(assetName))
            {
                return;
            }
            m_objectCategory = oc;
            BundleName = AssetLoaderEx.GetBundleName(assetName, type);
            GameObjectLoader.LoadAsync(BundleName, assetName,
                (GameObject go) =>
                {
                    // Init is false when DeInit ran while the load was pending, so the loaded
                    // object is given back to the loader.
                    if (!m_init)
                    {
                        GameObjectLoader.Destroy(go, m_objectCategory);
                        return;
                    }

                    // The previous model is unregistered from the material and destroyed before
                    // the new one replaces it.
                    if (m_gameObject != null)
                    {
                        OnUnloadedAsset(false);
                    }
                    m_gameObject = go;
                    // For example, ID 42 and asset "hero" give the name "42-hero".
                    m_gameObject.name = ID + "-" + assetName;
                    m_transform = m_gameObject.transform;
                    float modelScale = m_cfgModel.modelScale;
                    m_transform.localScale = new Vector3(modelScale, modelScale, modelScale);

                    Visible = true;

                    m_animation = gameObject.GetComponent<PlayableAnimation>();
                    if (m_animation != null)
                    {
                        // Restart receives true when upper-body separation is off.
                        m_animation.Restart(!EnableUpBodyAnimationSeparation);
                    }

                    m_entityMaterial.AddRenderers(go);

                    OnLoadedAsset();
                }
                , m_objectCategory);
        }

        protected virtual void OnLoadedAsset()
        {
            // Reuses an EntityProxy already on the prefab, or adds one, and points it back to this
            // entity.
            EntityProxy entityProxy = m_gameObject.GetComponent<EntityProxy>();
            if (entityProxy == null)
            {
                entityProxy = m_gameObject.AddComponent<EntityProxy>();
            }
            entityProxy.Owner = this;
            InitBindPoint();
        }

        protected virtual void OnUnloadedAsset(bool isDeInit)
        {
            // Outside DeInit, the model's renderers are removed from the material before the
            // object is destroyed.
            if (!isDeInit)
            {
                m_entityMaterial.RemoveRenderers(m_gameObject);
            }

            if (m_gameObject != null)
            {
                GameObjectLoader.Destroy(m_gameObject, m_objectCategory);
                m_gameObject = null;
                m_transform = null;
                m_animation = null;
                m_headTrans = null;
            }
        }
        #endregion

        protected void InitBindPoint()
        {
            // If no child is named "t_head", m_headTrans keeps its current value, and HeadTrans
            // falls back to the root transform when it is null.
            GameObject go = SceneUtils.FindChild(gameObject, "t_head");
            if (go != null)
            {
                m_headTrans = go.transform;
            }
        }

        #region Act

        public virtual void PlayAct(string name, bool isBlendAnim = false, ActMgr.OnGetAct callback = null, float simulationSpeed = 1f, HashSet<Type> ignoreFilter = null)
        {
            // Acts need the loaded model, so calls made before loading finishes do nothing.
            if (gameObject == null)
            {
                return;
            }
            Singleton<ActMgr>.Instance.PlayAct(name, gameObject,
                        (ActObject act) =>
                        {
                            // The act is tracked only once ActMgr hands it over, and only then is
                            // it forwarded to the caller's callback.
                            m_actList.Add(act);
                            if (callback != null)
                            {
                                callback(act);
                            }
                        }
                        , simulationSpeed, ignoreFilter);
        }

        public void StopAct(string name, bool interrupt = false)
        {
            // Only the first act with this name is stopped; it stays in m_actList until Update
            // finds it disabled.
            for (int i = 0; i < m_actList.Count; i++)
            {
                ActObject act = m_actList[i];
                if (act.Name == name)
                {
                    act.Stop(interrupt);
                    return;
                }
            }
        }

        public void StopAllAct()
        {
            // Unlike StopAct, this destroys every act at once and empties the list.
            for (int i = m_actList.Count - 1; i >= 0; i--)
            {
                Singleton<ActMgr>.Instance.DestroyAct(m_actList[i]);

            }
            m_actList.Clear();
        }

        public void StopActEvents(string name, HashSet<Type> typeList)
        {
            // Applies to every act with the matching name, not just the first.
            for (int i = 0; i < m_actList.Count; i++)
            {
                ActObject act = m_actList[i];
                if (act.Name == name)
                {
                    act.StopEvents(typeList);
                }
            }
        }
        #endregion

        #region Animation

        public void PlayAnimation(string anim, float simulationSpeed = 1f, bool isMainLayer = true, bool skipSame = true)
        {
            if (m_animation == null)
            {
                return;
            }
            // With skipSame, asking for the animation that is already playing does nothing, so it
            // is not restarted; new plays use a 0.1 blend.
            if (skipSame && m_animation.IsAnimPlaying(anim))
            {
                return;
            }

            m_animation.PlayAnimation(anim, simulationSpeed, true, isMainLayer, 0.1f);
        }

        public void PlayAnimation(AnimationClip clip, float simulationSpeed = 1f, bool autoSwitchAnimation = true, bool isMainLayer = true)
        {
            if (m_animation != null && clip != null)
            {
                m_animation.PlayAnimation(clip, simulationSpeed, autoSwitchAnimation, isMainLayer, 0.1f);
            }
        }

        public void StopAnimation(string anim)
        {
            if (m_animation != null)
            {
                m_animation.StopAnimation(anim);
            }
        }
        #endregion

        public EntityMaterial GetEntityMaterial()
        {
            return m_entityMaterial;
        }

        public ConfModel CfgModel
        {
            get
            {
                return m_cfgModel;
            }
        }

        protected bool EnableUpBodyAnimationSeparation
        {
            get;
            set;
        }

        public bool ActiveUpBodyAnimFromMove
        {
            set
            {
                m_activeUpBodyAnimFromMove = value;
                UpdateUpBodyMask();
            }
        }

        public bool ForbidUpBodyAnimFromAct
        {
            set
            {
                m_forbidUpBodyAnimFromAct = value;
                UpdateUpBodyMask();
            }
        }

        /// <summary>
        /// Example: move true and forbid false turn the mask on, while forbid true turns it off.
        /// Nothing happens when separation is disabled or no animation is loaded.
        /// </summary>
        protected void UpdateUpBodyMask()
        {
            if (!EnableUpBodyAnimationSeparation)
            {
                return;
            }
            if (m_animation != null)
            {
                m_animation.EnableUpBodyMask(m_activeUpBodyAnimFromMove && !m_forbidUpBodyAnimFromAct);
            }
        }

        public virtual void ResetStatus()
        {
            StopAllAct();
            if (m_entityMaterial != null)
            {
                m_entityMaterial.RevertOriginShader();
            }
        }

        #region Move&Rotation
        public virtual Vector3 Position
        {
            get
            {
                return m_transform != null ? m_transform.position : Vector3.zero;
            }
            set
            {
                if (m_transform != null)
                {
                    m_transform.position = value;
                }
            }
        }

        public virtual Vector3 Forward
        {
            get
            {
                // Without a model this returns Vector3.right rather than Vector3.forward.
                return m_transform != null ? m_transform.forward : Vector3.right;
            }
            set
            {
                if (m_transform != null)
                {
                    m_transform.forward = value;
                }
            }
        }

        public virtual Quaternion Rotation
        {
            get
            {
                return m_transform != null ? m_transform.rotation : Quaternion.identity;
            }
            set
            {
                if (m_transform != null)
                {
                    m_transform.rotation = value;
                }
            }
        }

        /// <summary>
        /// With turnRound, only the yaw of forward is kept as the target and UpdateTurnRound turns
        /// toward it over frames. Without turnRound, the forward is applied at once and any pending
        /// turn is cancelled.
        /// </summary>
        public void SetForward(Vector3 forward, bool turnRound)
        {
            if (turnRound)
            {
                Quaternion targetQuaternion = Quaternion.LookRotation(forward);
                m_targetAngle = targetQuaternion.eulerAngles.y;
            }
            else
            {
                Forward = forward;
            }
            m_isTurnRound = turnRound;
        }

        public Transform HeadTrans
        {
            get
            {
                return m_headTrans != null ? m_headTrans : m_transform;
            }
        }

        protected void UpdateTurnRound(float deltaTime)
        {
            if (m_isTurnRound)
            {
                Quaternion currQuaternion = Rotation;
                float newAngle = Mathf.SmoothDampAngle(currQuaternion.eulerAngles.y, m_targetAngle, ref m_turnRoundVelocity, TurnRoundTime);
                // Once the damped angle is approximately the target, it snaps to the target and
                // turning stops; the rebuilt rotation always has zero pitch and roll.
                if (Mathf.Approximately(newAngle, m_targetAngle))
                {
                    newAngle = m_targetAngle;
                    m_isTurnRound = false;
                }

                Rotation = Quaternion.Euler(0f, newAngle, 0f);
            }
        }

        public void SetPosition(Vector3 pos, bool smoothMove)
        {
            // A non-smooth set moves the entity at once and cancels any pending smooth move.
            if (smoothMove)
            {
                m_targetPosition = pos;
            }
            else
            {
                Position = pos;
            }
            m_isSmoothMove = smoothMove;
        }

        protected void UpdateSmoothMove(float deltaTime)
        {
            if (m_isSmoothMove)
            {
                Vector3 newPos = Vector3.SmoothDamp(Position, m_targetPosition, ref m_smoothMoveVelocity, SmoothMoveTime);
                // Unity's Vector3 equality tolerates tiny differences, so the move ends once the
                // position is close enough to the target.
                if (newPos == m_targetPosition)
                {
                    m_isSmoothMove = false;
                }
                Position = newPos;
            }
        }
        #endregion

        /// <summary>
        /// The flag is stored even without a model and is applied through SetActive when a model
        /// exists; the load callback sets it to true.
        /// </summary>
        public virtual bool Visible
        {
            get
            {
                return m_visible;
            }
            set
            {
                m_visible = value;
                if (m_gameObject != null)
                {
                    m_gameObject.SetActive(value);
                }
            }
        }
    }
}
