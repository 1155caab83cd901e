/*
 * Builds and tears down the world-space widgets drawn over units on one shared canvas. Init
 * creates the canvas once, and every Add method instantiates a prefab through Create and parents
 * it under that canvas. Each Add method then calls the widget's own Init with the transform it
 * should track. Hp bars and NPC plates are also recorded, so story bubbles can later find the unit
 * or NPC a story line belongs to. The Destroy methods drop those records and destroy the widget's
 * GameObject. ClearAll empties both records and destroys the canvas with everything under it.
 */
using System.Collections.Generic;
using UnityEngine;
using UniCore;

namespace SoltaDor
{
    /// <summary>
    /// The stage's world UI (hp bars, hurt numbers, name plates, story bubbles) on the
    /// "CanvasStage" canvas, which lives through scene loads until ClearAll.
    /// </summary>
    public class CanvasStageHelper : Singleton<CanvasStageHelper>
    {
        /// <summary>
        /// Null until Init succeeds and again after ClearAll. While it is null, Add passes a null
        /// parent, so widgets are created at the scene root and are not removed by ClearAll.
        /// </summary>
        private Transform m_canvas = null;

        /// <summary>
        /// Name plates of the NPCs shown, for story bubbles that a NPC says.</summary>
        private List<NPCInfo> m_npcInfos = new List<NPCInfo>();

        /// <summary>
        /// Units with a hp bar, for story bubbles that a monster says.</summary>
        private Dictionary<UnitHpBar, UnitEntity> m_hpBarUnits = new Dictionary<UnitHpBar, UnitEntity>();

        public void Init()
        {
            // Makes Init idempotent. If the prefab failed to load, m_canvas stays null and the
            // next Init tries again.
            if (m_canvas != null)
            {
                return;
            }
            GameObject go = Create(AssetConst.BundleCanvasStage, AssetConst.CanvasStage, null);
            if (go != null)
            {
                // The canvas survives scene changes, so ClearAll is the only place here that
                // removes it.
                Object.DontDestroyOnLoad(go);
                m_canvas = go.transform;
            }
        }

        public void ClearAll()
        {
            // The records are emptied before the canvas goes, so bubble lookups never walk widgets
            // destroyed along with it.
            m_npcInfos.Clear();
            m_hpBarUnits.Clear();
            if (m_canvas != null)
            {
                Object.Destroy(m_canvas.gameObject);
                m_canvas = null;
            }
        }

        public UnitHpBar AddUnitHpBar(UnitEntity unit)
        {
            // Stays null for anything that is not a monster, so players and other units get the hp
            // bar asset named for a null size.
            string size = null;
            MonsterObject monster = unit.m_worldObj as MonsterObject;
            if (monster != null)
            {
                size = monster.CfgMonster.hpbarSize;
            }
            UnitHpBar hpBar = Add<UnitHpBar>(AssetConst.BundleUnitHpBar, AssetConst.GetUnitHpBarName(size));
            if (hpBar != null)
            {
                // The indexer is used, so registering the same bar twice overwrites the entry
                // instead of throwing.
                m_hpBarUnits[hpBar] = unit;
                hpBar.Init(unit.m_worldObj, unit.HeadTrans);
            }
            return hpBar;
        }

        public void DestroyHpBar(UnitHpBar hpBar)
        {
            // hpBar must be non-null, because Dictionary.Remove rejects a null key. An unknown bar
            // is simply not found.
            m_hpBarUnits.Remove(hpBar);
            Remove(hpBar);
        }

        public HurtNumTips AddHurtNumTips(UnitEntity unit, bool isPlayer, bool isCrit)
        {
            HurtNumTips tips = Add<HurtNumTips>(AssetConst.BundleStageHurtText, AssetConst.HurtNumTips);
            if (tips != null)
            {
                tips.Init(unit.HeadTrans);
            }
            return tips;
        }

        public void DestroyHurtNumTips(HurtNumTips tips)
        {
            Remove(tips);
        }

        public StagePlayerInfo AddPlayerInfo(PlayerEntity player)
        {
            return AddPlayerInfo(player.HeadTrans);
        }

