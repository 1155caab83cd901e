/*
 * Spawns a fight's configured NPCs and respawning pickup items, and runs the pickups on each
 * Update. InitNpcs places and turns each NPC once. InitSceneItems parses item config strings,
 * spawns each item and records it as a SceneItemInfo in m_sceneItems. Update forwards to
 * UpdateSceneItems, which lets a nearby living player pick an item up and recreates an item once
 * its timer has run out. Init, DeInit and StartFight are empty virtual hooks for subclasses to
 * fill.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SoltaDor
{
    public class BaseRepLogic
    {
        /// <summary>
        /// Per-spawn-point record: where and what to spawn, how long the respawn takes, the
        /// countdown left, and the live item object, which is replaced when it respawns.
        /// </summary>
        public class SceneItemInfo
        {
            public int itemSn;
            public MnVector3 position;
            public MnDouble timePeriod;
            public MnDouble leftTime;
            public ItemObject itemObj;
        }

        /// <summary>
        /// Holds one entry per valid config string passed to InitSceneItems; UpdateSceneItems
        /// visits these entries in order.
        /// </summary>
        protected List<SceneItemInfo> m_sceneItems = new List<SceneItemInfo>();

        public virtual void Init(int fightSn)
        {
        }

        public virtual void DeInit()
        {
        }

        /// <summary>
        /// Subclasses that override this must call the base method, or scene items stop being
        /// picked up and respawned.
        /// </summary>
        public virtual void Update(int deltaTime)
        {
            UpdateSceneItems(deltaTime);
        }

        public virtual void StartFight()
        {
        }

        protected void InitNpcs(int[] npcs)
        {
            // Entries whose ConfNpc lookup fails are skipped silently, so one bad id does not stop
            // the others.
            if(npcs.Length == 0)
            {
                return;
            }
            foreach(var npcId in npcs)
            {
                ConfNpc cfgNpc = ConfNpc.Get(npcId);
                if(cfgNpc == null)
                {
                    continue;
                }
                NpcObject npcObj = new NpcObject();
                npcObj.Init(cfgNpc);
                if (cfgNpc.position.Length > 0)
                {
                    // Only the first position entry is used; its ';'-separated parts are turned
                    // into a vector with its height fixed to the ground.
                    string[] position = cfgNpc.position[0].Split(';');
                    MnVector3 pos = StageHelper.CorrectPositionHeight(position);
                    npcObj.transform.Position = pos;
                }
                if (cfgNpc.rotation.Length > 0)
                {
                    // 配置表读取到的rotation是以度为单位的顺时针方向的角度，需转化为逆时针方向的弧度
                    MnDouble angle = (MnDouble)((360 - Convert.ToInt32(cfgNpc.rotation[0])) * 0.017453292f);
                    // Worked example: a rotation of 90 gives (360 - 90) * π/180 ≈ 4.712 rad, and
                    // this angle turns the +Z forward vector.
                    npcObj.transform.SetForward(MathHelper.RotateDir(new MnVector3(0, 0, 1), angle), false);
                }
                npcObj.EnterStage();
            }
        }

        protected void InitSceneItems(string[] sceneItems)
        {
            if(sceneItems.Length == 0)
            {
                return;
            }
            foreach(var item in sceneItems)
            {
                // 1;100;-100;5，代表在(100，-100)处每隔5秒刷一个物品1，
                string[] info = item.Split(';');
                // Strings with fewer than four ';' parts are skipped; a non-numeric part makes
                // Convert.ToInt32 throw.
                if(info.Length < 4)
                {
                    continue;
                }
                int sn = Convert.ToInt32(info[0]);
                // For "1;100;-100;5" this gives item sn 1 at (100, 0, -100) and a period of 5000;
                // Y starts at 0 and is then fixed to the ground height.
                MnVector3 pos = new MnVector3(Convert.ToInt32(info[1]), 0, Convert.ToInt32(info[2]));
                pos = StageHelper.CorrectPositionHeight(pos);
                // The seconds in the config are multiplied by 1000, the same units in which
                // deltaTime is subtracted in UpdateSceneItems.
                int period = Convert.ToInt32(info[3]) * 1000;
                ItemObject itemObj = new ItemObject();
                itemObj.Init(sn);
                itemObj.transform.Position = pos;
                itemObj.EnterStage();
                var itemInfo = new SceneItemInfo()
                {
                    itemSn = sn,
                    position = pos,
                    timePeriod = period,
                    leftTime = period,
                    itemObj = itemObj,
                };
                m_sceneItems.Add(itemInfo);
            }
        }

        protected void UpdateSceneItems(int deltaTime)
        {
            if(m_sceneItems.Count == 0)
            {
                return;
            }
            foreach(var itemInfo in m_sceneItems)
            {
                // The countdown runs on every tick, even while the item is still in the world; a
                // pickup resets it to the full period.
                itemInfo.leftTime -= deltaTime;
                var itemObj = itemInfo.itemObj;
                if (itemObj != null && itemObj.InWorld)
                {
                    // 检测是否有人捡到
                    List<PlayerObject> playerObjectList = StageObject.Instance.PlayerObjectList;
                    foreach (var playerObj in playerObjectList)
                    {
                        if (playerObj.IsDead)
                        {
                            continue;
                        }
                        var diff = itemObj.transform.Position - playerObj.transform.Position;
                        // 40000 is 200 squared, so a player picks the item up when its centre is
                        // within 200 units; only the first such living player in the list gets it.
                        if(diff.sqrMagnitude <= 40000)
                        {
                            itemObj.PickUp(playerObj);
                            itemInfo.leftTime = itemInfo.timePeriod;
                            break;
                        }
                    }    
                }
                else
                {
                    // Once the item is gone, it respawns only after leftTime reaches zero, e.g. a
                    // 5000 period with deltaTime 100 takes 50 ticks after the pickup.
                    if (itemInfo.leftTime <= 0)
                    {
                        // 刷新
                        if (itemObj == null || !itemObj.InWorld)
                        {
                            itemObj = new ItemObject();
                            itemObj.Init(itemInfo.itemSn);
                            itemObj.transform.Position = itemInfo.position;
                            itemObj.EnterStage();
                            itemInfo.itemObj = itemObj;
                        }
                    }
                }
            }
        }
    }
}
