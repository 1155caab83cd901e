/*
 * Runs a rideable horse entity that follows a host entity. Init stores the horse config, host,
 * load callback and town flag, selects the model serial, starts the asset load if the base
 * resolves a model config, and builds the animation name table. When the asset arrives,
 * OnLoadedAsset sets up animation update modes, hooks animation starts so the config's move act
 * follows the run clips, finds the "Seat" child, invokes the callback, and in town adds a collider
 * and a navigation agent. Skill acts come from a lookup keyed by horse serial and skill serial.
 * Movement switches the NavMeshAgent and NavMeshObstacle on and off through EnableMoveAgent.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Playables;
using UniCore;
using UniCore.Act;

namespace SoltaDor
{
    public class PlayerHorse : BaseEntity
    {
        /// <summary>
        /// The owning entity; PlayAct checks it to decide whether camera events are stripped, and
        /// DeInit clears it.
        /// </summary>
        protected BaseEntity m_hostEntity;
        /// <summary>
        /// Supplies the serial for skill act lookups, the move act name and the active model
        /// serial.
        /// </summary>
        private ConfHorse m_cfgHorse;
        private Transform m_seatTrans;
        /// <summary>
        /// Not cleared after use, so it runs on every OnLoadedAsset call, not just the first.
        /// </summary>
        private Action<PlayerHorse> m_onLoaded = null;
        private bool m_show = false;
        private HorseAnimation m_horseAnim = null;
        protected AnimationClip m_showAnimClip = null;
        /// <summary>
        /// When true, OnLoadedAsset builds the collider and navigation components; when false the
        /// horse has no agent and the path and move methods do nothing.
        /// </summary>
        private bool m_inTown = false;

        protected NavMeshAgent m_moveAgent = null;
        protected NavMeshObstacle m_obstacle = null;
        /// <summary>
        /// Read only when CreateMoveAgent runs, so calling SetMoveSpeed after the collider is built
        /// does not change the agent's speed.
        /// </summary>
        protected float m_moveSpeed;

        public PlayerHorse()
        {
        }

        /// <summary>
        /// The fields must be set before SetModelSn because GetHorseModelSn reads m_cfgHorse; the
        /// animation table is built after the load request, whether or not the load started.
        /// </summary>
        public void Init(ConfHorse cfgHorse, Action<PlayerHorse> onLoaded, int weaponSn, bool inTown, BaseEntity hostEntity)
        {
            base.Init();
            this.m_cfgHorse = cfgHorse;
            this.m_onLoaded = onLoaded;
            this.m_inTown = inTown;
            this.m_hostEntity = hostEntity;
            base.SetModelSn(GetHorseModelSn(false));
            if (this.m_cfgModel != null)
            {
                LoadAsset(this.m_cfgModel.assetName, BundleType.Character, GameObjectLoader.ObjectCategory.Horse);
            }

            LoadAnimation(weaponSn);
        }

        /// <summary>
        /// The host reference is cleared before base.DeInit so the base teardown runs with the host
        /// already detached.
        /// </summary>
        public override void DeInit()
        {
            if (m_moveAgent != null)
            {
                UnityEngine.Object.Destroy(m_moveAgent);
            }
            if (m_obstacle != null)
            {
                UnityEngine.Object.Destroy(m_obstacle);
            }

            if (m_horseAnim != null)
            {
                m_horseAnim.DeInit();
                m_horseAnim = null;
            }

            if (this.m_showAnimClip != null)
            {
                AnimationLoader.Destroy(m_showAnimClip);
                m_showAnimClip = null;
            }

            this.m_hostEntity = null;
            base.DeInit();
        }

        /// <summary>
        /// base.OnLoadedAsset runs first so m_gameObject and m_animation exist before they are set
        /// up.
        /// </summary>
        protected override void OnLoadedAsset()
        {
            base.OnLoadedAsset();
            if (this.m_animation != null)
            {
                this.m_animation.m_updateMode = PlayableAnimation.UpdateMode.Animate;
                if (this.m_animation.m_relativePA != null)
                {
                    this.m_animation.m_relativePA.m_updateMode = PlayableAnimation.UpdateMode.Animate;
                }
                // Paired with RemoveAnimationStart in OnUnloadedAsset, so each loaded model has
                // one subscription.
                this.m_animation.AddAnimationStart(OnAnimationStart);
            }
            Animator anim = m_gameObject.GetComponent<Animator>();
            if (anim != null)
            {
                // AlwaysAnimate keeps the horse animating when it is off screen.
                anim.cullingMode = AnimatorCullingMode.AlwaysAnimate;
            }

            // If the model has no "Seat" child, GetSeatTrans returns null.
            GameObject go = SceneUtils.FindChild(gameObject, "Seat");
            if (go != null)
            {
                m_seatTrans = go.transform;
            }

            if (m_onLoaded != null)
            {
                m_onLoaded(this);
            }

            if (m_inTown)
            {
                CreateCollider();
            }
        }

        /// <summary>
        /// The handler is removed before the base unload so a later reload does not subscribe it
        /// twice.
        /// </summary>
        protected override void OnUnloadedAsset(bool isDeInit)
        {
            if (this.m_animation != null)
            {
                this.m_animation.RemoveAnimationStart(OnAnimationStart);
            }
            m_seatTrans = null;
            base.OnUnloadedAsset(isDeInit);
        }

        public Transform GetSeatTrans()
        {
            return m_seatTrans;
        }

        /// <summary>
        /// Does nothing when this horse and skill pair has no act or the act name is empty.
        /// </summary>
        public void PlaySkillAct(UnitSkill skill, bool isMoving)
        {
            var cfg = ConfHorseSkillAct.Get(m_cfgHorse.sn, skill.CfgSkill.sn);
            if (cfg == null || string.IsNullOrEmpty(cfg.actName))
            {
                return;
            }
            HashSet<Type> ignoreFilter = null;
            // While moving, animation and remap events are ignored so the skill act does not
            // replace the running animation.
            if (isMoving)
            {
                ignoreFilter = new HashSet<Type>()
                {
                    typeof(UniCore.Act.AnimationEvent),
                    typeof(AnimationRemapNameEvent),
                };
            }
            PlayAct(cfg.actName, skill.CanMove, delegate(ActObject act){
                // Skill positions are divided by 100, so a target of (1500, 0, 300) becomes (15,
                // 0, 3).
                act.TargetPosition = (Vector3)(skill.GetSkillParam().tarPos / (MnDouble)100);
                // The target list is rebuilt on every play; it gets the target entity's game
                // object only if the entity and its game object are found.
                act.TargetList.Clear();
                var tarUnitObj = skill.GetSkillParam().tarUnitObj;
                if (tarUnitObj != null)
                {
                    var obj = BattlePresentModule.Instance.GetEntity<Entity>(tarUnitObj.ID);
                    if (obj != null && obj.gameObject != null)
                    {
                        act.TargetList.Add(obj.gameObject);
                    }
                }
            }, (float)(double)skill.SimulationSpeed, ignoreFilter);
        }

        /// <summary>
        /// Uses the same lookup as PlaySkillAct, but stops the act outright through StopSkillAct
        /// with interrupt set.
        /// </summary>
        public void InterruptSkill(UnitSkill skill)
        {
            var cfg = ConfHorseSkillAct.Get(m_cfgHorse.sn, skill.CfgSkill.sn);
            if (cfg == null || string.IsNullOrEmpty(cfg.actName))
            {
                return;
            }
            StopSkillAct(cfg.actName, true);
        }

        /// <summary>
        /// A normal skill end; the act's listed events are exempt from stopping, unlike an
        /// interrupt.
        /// </summary>
        public void OnSkillEnd(UnitSkill skill)
        {
            var cfg = ConfHorseSkillAct.Get(m_cfgHorse.sn, skill.CfgSkill.sn);
            if (cfg == null || string.IsNullOrEmpty(cfg.actName))
            {
                return;
            }
            StopSkillAct(cfg.actName, false);
        }

        /// <summary>
        /// An interrupt stops the whole act; a normal end calls StopActEvents, which exempts
        /// animation, remap, control lock, upper-body lock and model scale events.
        /// </summary>
        protected void StopSkillAct(string actName, bool interrupt)
        {
            if (interrupt)
            {
                StopAct(actName, true);
            }
            else
            {
                HashSet<Type> ignoreFilter = new HashSet<Type>()
                {
                    typeof(UniCore.Act.AnimationEvent),
                    typeof(AnimationRemapNameEvent),
                    typeof(ForbidPlayerControlEvent),
                    typeof(ForbidUpBodyAnimEvent),
                    typeof(ModelScaleEvent),
                };
                StopActEvents(actName, ignoreFilter);
            }
        }

        public override void Update(float deltaTime)
        {
            base.Update(deltaTime);
        }

        /// <summary>
        /// Plays the die clip only if an animation table exists and the current clip set holds that
        /// name.
        /// </summary>
        public void Die()
        {
            if (m_horseAnim == null)
            {
                return;
            }
            var clip = m_animation.GetClip(m_horseAnim.GetAnimName("die"));
            if (clip != null)
            {
                PlayAnimation(clip, 1.0f, false, true);
            }
        }

        /// <summary>
        /// Undoes Die by stopping the die animation; does nothing without an animation table.
        /// </summary>
        public void Revive()
        {
            if (m_horseAnim == null)
            {
                return;
            }
            StopAnimation(m_horseAnim.GetAnimName("die"));
        }

        /// <summary>
        /// Reuses the existing HorseAnimation after DeInit rather than creating a new one; the
        /// table is keyed by horse serial and weapon serial.
        /// </summary>
        public void LoadAnimation(int weaponSn)
        {
            if (m_horseAnim != null)
            {
                m_horseAnim.DeInit();
            }
            else
            {
                m_horseAnim = new HorseAnimation();
            }
            m_horseAnim.Init(m_cfgHorse.sn, weaponSn);
        }

        /// <summary>
        /// Pushes the current table's clips into m_animation and plays "stand", so LoadAnimation
        /// should run first with the new weapon serial.
        /// </summary>
        public void ChangeAnimations(int weaponSn)
        {
            if (m_horseAnim != null)
            {
                m_animation.UpdateCommonClips(m_horseAnim.GetAnims());
                PlayAnimation(m_horseAnim.GetAnimName("stand"), 1.0f, true, false);
            }
        }

        /// <summary>
        /// Returns an empty string when there is no table; the stop and compare calls then receive
        /// that empty name.
        /// </summary>
        public string GetAnimName(string name)
        {
            if (m_horseAnim != null)
            {
                return m_horseAnim.GetAnimName(name);
            }
            return String.Empty;
        }

        /// <summary>
        /// True only when both the model's game object and the animation table are loaded.
        /// </summary>
        public bool IsLoaded
        {
            get 
            {
                if (m_gameObject == null)
                {
                    return false;
                }
                if (!m_horseAnim.IsLoaded)
                {
                    return false;
                }
                return true;
            }
        }

        #region Collider

        /// <summary>
        /// An existing collider on the model is kept; otherwise the config's collision type picks a
        /// capsule or box, and any other type adds no collider.
        /// </summary>
        private void CreateCollider()
        {
            var collider = this.gameObject.GetComponent<Collider>();
            if (collider == null)
            {
                if (m_cfgModel != null)
                {
                    if (m_cfgModel.collisionType == (int)EMoveCollisionType.Capsule)
                    {
                        if (m_cfgModel.collisionParam.Length >= 2)
                        {
                            var capsuleCollider = this.gameObject.AddComponent<CapsuleCollider>();
                            // Config values are divided by 100: params [40, 180] give radius 0.4
                            // and height 1.8, with center y 0.9, so the capsule's base sits at the
                            // pivot.
                            capsuleCollider.radius = m_cfgModel.collisionParam[0]/100f;
                            capsuleCollider.height = m_cfgModel.collisionParam[1]/100f;
                            capsuleCollider.center = new Vector3(0f, capsuleCollider.height/2f, 0f);
                            collider = capsuleCollider;
                        }
                        else
                        {
                            GameLog.Caizhuen.Error("Model CollisionParam参数不正确");
                        }
                    }
                    else if (m_cfgModel.collisionType == (int)EMoveCollisionType.Cube)
                    {
                        if (m_cfgModel.collisionParam.Length >= 3)
                        {
                            var boxCollider = this.gameObject.AddComponent<BoxCollider>();
                            // Params [100, 150, 200] give a size of (1, 1.5, 2), and the center
                            // rises by half the height, 0.75.
                            boxCollider.size = new Vector3(
                                m_cfgModel.collisionParam[0], m_cfgModel.collisionParam[1], m_cfgModel.collisionParam[2]) / 100f;
                            boxCollider.center = new Vector3(0f, boxCollider.size.y/2f, 0f);
                            collider = boxCollider;
                        }
                        else
                        {
                            GameLog.Caizhuen.Error("Model Cube CollisionParam参数不正确");
                        }
                    }
                }
            }

            // The agent is created whether or not a collider exists, then disabled so the horse
            // starts in obstacle mode.
            CreateMoveAgent();
            CreateObstacle(collider);
            EnableMoveAgent = false;
        }

        /// <summary>
        /// An agent already on the model is reused; its speed comes from m_moveSpeed, and its
        /// angular speed and acceleration are fixed.
        /// </summary>
        protected void CreateMoveAgent()
        {
            m_moveAgent = this.gameObject.GetComponent<NavMeshAgent>();
            if (m_moveAgent == null)
            {
                m_moveAgent = this.gameObject.AddComponent<NavMeshAgent>();
            }
            m_moveAgent.speed = m_moveSpeed;
            m_moveAgent.angularSpeed = 720f;
            m_moveAgent.acceleration = 50f;
        }

        protected void CreateObstacle(Collider collider)
        {
        }

        /// <summary>
        /// False when there is no agent; otherwise true once the remaining distance is within the
        /// stopping distance.
        /// </summary>
        public bool IsPathFindingComplete()
        {
            return (m_moveAgent != null && m_moveAgent.remainingDistance <= m_moveAgent.stoppingDistance);
        }

        /// <summary>
        /// Moves only while the agent exists and the game object is active.
        /// </summary>
        public void OnMoveManually(Vector3 offset)
        {
            if (m_moveAgent != null && gameObject != null && gameObject.activeSelf)
            {
                m_moveAgent.Move(offset);
            }
        }

        /// <summary>
        /// Without an agent nothing happens, so the run animation is not played either.
        /// </summary>
        public void StartMove(float simulateSpeed)
        {
            if (m_moveAgent == null)
            {
                return;
            }
            EnableMoveAgent = true;
            PlayAnimation(GetAnimName("run"), simulateSpeed, !EnableUpBodyAnimationSeparation, true);
        }

        public void StopMove()
        {
            EnableMoveAgent = false;
            StopMoveAnim(false);
        }

        /// <summary>
        /// attack chooses between stopping "attackRun" and "run"; the back and side runs and the
        /// config's move act are always stopped.
        /// </summary>
        public void StopMoveAnim(bool attack)
        {
            StopAnimation(GetAnimName(!attack ? "run" : "attackRun"));
            StopAnimation(GetAnimName("runBack"));
            StopAnimation(GetAnimName("runLeft"));
            StopAnimation(GetAnimName("runRight"));
            if (!String.IsNullOrEmpty(m_cfgHorse.moveAct))
            {
                StopAct(m_cfgHorse.moveAct, true);
            }
        }

        /// <summary>
        /// The agent and the obstacle are never left enabled together; each branch disables one
        /// before enabling the other.
        /// </summary>
        protected bool EnableMoveAgent
        {
            set
            {
                if (value)
                {
                    if (m_obstacle != null)
                    {
                        m_obstacle.enabled = false;
                    }
                    if (m_moveAgent != null)
                    {
                        m_moveAgent.enabled = true;
                    }
                }
                else
                {
                    if (m_moveAgent != null)
                    {
                        m_moveAgent.enabled = false;
                    }
                    if (m_obstacle != null)
                    {
                        m_obstacle.enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Starts the config's move act when a run or attack-run clip starts, the counterpart of
        /// StopMoveAnim.
        /// </summary>
        private void OnAnimationStart(string name)
        {
            if (name == GetAnimName("run") || name == GetAnimName("attackRun"))
            {
                if (!String.IsNullOrEmpty(m_cfgHorse.moveAct))
                {
                    PlayAct(m_cfgHorse.moveAct);
                }
            }
        }

        /// <summary>
        /// GetHorseModelSn ignores its argument, so both branches request activeModelSn.
        /// </summary>
        public void OnShapeshift(bool start)
        {
            if (start)
            {
                ChangeModel(GetHorseModelSn(true));
            }
            else
            {
                ChangeModel(GetHorseModelSn(false));
            }
        }

        /// <summary>
        /// An unknown serial leaves the model unchanged; the serial is set before the asset load.
        /// </summary>
        protected void ChangeModel(int modelSn)
        {
            var cfgModel = ConfModel.Get(modelSn);
            if (cfgModel == null)
            {
                return;
            }
            SetModelSn(modelSn);
            this.LoadAsset(cfgModel.assetName, BundleType.Character, GameObjectLoader.ObjectCategory.Horse);
        }

        public int GetHorseModelSn(bool isShapeshift)
        {
            return m_cfgHorse.activeModelSn;
        }

        public void SetMoveSpeed(float moveSpeed)
        {
            m_moveSpeed = moveSpeed;
        }

        /// <summary>
        /// The agent is enabled before the path is computed and disabled again on failure, putting
        /// the obstacle back; the path and stopping distance are applied only on success.
        /// </summary>
        public bool OnStartPathFinding(Vector3 targetPosition, float stopDistance)
        {
            if (m_moveAgent != null)
            {
                EnableMoveAgent = true;
                NavMeshPath path = new NavMeshPath();
                if (m_moveAgent.CalculatePath(targetPosition, path))
                {
                    m_moveAgent.stoppingDistance = stopDistance;
                    m_moveAgent.SetPath(path);
                    return true;
                }
                EnableMoveAgent = false;
            }
            return false;
        }

        /// <summary>
        /// Clears the path but leaves the agent enabled; StopMove is what switches back to the
        /// obstacle.
        /// </summary>
        public void OnStopPathFinding()
        {
            if (m_moveAgent != null)
            {
                m_moveAgent.ResetPath();
            }
        }

        /// <summary>
        /// 加载动画资源并播放
        /// </summary>
        public void LoadAndPlayAnimation(string animName)
        {
            // The previous show clip is destroyed and the animation cleared before loading, so an
            // empty name only clears the current show clip.
            if (m_showAnimClip != null)
            {
                AnimationLoader.Destroy(m_showAnimClip);
                m_animation.Clear();
            }
            if (!String.IsNullOrEmpty(animName))
            {
                // Show clips come from the shared player animation bundle, not the horse's model
                // bundle.
                string assetName = AssetLoaderEx.GetBundleName("playeranimation", BundleType.PlayerAnimation);
                AnimationClip clip = AnimationLoader
                    .LoadAnimation(assetName, animName);
                if (clip != null)
                {
                    m_showAnimClip = clip;
                    m_animation.UpdateCommonClips(new AnimationClip[]{ clip });
                    m_animation.PlayAnimation(clip, 1.0f, true, true, 0.1f);
                }
            }
        }

        public override void PlayAct(string name, bool isBlendAnim = false, ActMgr.OnGetAct callback = null, float simulationSpeed = 1.0f, HashSet<Type> ignoreFilter = null)
        {
            // For a player host other than the local battle ID, camera events are stripped so the
            // horse of another player does not move the camera.
            if (m_hostEntity != null && m_hostEntity is PlayerEntity && m_hostEntity.ID != PlayerModel.Instance.BattleID)
            {
                if (ignoreFilter == null)
                {
                    ignoreFilter = new HashSet<Type>();
                }
                // These types are added to the caller's set, not a copy, so a set passed in gains
                // them.
                ignoreFilter.Add(typeof(CameraParamEvent));
                ignoreFilter.Add(typeof(CameraTargetEvent));
            }

            base.PlayAct(name, isBlendAnim, callback, simulationSpeed, ignoreFilter);
        }

        public ConfHorse CfgHorse
        {
            get { return m_cfgHorse; }
        }
        #endregion
    }
}
