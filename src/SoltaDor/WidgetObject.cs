/*
 * Wraps a scene widget as a static world object. Its collision shape comes from the widget's Unity
 * collider, and its open, locked and visible states drive IgnoreCollision. Init must run first: it
 * assigns an id, stores the widget and reads the collider, and for barriers it restores the
 * original state. Lock and open changes are broadcast through Messenger so other code can react to
 * them.
 */
using System;

namespace SoltaDor
{
    public class WidgetObject : WorldObject
    {
        BaseWidget m_widget;
        bool isLock;
        bool isOpen;

        public WidgetObject()
        {
            m_type = BattleObjectType.Widget;
            IsStatic = true;
        }
        
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="widget"></param>
        public void Init(BaseWidget widget)
        {
            // m_widget must be set before InitCollision, which reads its collider.
            ApplyObjectId();
            m_widget = widget;
            InitCollision();

            if (widget is BarrierWidget)
            {
                var barrier = widget as BarrierWidget;
                // After ResetToOrigin, the barrier's own isOpen is copied, and an open barrier
                // ignores collision.
                barrier.ResetToOrigin();
                IsOpen = barrier.isOpen;
                IgnoreCollision = IsOpen;
            }
        }

        /// <summary>
        /// 显示隐藏
        /// </summary>
        /// <param name="visible"></param>
        public void Show(bool visible)
        {
            m_widget.Show(visible);
            // Hidden widgets ignore collision and shown ones collide again, whatever their open
            // state.
            IgnoreCollision = !visible;
        }

        public void SetLock(bool isLock)
        {
            IsLock = isLock;
            if (isLock)
            {
                // Locking also closes the widget. The lock broadcast is sent even when the lock
                // state did not change.
                SetOpen(false, true);
            }
            Messenger<long, bool>.Broadcast(1155, ID, isLock);
        }

        /// <summary>
        /// 设置开关
        /// </summary>
        /// <param name="isOpen"></param>
        /// <param name="isInteractive">是否交互开门</param>
        public void SetOpen(bool isOpen, bool isInteractive = true)
        {
            // When the state does not change, nothing is broadcast, so repeat calls are silent.
            if (IsOpen == isOpen)
            {
                return;
            }
            IsOpen = isOpen;
            IgnoreCollision = isOpen;
            Messenger<long, bool, bool>.Broadcast(1156, ID, isOpen, isInteractive);
        }

        public bool IsLock
        {
            get { return this.isLock; }
            set { this.isLock = value; }
        }

        public bool IsOpen
        {
            get { return this.isOpen; }
            set { this.isOpen = value; }
        }

        public BaseWidget Widget
        {
            get { return this.m_widget; }
        }

        public MnDouble InteractiveDist
        {
            get
            {
                // Scaled by 100 into logic units, like the collider sizes in InitCollision.
                return m_widget.interactiveDist * 100;
            }
        }

        /// <summary>
        /// 初始化碰撞
        /// </summary>
        private void InitCollision()
        {
            // Without a collider, the shape keeps the WorldObject defaults.
            UnityEngine.Collider collider = m_widget.GetComponent<UnityEngine.Collider>();
            if (collider == null)
            {
                return;
            }

            if (collider is UnityEngine.CapsuleCollider)
            {
                m_collisionType = ModelCollisionType.Cylinder;
                var capCol = collider as UnityEngine.CapsuleCollider;
                // Unity sizes are scaled by 100. For example, a radius of 0.5 and a height of 2
                // give radius 50, height 200 and size (100, 200, 100).
                m_radius = capCol.radius * 100;
                m_height = capCol.height * 100;
                m_size = new MnVector3(m_radius * 2, m_height, m_radius * 2);
            }
            else if (collider is UnityEngine.BoxCollider)
            {
                m_collisionType = ModelCollisionType.Cube;
                var boxCol = collider as UnityEngine.BoxCollider;
                m_size = boxCol.size * 100;
                // The radius is half the diagonal of the footprint. For example, a box of size (2,
                // 1, 4) becomes (200, 100, 400), and its radius is sqrt(100*100 + 200*200), about
                // 223.6.
                m_radius = (MnDouble)(Math.Sqrt((double)(m_size.x * m_size.x * 0.25f + m_size.z * m_size.z * 0.25f)));
                m_height = m_size.y;
            }
        }
    }
}
