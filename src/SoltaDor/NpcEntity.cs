/*
 * Gives an NPC world object its visual form by loading its model from the NPC config. Once the
 * model has loaded, it adds a name label on the stage canvas when the config allows it. DeInit
 * removes that label before running the base teardown.
 */
using UnityEngine;

namespace SoltaDor
{
    public class NpcEntity : Entity
    {
        private ConfNpc m_cfgNpc;
        private NPCInfo m_npcInfo;

        public NpcEntity()
        {
        }

        public override void Init(WorldObject worldObj)
        {
            base.Init(worldObj);
            m_cfgNpc = (m_worldObj as NpcObject).CfgNpc;
            m_name = m_cfgNpc.name;
            SetModelSn(m_cfgNpc.modelSn);
            if (m_cfgModel != null)
            {
                LoadAsset(m_cfgModel.assetName, BundleType.Character, GameObjectLoader.ObjectCategory.Npc);
            }
        }

        public override void DeInit()
        {
            if (m_npcInfo != null)
            {
                CanvasStageHelper.Instance.DestroyNPCInfo(m_npcInfo);
            }
            base.DeInit();
        }

        protected override void OnLoadedAsset()
        {
            base.OnLoadedAsset();
            if (m_cfgNpc.showName)
            {
                // The label is attached to the head transform and keyed by entity ID. It is kept
                // so DeInit can destroy it, and stays null when showName is off.
                m_npcInfo = CanvasStageHelper.Instance.AddNPCInfo(m_cfgNpc, HeadTrans, ID);
            }
        }

        public ConfNpc CfgNpc
        {
            get
            {
                return m_cfgNpc;
            }
        }
    }
}