        public StagePlayerInfo AddPlayerInfo(PlayerTownEntity player)
        {
            return AddPlayerInfo(player.HeadTrans);
        }

        /// <summary>
        /// Shared by stage and town players, which differ only in where their head transform comes
        /// from.
        /// </summary>
        private StagePlayerInfo AddPlayerInfo(Transform headTrans)
        {
            StagePlayerInfo info = Add<StagePlayerInfo>(AssetConst.BundleMainTown, AssetConst.StagePlayerInfo);
            if (info != null)
            {
                info.Init(headTrans);
            }
            return info;
        }

        public void DestroyPlayerInfo(StagePlayerInfo info)
        {
            Remove(info);
        }

        public NPCInfo AddNPCInfo(ConfNpc cfgNpc, Transform headTrans, long id)
        {
            NPCInfo info = Add<NPCInfo>(AssetConst.BundleMainTown, AssetConst.NPCInfo);
            if (info != null)
            {
                info.Init(cfgNpc, headTrans, id);
                m_npcInfos.Add(info);
            }
            return info;
        }

        public void DestroyNPCInfo(NPCInfo info)
        {
            // List.Remove drops the first matching entry and does nothing if the plate was never
            // recorded.
            m_npcInfos.Remove(info);
            Remove(info);
        }

        /// <summary>
        /// A bubble over the monster whose sn is the story's showValue; false when none is shown.</summary>
        public bool AddStoryBubble(ConfStory conf)
        {
            // The first hp-bar unit whose monster sn matches wins. Dictionary order is not
            // defined, so with two monsters of the same sn either one may get the bubble.
            foreach (KeyValuePair<UnitHpBar, UnitEntity> pair in m_hpBarUnits)
            {
                MonsterObject monster = pair.Value.m_worldObj as MonsterObject;
                if (monster != null && monster.CfgMonster.sn == conf.showValue)
                {
                    return AddBubble(conf, pair.Value.HeadTrans);
                }
            }
            return false;
        }

        /// <summary>
        /// A bubble over the NPC whose sn is the story's showValue; false when none is shown.</summary>
        public bool AddNPCStoryBubble(ConfStory conf)
        {
            foreach (NPCInfo info in m_npcInfos)
            {
                // Plates without an NPC config are skipped.
                if (info.CfgNpc != null && info.CfgNpc.sn == conf.showValue)
                {
                    return AddBubble(conf, info.FollowTrans);
                }
            }
            return false;
        }

        private bool AddBubble(ConfStory conf, Transform followTrans)
        {
            StoryBubble bubble = Add<StoryBubble>(AssetConst.BundleStory, AssetConst.StoryBubble);
            if (bubble == null)
            {
                return false;
            }
            // The bubble is placed once at the target's current position and is not re-parented,
            // so it does not follow later movement. With no target it stays where the prefab puts
            // it.
            if (followTrans != null)
            {
                bubble.transform.position = followTrans.position;
            }
            bubble.Init(conf, true);
            return true;
        }

        private T Add<T>(string bundleName, string assetName) where T : Component
        {
            GameObject go = Create(bundleName, assetName, m_canvas);
            // Null either when the prefab is missing or when the instance lacks a T component;
            // every caller checks for null.
            return go != null ? go.GetComponent<T>() : null;
        }

        private GameObject Create(string bundleName, string assetName, Transform parent)
        {
            Object prefab = AssetLoader.LoadAsset(bundleName, assetName);
            if (prefab == null)
            {
                // A missing prefab is logged and reported as null rather than thrown.
                GameLog.Sytabex.Error("CanvasStageHelper - not find perfab {0}", assetName);
                return null;
            }
            GameObject go = Object.Instantiate(prefab) as GameObject;
            if (parent != null)
            {
                // worldPositionStays false keeps the prefab's local position and scale relative to
                // the canvas instead of preserving its world pose.
                go.transform.SetParent(parent, false);
            }
            return go;
        }

        private void Remove(Component comp)
        {
            // A null widget is ignored. Otherwise the widget's whole GameObject is destroyed, not
            // just the component.
            if (comp != null)
            {
                Object.Destroy(comp.gameObject);
            }
        }
    }
}
