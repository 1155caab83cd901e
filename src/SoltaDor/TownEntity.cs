/*
 * Moves a town character either by direction each frame or along a NavMesh path. When its asset
 * loads it gets a collider and a NavMeshAgent, and the agent stays disabled until StartMove turns
 * it on. Update then either checks path arrival, ending the move and running the stored callback,
 * or pushes the agent by m_moveDir times m_moveSpeed. StopMove and DeInit both end any path
 * finding and drop its callback without calling it.
 */
using System;
using UnityEngine;
using UnityEngine.AI;

namespace SoltaDor
{
    /// <summary>
    /// A character in the main town or a public scene: walks by joystick direction or along a
    /// NavMesh path to a point or an NPC, with a collider built from its model config.
    /// </summary>
    public class TownEntity : BaseEntity
    {
        /// <summary>
        /// Null until the asset has loaded, so move calls before then change no position and path
        /// finding fails.
        /// </summary>
        protected NavMeshAgent m_moveAgent = null;
        // Stays null, as on the town horse: the agent alone keeps characters apart.
        protected NavMeshObstacle m_obstacle = null;
        protected float m_moveSpeed;
        /// <summary>
        /// Scales only the run animation's speed in StartMove; movement distance does not use it.
        /// </summary>
        protected float m_moveSpeedMultiple = 1f;
        protected Vector3 m_moveDir;
        protected bool m_isMoving = false;

        private Collider m_entityCollider;
        private bool m_isPathFinding = false;
        private Action m_pathFindingCallback;

        public float Height { get; protected set; }

        public Collider EntityCollider
        {
            get { return m_entityCollider; }
        }

        public override void DeInit()
        {
            // A pending path callback is dropped here without being run.
            StopPathFinding();
            m_isMoving = false;
            m_moveAgent = null;
            m_entityCollider = null;
            base.DeInit();
        }

        public override void Update(float deltaTime)
        {
            base.Update(deltaTime);

            if (!m_isMoving)
            {
                return;
            }
            if (m_isPathFinding)
            {
                // Arrival ends the move first, then runs the caller's callback.
                if (IsPathFindingComplete())
                {
                    // Copied first because StopMove clears m_pathFindingCallback through
                    // StopPathFinding; the state is already reset when the callback runs, so it
                    // can start a new path or move.
                    Action callback = m_pathFindingCallback;
                    StopMove();
                    if (callback != null)
                    {
                        callback();
                    }
                }
            }
            else
            {
                OnMoveManually(deltaTime);
            }
        }

        protected override void OnLoadedAsset()
        {
            base.OnLoadedAsset();

            CreateCollider();
            // The agent takes m_moveSpeed as its path speed here, once; direction moves read
            // m_moveSpeed every frame instead.
            CreateMoveAgent();
            // The agent is on only while moving.
            EnableMoveAgent = false;
        }

        #region Move
        public virtual void StartMove()
        {
            m_isMoving = true;
            EnableMoveAgent = true;
            PlayAnimation(GetAnimName("run"), m_moveSpeedMultiple, !EnableUpBodyAnimationSeparation, true);
        }

        public virtual void StopMove()
        {
            // Calling StopMove during path finding cancels it, and its callback never runs.
            StopPathFinding();
            m_isMoving = false;
            EnableMoveAgent = false;
            PlayAnimation(GetAnimName("stand"), 1f, !EnableUpBodyAnimationSeparation, true);
        }

        /// <summary>
        /// Walks to the NPC with config sn npcSn in the current town or public scene; callback
        /// runs on arrival within stopDistance.
        /// </summary>
        public void StartPathFinding(int npcSn, Action callback, float stopDistance)
        {
            SceneBaseModule module = null;
            if (SceneModule.Instance.IsInMainTownMap)
            {
                module = MainTownModule.Instance;
            }
            else if (SceneModule.Instance.IsInPublicScene)
            {
                module = PublicSceneModule.Instance;
            }
            NPCTownEntity npc = module != null ? module.GetNpc(npcSn) : null;
            // Outside the main town and public scenes, or with no NPC of that sn, nothing happens
            // and any path already running goes on.
            if (npc == null)
            {
                return;
            }
            StartPathFinding(npc.NpcPosition, callback, stopDistance);
        }

