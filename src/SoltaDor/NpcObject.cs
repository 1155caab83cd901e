/*
 * Represents an NPC as a static world object; call Init after construction to assign its id, store
 * its ConfNpc config and set its model from that config.
 */
using UnityEngine;

namespace SoltaDor
{
    public class NpcObject : WorldObject
    {
        protected ConfNpc m_cfgNpc;

        public NpcObject()
        {
            m_type = BattleObjectType.Npc;
            IsStatic = true;
        }

        public void Init(ConfNpc cfgNpc)
        {
            ApplyObjectId();

            m_cfgNpc = cfgNpc;
            SetModelSn(m_cfgNpc.modelSn);
        }

        public ConfNpc CfgNpc
        {
            get { return m_cfgNpc; }
        }
    }
}
