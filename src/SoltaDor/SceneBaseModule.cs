/*
 * Runs a town scene. Enter opens the main town and chat panels, creates the player and the NPCs
 * listed in the current scene config, and sets Enable. Update then ticks the player and each NPC
 * with Time.deltaTime, and Leave deinitializes them all and clears Enable. m_CurScene must be set
 * before Enter, because player and NPC creation read its mapSn and npc list.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;


/// <summary>
/// SceneBaseModule 场景基础Module
/// </summary>
namespace SoltaDor
{
    public class SceneBaseModule : BaseModule
    {
        /// <summary>
        /// Null before CreatePlayer runs and after Leave.
        /// </summary>
        protected PlayerTownEntity m_Player;

        public PlayerTownEntity Player
        {
            get
            {
                return this.m_Player;
            }
        }

        /// <summary>
        /// NPC entities keyed by their config sn, stored as long. NpcList exposes this same
        /// dictionary, not a copy.
        /// </summary>
        protected Dictionary<long, NPCTownEntity> m_dictNPCTownEntity = new Dictionary<long, NPCTownEntity>();

        public Dictionary<long, NPCTownEntity> NpcList
        {
            get
            {
                return this.m_dictNPCTownEntity;
            }
        }


        // 当前场景数据
        protected ConfPublicScene m_CurScene;

        public ConfPublicScene CurScene
        {
            get
            {
                return this.m_CurScene;
            }
        }

        // 进入场景的时候开始Update
        public virtual void Enter()
        {
            PanelManager.Instance.Open<MainTownPanel>(null);
            PanelManager.Instance.Open<ChatSystemPanel>(null);

            // The player is created before the NPCs, and Enable is set only after both exist.
            CreatePlayer();

            CreateNPC();

            Enable = true;
        }

        // 离开场景的时候销毁
        public virtual void Leave()
        {
            // Calling Leave when the scene was never entered, or calling it twice, does nothing.
            if (!Enable)
            {
                return;
            }

            Enable = false;

            //销毁玩家
            if (m_Player != null)
            {
                m_Player.DeInit();
                m_Player = null;
            }                        

            //销毁所有npc
            foreach (var item in m_dictNPCTownEntity)
	        {
                item.Value.DeInit();
	        }
            m_dictNPCTownEntity.Clear();
        }

        // 创建player
        public virtual void CreatePlayer()
        {
            m_Player = new PlayerTownEntity();
            m_Player.ID = PlayerModel.Instance.humanInfo.id;
            // The spawn point comes from the current scene's map: ConfMap is looked up by
            // m_CurScene.mapSn, and its posID is passed to Init.
            m_Player.Init(PlayerModel.Instance.CfgPlayer, ConfMap.Get(m_CurScene.mapSn).posID);
        }

        // 创建NPC
        public virtual void CreateNPC()
        {
            int[] t_arrNpc = m_CurScene.npc;
            for (int i = 0; i < t_arrNpc.Length; i++)
            {
                CreateNpc(t_arrNpc[i]);
            }
        }

        protected virtual void CreateNpc(int npcSn)
        {
            var t_confNPC = ConfNpc.Get(npcSn);
            // An sn with no config entry is skipped without creating an entity.
            if (t_confNPC == null)
            {
                return;
            }

            var t_NPCTownEntity = new NPCTownEntity() { ID = t_confNPC.sn };
            t_NPCTownEntity.Init(t_confNPC);
            // The entity is initialized before this check. When the same sn appears twice in the
            // scene list, only the first entity is stored, updated and later deinitialized.
            if (!m_dictNPCTownEntity.ContainsKey(t_NPCTownEntity.ID))
            {
                m_dictNPCTownEntity.Add(t_NPCTownEntity.ID, t_NPCTownEntity);
            }
        }

        /// <summary>
        /// 获取城镇中的角色实体
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public NPCTownEntity GetNpc(long id)
        {
            // Returns null when no NPC has this id.
            m_dictNPCTownEntity.TryGetValue(id, out NPCTownEntity npc);
            if (npc != null)
            {
                return npc;
            }
            else
            {
                return null;
            }
        }

        protected virtual void RemoveNpc(int npcSn)
        {
            // The int sn is widened to the long key. The entity is deinitialized before it is
            // removed from the dictionary.
            if (m_dictNPCTownEntity.TryGetValue(npcSn, out var npc))
            {
                npc.DeInit();
                m_dictNPCTownEntity.Remove(npcSn);
            }
        }

        // 构造函数
        public override void Init()
        {          
            base.Init();
        }

        // 析构函数
        public override void DeInit()
        {          
            base.DeInit();
        }

        public override void Reset()
        {
            base.Reset();
        }

        public override void Update()
        {
            base.Update();

            // Each frame the player is ticked before any NPC.
            if (m_Player != null)
            {
                m_Player.Update(Time.deltaTime);
            }
            
            foreach (var item in m_dictNPCTownEntity)
            {
                item.Value.Update(Time.deltaTime);
            }    
        }
    }
}