        public void StartPathFinding(Vector3 targetPosition, Action callback, float stopDistance)
        {
            if (transform == null)
            {
                return;
            }
            // An earlier path is cancelled first, and its callback is dropped.
            StopPathFinding();
            if (!OnStartPathFinding(targetPosition, stopDistance))
            {
                return;
            }
            m_isPathFinding = true;
            m_pathFindingCallback = callback;

            // The height difference is dropped so the entity turns only around the vertical: from
            // (0,0,0) to (3,5,4) dir is (3,0,4), normalized (0.6,0,0.8).
            Vector3 dir = targetPosition - Position;
            dir.y = 0f;
            // When the target is directly above or below, or at the same spot, the facing is left
            // unchanged.
            if (dir != Vector3.zero)
            {
                m_moveDir = dir.normalized;
                SetForward(m_moveDir, true);
            }
            StartMove();
        }

        public void StopPathFinding()
        {
            if (!m_isPathFinding)
            {
                return;
            }
            m_isPathFinding = false;
            m_pathFindingCallback = null;
            OnStopPathFinding();
        }

        protected virtual bool IsPathFindingComplete()
        {
            // With stopDistance 1.5, arrival is once the agent has 1.5 units or less of path left;
            // without an agent this is never true.
            return (m_moveAgent != null && m_moveAgent.remainingDistance <= m_moveAgent.stoppingDistance);
        }

        protected virtual void OnMoveManually(float deltaTime)
        {
            if (m_moveAgent != null && gameObject != null && gameObject.activeSelf)
            {
                // A move of direction times speed times frame time: speed 4 at 0.02 seconds moves
                // 0.08 units, with the agent keeping the entity on the NavMesh.
                m_moveAgent.Move(m_moveDir * m_moveSpeed * deltaTime);
            }
        }

        /// <summary>
        /// False when there is no agent (model not loaded) or no path to the target.
        /// </summary>
        protected virtual bool OnStartPathFinding(Vector3 targetPosition, float stopDistance)
        {
            if (m_moveAgent != null)
            {
                // The agent has to be enabled before CalculatePath can run; it is switched off
                // again when no path is found.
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

        protected virtual void OnStopPathFinding()
        {
            if (m_moveAgent != null)
            {
                m_moveAgent.ResetPath();
            }
        }

        /// <summary>
        /// The agent and the obstacle are never on together.
        /// </summary>
        protected virtual bool EnableMoveAgent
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
        #endregion

        public virtual string GetAnimName(string name)
        {
            return name;
        }

        private void CreateMoveAgent()
        {
            // An agent already on the object is reused instead of adding a second one.
            m_moveAgent = gameObject.GetComponent<NavMeshAgent>();
            if (m_moveAgent == null)
            {
                m_moveAgent = gameObject.AddComponent<NavMeshAgent>();
            }
            m_moveAgent.speed = m_moveSpeed;
            // 720 degrees a second turns half a circle in 0.25 seconds; acceleration is in units
            // per second squared.
            m_moveAgent.angularSpeed = 720f;
            m_moveAgent.acceleration = 50f;
        }

        /// <summary>
        /// A collider already on the model is kept; otherwise one is built from the model config
        /// (params in hundredths of a unit), standing on the pivot. Height is the collider's.
        /// </summary>
        private void CreateCollider()
        {
            m_entityCollider = gameObject.GetComponent<Collider>();
            // Without an existing collider or a model config no collider is made, and Height keeps
            // its earlier value.
            if (m_entityCollider == null && m_cfgModel != null)
            {
                if (m_cfgModel.collisionType == (int)EMoveCollisionType.Capsule && m_cfgModel.collisionParam.Length >= 2)
                {
                    var capsuleCollider = gameObject.AddComponent<CapsuleCollider>();
                    // Params 50 and 180 give radius 0.5 and height 1.8, centred at y 0.9 so the
                    // bottom sits on the pivot.
                    capsuleCollider.radius = m_cfgModel.collisionParam[0] / 100f;
                    capsuleCollider.height = m_cfgModel.collisionParam[1] / 100f;
                    capsuleCollider.center = new Vector3(0f, capsuleCollider.height / 2f, 0f);
                    m_entityCollider = capsuleCollider;
                }
                else if (m_cfgModel.collisionType == (int)EMoveCollisionType.Cube && m_cfgModel.collisionParam.Length >= 3)
                {
                    var boxCollider = gameObject.AddComponent<BoxCollider>();
                    // Params 100, 200, 100 give a 1 by 2 by 1 box centred at y 1.
                    boxCollider.size = new Vector3(
                        m_cfgModel.collisionParam[0], m_cfgModel.collisionParam[1], m_cfgModel.collisionParam[2]) / 100f;
                    boxCollider.center = new Vector3(0f, boxCollider.size.y / 2f, 0f);
                    m_entityCollider = boxCollider;
                }
            }
            if (m_entityCollider != null)
            {
                // bounds is the world-space box, so Height includes the object's scale.
                Height = m_entityCollider.bounds.size.y;
            }
        }
    }
}
