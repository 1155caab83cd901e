/*
 * Click handler on an NPC object: Init stores the NPC entity, and a mouse release over its
 * collider makes the local player path-find to that NPC in the main-town map or a public scene.
 */
using UnityEngine;

namespace SoltaDor
{
    // Npc交互类
    public class NpcInteraction : MonoBehaviour
    {
        private NPCTownEntity m_npcEntity;
        private bool canTouch = true;

        // Mono节点初始化
        public void Init(NPCTownEntity entity)
        {
            this.m_npcEntity = entity;
        }

        // 点击npc
        void OnMouseUpAsButton()
        {
            // Clicks landing on UI, or arriving while canTouch is false, are ignored.
            if (UITools.IsPointerOverUIObject())
                return;
            if (!canTouch)
            {
                return;
            }
            GameLog.Caizhuen.Debug("StartPathFinding:{0}", m_npcEntity.Position);
            // The player is taken from the module for the current scene kind; in any other scene
            // nothing happens.
            if (SceneModule.Instance.IsInMainTownMap)
            {
                SoltaDor.PlayerTownEntity player = MainTownModule.Instance.Player;
                if (player !=null)
                    player.StartPathFinding(m_npcEntity.Position,null, 3 );
            }
            else if (SceneModule.Instance.IsInPublicScene)
            {
                SoltaDor.PlayerTownEntity player = PublicSceneModule.Instance.Player;
                if (player != null)
                    player.StartPathFinding(m_npcEntity.Position,null, 3);
            }
            
        }

        private void SetCanTouch()
        {
            canTouch = true;
        }
    }
}
