/*
 * Serves as the base for anything placed on the battle stage, holding an id, a transform, a
 * collision shape and a logic clock. EnterStage and LeaveStage register and unregister the object
 * with StageObject and broadcast the change through Messenger, with virtual hooks for subclasses.
 * The collision shape either comes from a ConfModel row via SetModelSn or is filled in by
 * subclasses. UpdateBound turns position and radius into a horizontal bounding box, which GetBound
 * returns.
 */
using System;

namespace SoltaDor
{
    public class WorldObject
    {
        protected long m_id;
        protected MnTransform m_transform; //坐标位置

        protected ConfModel m_cfgModel;       //model表的配置,专门用于战斗相关的逻辑
        protected MnDouble m_radius;       //碰撞半径
        protected MnDouble m_height;      //模型高度
        protected MnVector3 m_size;        //碰撞长宽高
                                         
        protected MnVector3 m_minCorner;   //AABB包围盒最小角点
        protected MnVector3 m_maxCorner;   //AABB包围盒最大角点
        protected long m_curTime;          //当前逻辑播放时间
        protected bool m_inWorld;          //是否在地图上
        
        protected BattleObjectType m_type; //objectType
        protected int m_teamBundleId;
        protected ModelCollisionType m_collisionType;   //碰撞类型
        protected bool m_ignoreCollision = false;    //是否忽略碰撞
        protected bool m_isStatic = false;          //是否静态对象

        public WorldObject()
        {
            // The transform is created here with a reference back to this object, so every object
            // has one before any other setup.
            m_transform = new MnTransform(this);
        }

        /// <summary>
        /// 申请objectId
        /// </summary>
        protected void ApplyObjectId()
        {
            // Without a stage instance, the id keeps its current value; the log line is written
            // either way.
            if (StageObject.Instance != null)
            {
                m_id = StageObject.Instance.ApplyObjectId();
            }
            GameLog.Fight.Info("WorldObject ID:{0} obj:{1}", m_id, this);
        }

        public long ID
        {
            get { return this.m_id; }
            set { this.m_id = value; }
        }

        public BattleObjectType ObjectType
        {
            get { return m_type; }
        }

        public long CurTime
        {
            get { return this.m_curTime; }
        }

        /// <summary>
        /// 进入场景
        /// </summary>
        public void EnterStage()
        {
            // Registration and m_inWorld are set before the broadcast and OnEnterStage, so
            // listeners and subclasses see the object already on stage.
            StageObject.Instance.AddWorldObject(this);
            m_inWorld = true;
            Messenger<BattleObjectType, long, WorldObject>.Broadcast(1102, m_type, this.ID, this);
            OnEnterStage();
        }

        /// <summary>
        /// 离开场景
        /// </summary>
        public void LeaveStage()
        {
            // Runs in the reverse order of EnterStage: listeners and OnLeaveStage run while the
            // object is still registered and InWorld is still true.
            Messenger<long>.Broadcast(1103, ID);
            OnLeaveStage();
            StageObject.Instance.RemoveWorldObject(this);
            m_inWorld = false;
        }

        public virtual void Update(int deltaTime)
        {
            // Accumulates logic time, so overrides must call base to keep CurTime advancing.
            this.m_curTime += deltaTime;
        }

        public MnTransform transform
        {
            get
            {
                return this.m_transform;
            }
        }

        protected virtual void OnEnterStage()
        {
        }

        protected virtual void OnLeaveStage()
        {
        }

