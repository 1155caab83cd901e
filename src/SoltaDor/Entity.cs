namespace SoltaDor
{
    /// <summary>
    /// Battle presentation of one world object: BattlePresentModule creates it on CREATE_OBJECT,
    /// sets ID, calls Init with the logic object, and removes it through OnDeleteObject.
    /// </summary>
    public class Entity : BaseEntity
    {
        public WorldObject m_worldObj;

        public Entity()
        {
        }

        public virtual void Init(WorldObject worldObj)
        {
            base.Init();
            m_worldObj = worldObj;
        }

        public override void DeInit()
        {
            base.DeInit();
            m_worldObj = null;
        }

        /// <summary>
        /// The logic object was deleted; the entity is queued for removal at the end of the
        /// module's next Update.
        /// </summary>
        public virtual void OnDeleteObject()
        {
            BattlePresentModule.Instance.RemoveEntity(this);
        }
    }
}