        /// <summary>
        /// 设置modelId
        /// </summary>
        /// <param name="sn"></param>
        protected void SetModelSn(int sn)
        {
            m_cfgModel = ConfModel.Get(sn);
            if (m_cfgModel != null)
            {
                // The collision type is set even when the parameter count check below fails. In
                // that case radius, height and size keep their previous values.
                m_collisionType = (ModelCollisionType)m_cfgModel.collisionType;
                switch (m_collisionType)
                {
                    case ModelCollisionType.Cube:
                        if (m_cfgModel.collisionParam.Length >= 3)
                        {
                            int width = m_cfgModel.collisionParam[0];
                            int height = m_cfgModel.collisionParam[1];
                            int length = m_cfgModel.collisionParam[2];
                            m_size = new MnVector3(width, height, length);
                            // Cube params are width, height and length, and the radius is half the
                            // diagonal of the footprint. For example, 100, 50, 100 gives about
                            // 70.7.
                            m_radius = (MnDouble)Math.Sqrt(width * width * 0.25 + length * length * 0.25);
                            m_height = height;
                        }
                        else
                        {
                            GameLog.Sytabex.Error("Model[{0}]模型碰撞参数数量不正确", sn);
                        }
                        break;
                    case ModelCollisionType.Cylinder:
                        if (m_cfgModel.collisionParam.Length >= 2)
                        {
                            // Cylinder params are radius and height, and the size spans the
                            // diameter on x and z.
                            m_radius = m_cfgModel.collisionParam[0];
                            m_height = m_cfgModel.collisionParam[1];
                            m_size = new MnVector3(m_radius * 2, m_height, m_radius * 2);
                        }
                        else
                        {
                            GameLog.Sytabex.Error("Model[{0}]模型碰撞参数数量不正确", sn);
                        }
                        break;
                    case ModelCollisionType.Sphere:
                        if (m_cfgModel.collisionParam.Length >= 1)
                        {
                            m_radius = m_cfgModel.collisionParam[0];
                            // A sphere has only a radius, so its height and every size axis equal
                            // the diameter.
                            m_height = m_radius * 2;
                            m_size = new MnVector3(m_height, m_height, m_height);
                        }
                        else
                        {
                            GameLog.Sytabex.Error("Model[{0}]模型碰撞参数数量不正确", sn);
                        }
                        break;
                }
            }
        }

        public ModelCollisionType CollisionType
        {
            get { return this.m_collisionType; }
        }

        public MnDouble Radius
        {
            get
            {
                return this.m_radius;
            }
        }

        public MnDouble Height
        {
            get
            {
                return this.m_height;
            }
        }

        public MnVector3 Size
        {
            get
            {
                return this.m_size;
            }
        }

        public int TeamBundleId
        {
            get
            {
                return this.m_teamBundleId;
            }
            set
            {
                this.m_teamBundleId = value;
            }
        }

        public bool IgnoreCollision
        {
            get
            {
                return this.m_ignoreCollision;
            }
            set
            {
                this.m_ignoreCollision = value;
            }
        }

        public bool IsStatic
        {
            get { return this.m_isStatic; }
            set { this.m_isStatic = value; }
        }

        public void Transfer(MnVector3 pos)
        {
            transform.Position = pos;
            // Moves the object directly and broadcasts the new position; the bounding box is not
            // refreshed here.
            Messenger<long, MnVector3>.Broadcast(1150, ID, pos);
        }

        public int Mass
        {
            get
            {
                // Falls back to 100 both when there is no model config and when the configured
                // mass is 0.
                int mass = (m_cfgModel == null) ? 100 : m_cfgModel.mass;
                return mass != 0 ? mass : 100;
            }
        }

        public bool InWorld
        {
            get { return this.m_inWorld; }
        }

        public void UpdateBound()
        {
            // Only the x and z of the corners are written, as position minus and plus radius; y is
            // left as it is. Call this after moving so GetBound is current. For example, position
            // x 500 with radius 50 gives x from 450 to 550.
            var pos = m_transform.Position;
            m_minCorner.x = pos.x - m_radius;
            m_minCorner.z = pos.z - m_radius;
            m_maxCorner.x = pos.x + m_radius;
            m_maxCorner.z = pos.z + m_radius;
        }

        public void GetBound(out MnVector3 minBound, out MnVector3 maxBound)
        {
            // Returns the corners from the last UpdateBound call.
            minBound = m_minCorner;
            maxBound = m_maxCorner;
        }
    }
}
