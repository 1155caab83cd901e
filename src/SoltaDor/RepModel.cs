/*
 * Works out, on the client, how a dungeon run's item drops, coin drops and experience are spread
 * over the enemy monsters of the loaded scene. Init parses global config strings into
 * per-monster-type drop bounds and pick weights, and registers the end and enter message handlers.
 * CreateDropsAndExp first builds one empty slot per enemy monster from the zone config and splits
 * the run's experience. It then turns each item or coin allotment into a queue, which is handed
 * out as a per-slot minimum and then as weighted random extras up to a per-slot maximum. Callers
 * read the results through GetDrops, GetMonsterExp, GetItemNum and the totals.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using msg;

namespace SoltaDor
{
    // 注: 任何模块都应仅充分而必要的暴露API
    //     对其他模块而言黑箱为佳
    public class RepModel:BaseModel
    {
        /// <summary>
        /// Per monster type, one inner list per monster instance of that type, in the order
        /// InitDrops finds them; each pair is (sn, amount), where the amount is 1 for an item and
        /// the chunk size for coins.
        /// </summary>
        private class DropInfo
        {
            public List<List<KeyValuePair<int, int>>> itemDrops = new List<List<KeyValuePair<int, int>>>();
            public List<List<KeyValuePair<int, int>>> coinDrops = new List<List<KeyValuePair<int, int>>>();
        }
        
        // [设计文档] 副本怪物掉落(普通怪,精英怪和boss)
        public static RepModel Instance;
        /// <summary>
        /// Per type, (min, max) items one monster may carry before the run multiplier is applied,
        /// parsed from "itemDropBound".
        /// </summary>
        private Dictionary<MonsterType, KeyValuePair<int, int>> m_monsterItemDropLimit = new Dictionary<MonsterType, KeyValuePair<int, int>>();
        private Dictionary<MonsterType, KeyValuePair<int, int>> m_monsterCoinDropLimit = new Dictionary<MonsterType, KeyValuePair<int, int>>();
        /// <summary>
        /// Per type, the integer weight used to choose which monster type gets the next extra drop,
        /// parsed from "extractPro".
        /// </summary>
        private Dictionary<MonsterType, int> m_normalMonsterDropPct = new Dictionary<MonsterType, int>();
        private Dictionary<MonsterType, DropInfo> m_drops = new Dictionary<MonsterType, DropInfo>();
        /// <summary>
        /// Per type, the experience one monster of that type gives, so every monster of a type gets
        /// the same amount.
        /// </summary>
        private Dictionary<MonsterType, double> m_monsterExp = new Dictionary<MonsterType, double>();	//每个index对应的掉落经验
        
        public override void Init()
        {
            base.Init();
            
            // Set before the handlers are registered so other modules can reach this model through
            // Instance.
            Instance = this;
            InitDropParams();
            MsgHandler.Reg(msg.MsgDef.SCInstEnd, OnSCInstEnd);  // 副本完成
            MsgHandler.Reg(msg.MsgDef.SCInstEnterEnd, OnSCInstEnterEnd);  // 副本通关之后本关的信息
            // A random-run end shares the normal end handler, which tells the two message types
            // apart by type check.
            MsgHandler.Reg(msg.MsgDef.SCRandomRepEnd, OnSCInstEnd);
        }

        public override void DeInit()
        {
            base.DeInit();
            
            // Each unregistration must match a registration in Init by message and handler, or a
            // stale handler would outlive this model.
            MsgHandler.UnReg(msg.MsgDef.SCInstEnd, OnSCInstEnd);
            MsgHandler.UnReg(msg.MsgDef.SCInstEnterEnd, OnSCInstEnterEnd);
            MsgHandler.UnReg(msg.MsgDef.SCRandomRepEnd, OnSCInstEnd);
        }

        /// <summary>
        /// Each parameter is a '|'-separated list of ';'-separated integers starting with the
        /// monster type, e.g. "1;0;2|5;1;3" gives type 1 bounds (0, 2) and type 5 bounds (1, 3). A
        /// later entry for the same type overwrites an earlier one; a missing or empty parameter
        /// leaves that table empty, so the getters fall back to their defaults.
        /// </summary>
        private void InitDropParams()
        {
            string dropLimitStr = GlobalParamConfig.GetStringParam("itemDropBound", string.Empty);
            if (!string.IsNullOrEmpty(dropLimitStr))
            {
                string[] dropLimitList = dropLimitStr.Split('|');
                foreach (string dropLimit in dropLimitList)
                {
                    string[] limits = dropLimit.Split(';');
                    m_monsterItemDropLimit[(MonsterType)Convert.ToInt32(limits[0])] = new KeyValuePair<int, int>(Convert.ToInt32(limits[1]), Convert.ToInt32(limits[2]));
                }
            }
            
            dropLimitStr = GlobalParamConfig.GetStringParam("coinDropBound", string.Empty);
            if (!string.IsNullOrEmpty(dropLimitStr))
            {
                string[] dropLimitList = dropLimitStr.Split('|');
                foreach (string dropLimit in dropLimitList)
                {
                    string[] limits = dropLimit.Split(';');
                    m_monsterCoinDropLimit[(MonsterType)Convert.ToInt32(limits[0])] = new KeyValuePair<int, int>(Convert.ToInt32(limits[1]), Convert.ToInt32(limits[2]));
                }
            }
            
            dropLimitStr = GlobalParamConfig.GetStringParam("extractPro", string.Empty);
            if (!string.IsNullOrEmpty(dropLimitStr))
            {
                string[] dropLimitList = dropLimitStr.Split('|');
                foreach (string dropLimit in dropLimitList)
                {
                    string[] limits = dropLimit.Split(';');
                    // Here only two fields are read: type and weight.
                    m_normalMonsterDropPct[(MonsterType)Convert.ToInt32(limits[0])] = Convert.ToInt32(limits[1]);
                }
            }
        }
        
        /// <summary>
        /// Unconfigured types default to a minimum of 0, so they get no base drops; the value is
        /// scaled by the run multiplier, e.g. min 2 with multiplier 3 gives 6.
        /// </summary>
        public int GetMonsterItemDropMinByType(MonsterType type)
        {
            var result = 0;
            KeyValuePair<int, int> dropMinMax;
            if (m_monsterItemDropLimit.TryGetValue(type, out dropMinMax))
                result = dropMinMax.Key;

            return result * GetRepMultiple();
        }

        /// <summary>
        /// Unconfigured types default to a maximum of 1 before scaling, so each of their monsters
        /// can still take one extra drop per multiplier step.
        /// </summary>
        public int GetMonsterItemDropMaxByType(MonsterType type)
        {
            var result = 1;
            KeyValuePair<int, int> dropMinMax;
            if (m_monsterItemDropLimit.TryGetValue(type, out dropMinMax))
                result = dropMinMax.Value;

            return result * GetRepMultiple();
        }

        public int GetMonsterCoinDropMinByType(MonsterType type)
        {
            var result = 0;
            KeyValuePair<int, int> dropMinMax;
            if (m_monsterCoinDropLimit.TryGetValue(type, out dropMinMax))
                result = dropMinMax.Key;

            return result * GetRepMultiple();
        }

        public int GetMonsterCoinropMaxByType(MonsterType type)
        {
            var result = 1;
            KeyValuePair<int, int> dropMinMax;
            if (m_monsterCoinDropLimit.TryGetValue(type, out dropMinMax))
                result = dropMinMax.Value;

            return result * GetRepMultiple();
        }

        /// <summary>
        /// Only random runs scale drop bounds: in a team the team's ttlTimes is used, otherwise
        /// TeamModel's AddDouble; every other fight type gets 1.
        /// </summary>
        private int GetRepMultiple()
        {
            int multiple = 1;
            if (BattleLogicModule.Instance.FightType == EFight.FightRandomRep)
            {
                if (TeamModel.Instance.hasTeam)
                    multiple = TeamModel.Instance.MyTeamInfo.ttlTimes;
                else
                    multiple = TeamModel.Instance.AddDouble;
            }

            return multiple;
        }

        /// <summary>
        /// Converts the integer weight to a fraction, e.g. 30 becomes 0.3; types not listed get 0,
        /// which gives them no weight in GetRandomDropMonsterType when more than one type competes.
        /// </summary>
        public float GetNormalMonsterDropPctByType(MonsterType type)
        {
            int ratio;
            if (m_normalMonsterDropPct.TryGetValue(type, out ratio))
                return ratio / 100f;
            
            return 0f;
        }

        /// <summary>
        /// Resets the end flags and the per-monster tables but leaves TotalDropCoinNum and
        /// TotalDropItemNum as they are.
        /// </summary>
        public void Clear()
        {
            IsBattleEnd = false;
            IsInstEnd = false;
            m_drops.Clear();
            m_monsterExp.Clear();
        }
        
        /// <summary>
        /// Slots and experience are built before the drop source is checked, so GetMonsterExp still
        /// works for fight types that have no drop data. InitDrops must run before InitMonsterExp,
        /// because the experience split divides by the slot counts it creates.
        /// </summary>
        public void CreateDropsAndExp()
        {
            InitDrops();
            InitMonsterExp();
            TotalDropCoinNum = 0;
            // Rebuilt on every call so GetItemNum only sees this run's items.
            TotalDropItemNum = new List<int>();

            DDropProduce dropInfo = null;
            // Main and extra dungeons take the first drop set from the enter message; random runs
            // take the set for the current run index; any other fight type leaves dropInfo null
            // and stops here.
            if (BattleLogicModule.Instance.FightType == EFight.FightMainInst ||
                BattleLogicModule.Instance.FightType == EFight.FightExtInst)
            {
                if (InstEnterData == null)
                    return;

                if (InstEnterData.drops.Count > 0)
                    dropInfo = InstEnterData.drops[0];
            }
            else if (BattleLogicModule.Instance.FightType == EFight.FightRandomRep)
            {
                if (RepModule.Instance.randomRepInfo == null)
                    return;

                dropInfo = RepModule.Instance.randomRepInfo.drops[RepModule.Instance.randomRepIdx];
            }

            if (dropInfo == null)
                return;

            // Each item queue is recorded in TotalDropItemNum before distribution. Base and
            // additional passes then share the same queue, so the minimums are filled first and
            // only what is left goes out at random.
            Queue<KeyValuePair<int, int>> totalDrops = GetDropItems(dropInfo.monsterProduces);
            if (totalDrops.Count > 0)
            {
                // AddDropItem only enumerates the queue, so the queue stays full for the two
                // passes below.
                AddDropItem(totalDrops);

                MonsterType[] monsterTypes = {
                    MonsterType.Mini,
                    MonsterType.Small,
                    MonsterType.Medium,
                    MonsterType.Large
                };
                CreateBaseDrops(totalDrops, monsterTypes, true);
                CreateAdditionalDrops(totalDrops, monsterTypes, true);
            }

            totalDrops = GetDropItems(dropInfo.eliteProduces);
            if (totalDrops.Count > 0)
            {
                AddDropItem(totalDrops);

                MonsterType[] monsterTypes =
                {
                    MonsterType.Elite
                };
                CreateBaseDrops(totalDrops, monsterTypes, true);
                CreateAdditionalDrops(totalDrops, monsterTypes, true);
            }

            totalDrops = GetDropItems(dropInfo.bossProduces);
            if (totalDrops.Count > 0)
            {
                AddDropItem(totalDrops);

                MonsterType[] monsterTypes =
                {
                    MonsterType.Boss
                };
                CreateBaseDrops(totalDrops, monsterTypes, true);
                CreateAdditionalDrops(totalDrops, monsterTypes, true);
            }

            // Coin chunk sizes depend on the scene config averages, so without a config coins are
            // not distributed, though item drops above are already placed.
            ConfRep confRep = SceneModule.Instance.CfgRep;
            if (confRep == null)
                return;

            totalDrops = GetDropCoins(dropInfo.monsterMoney, confRep.monsterDropCoinAverage);
            if (totalDrops.Count > 0)
            {
                MonsterType[] monsterTypes = {
                    MonsterType.Mini,
                    MonsterType.Small,
                    MonsterType.Medium,
                    MonsterType.Large
                };
                CreateBaseDrops(totalDrops, monsterTypes, false);
                CreateAdditionalDrops(totalDrops, monsterTypes, false);

                // The total adds the configured amount, not the sum of the chunks that were
                // placed.
                TotalDropCoinNum += dropInfo.monsterMoney.num;
            }
            else
            {
                GameLog.Sytabex.Debug("副本没有配置掉落金钱");
            }

            totalDrops = GetDropCoins(dropInfo.eliteMoney, confRep.eliteDropCoinAverage);
            if (totalDrops.Count > 0)
            {
                MonsterType[] monsterTypes = {
                    MonsterType.Elite
                };
                CreateBaseDrops(totalDrops, monsterTypes, false);
                CreateAdditionalDrops(totalDrops, monsterTypes, false);

                TotalDropCoinNum += dropInfo.eliteMoney.num;
            }

            totalDrops = GetDropCoins(dropInfo.bossMoney, confRep.bossDropCoinAverage);
            if (totalDrops.Count > 0) {
                MonsterType[] monsterTypes = {
                    MonsterType.Boss
                };
                CreateBaseDrops(totalDrops, monsterTypes, false);
                CreateAdditionalDrops(totalDrops, monsterTypes, false);

                TotalDropCoinNum += dropInfo.bossMoney.num;
            }
        }

        /// <summary>
        /// Walks groups 1 through zoneGroupLimit, every zone id listed in each group, and zone
        /// numbers 1 to 99 within each, skipping gaps. Each enemy sub-entry with a nonzero count
        /// adds that many empty slot pairs to its monster type, e.g. an entry of 3 Small monsters
        /// adds 3 item and 3 coin slots to Small. Friendly entries and monsters without config get
        /// no slots.
        /// </summary>
        private void InitDrops()
        {
            m_drops.Clear();
            ConfRep confRep = SceneModule.Instance.CfgRep;
            if (confRep == null)
                return;

            for (int groupNo = 1; groupNo<=confRep.zoneGroupLimit; ++groupNo)
            {
                var confRepZoneGroup = ConfRepZoneGroup.Get(confRep.sn, groupNo);
                if (confRepZoneGroup == null)
                    continue;

                for (int groupIndex = 0; groupIndex < confRepZoneGroup.zones.Length; ++groupIndex)
                {
                    for (int zoneNo=1; zoneNo<100; ++zoneNo)
                    {
                        var confRepZone = ConfRepZone.Get(confRep.sn, groupNo, confRepZoneGroup.zones[groupIndex], zoneNo);
                        if (confRepZone == null)
                            continue;

                        foreach (var confRepZonesub in confRepZone.confRepZonesub)
                        {
                            if (confRepZonesub.friendType != (int) MonsterFriendType.Enemy || confRepZonesub.count == 0)
                                continue;

                            var confMonster = ConfMonster.Get(confRepZonesub.monsterSn);
                            if (confMonster == null)
                                continue;

                            MonsterType type = (MonsterType) confMonster.type;
                            DropInfo dropInfo;
                            if (!m_drops.TryGetValue(type, out dropInfo))
                            {
                                dropInfo = new DropInfo();
                                m_drops[type] = dropInfo;
                            }

                            for (int j=0; j<confRepZonesub.count; ++j)
                            {
                                dropInfo.itemDrops.Add(new List<KeyValuePair<int, int>>());
                                dropInfo.coinDrops.Add(new List<KeyValuePair<int, int>>());
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Expands each produce into one single-count entry per unit, e.g. sn A with num 2 and sn B
        /// with num 1 give [A, A, B]. It then swaps every position with a random position so that a
        /// different order leads to different monsters.
        /// </summary>
        private Queue<KeyValuePair<int, int>> GetDropItems(List<DProduce> drops)
        {
            List<KeyValuePair<int, int>> dropProduces = new List<KeyValuePair<int, int>>();
            foreach (DProduce produce in drops)
            {
                for (int j=0; j<produce.num; ++j)
                {
                    dropProduces.Add(new KeyValuePair<int, int>(produce.sn, 1));
                }
            }

            int count = dropProduces.Count;

            if (count > 1)
            {
                for (int i = 0; i < count; ++i)
                {
                    int randomIndex = UnityEngine.Random.Range(0, count);
                    var tmp = dropProduces[i];
                    dropProduces[i] = dropProduces[randomIndex];
                    dropProduces[randomIndex] = tmp;
                }
            }
            
            return new Queue<KeyValuePair<int, int>>(dropProduces);
        }
        
        /// <summary>
        /// Splits a coin amount into num / average + 1 chunks at most. Each chunk is average times
        /// a factor drawn in [1 - r, 1 + r), where r is dropCoinFloatRatio, then truncated and
        /// clamped to [1, remaining]. E.g. num 1000, average 300, r 0.2: the loop allows 4 chunks,
        /// such as 270, 330 and 300, and the last is clamped to the 100 left, so the chunks add up
        /// to 1000 and the loop stops.
        /// </summary>
        private Queue<KeyValuePair<int, int>> GetDropCoins(DProduce drops, int average)
        {
            var result = new Queue<KeyValuePair<int, int>>();
            // A zero average would divide by zero below, so it is rejected first.
            if (average <= 0)
            {
                GameLog.Sytabex.Debug("副本掉落金钱均值为0");
                return result;
            }

            if (drops == null)
                return result;

            int num = drops.num;
            if (num <= 0)
                return result;

            int dropNum = num / average + 1;
            
            for (int i = 0; i < dropNum; ++i)
            {
                MnDouble pct = (MnDouble)1 + CommonUtils.RandomDouble() * (MnDouble)GlobalParamConfig.dropCoinFloatRatio * (MnDouble)2 - (MnDouble)GlobalParamConfig.dropCoinFloatRatio;

                var value = Mathf.Clamp((int)(double)((MnDouble)average * pct), 1, num);
                result.Enqueue(new KeyValuePair<int, int>(drops.sn, value));
                
                num -= value;

                if (num <= 0)
                    break;
            }

            return result;
        }

        /// <summary>
        /// Gives every slot of each listed type the type's minimum count of entries, in queue
        /// order. It returns as soon as the queue runs dry, e.g. 3 slots with minimum 2 and 5
        /// entries end as 2, 2 and 1, and later types in the array get nothing from this pass.
        /// </summary>
        private void CreateBaseDrops(Queue<KeyValuePair<int, int>> dropItems, MonsterType[] types, bool isItem)
        {
            if (dropItems.Count == 0)
                return;

            foreach (MonsterType type in types)
            {
                DropInfo dropInfo;
                if (!m_drops.TryGetValue(type, out dropInfo))
                    continue;

                int minDropCount = isItem ? GetMonsterItemDropMinByType(type) : GetMonsterCoinDropMinByType(type);
                if (minDropCount > 0)
                {
                    List<List<KeyValuePair<int, int>>> drops = isItem ? dropInfo.itemDrops : dropInfo.coinDrops;
                    foreach (List<KeyValuePair<int, int>> dropInfoItem in drops)
                    {
                        for (int i=0; i<minDropCount; ++i)
                        {
                            dropInfoItem.Add(dropItems.Dequeue());
                            if (dropItems.Count == 0)
                                return;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Hands out the remaining entries one at a time: a weighted random type, then a random
        /// slot of that type that is still below its maximum. A slot that reaches the maximum is
        /// dropped from the candidates. The loop ends when the queue is empty or no candidate is
        /// left, and any entries still queued are then not placed on a monster.
        /// </summary>
        private void CreateAdditionalDrops(Queue<KeyValuePair<int, int>> dropItems, MonsterType[] types,
            bool isItem)
        {
            if (dropItems.Count == 0)
                return;

            // Slots that base drops already filled to the maximum are left out here.
            Dictionary<MonsterType, List<int>> possibleDropMonsters = GetPossibleDropMonsters(types, isItem);
            if (possibleDropMonsters.Count == 0)
                return;

            while (dropItems.Count > 0)
            {
                MonsterType type = GetRandomDropMonsterType(possibleDropMonsters);
                var possibleMonsters = possibleDropMonsters[type];
                int possibleMonsterIndex = UnityEngine.Random.Range(0, possibleMonsters.Count);
                int dropIndex = possibleMonsters[possibleMonsterIndex];

                var dropInfo = isItem ? m_drops[type].itemDrops : m_drops[type].coinDrops;
                var drop = dropInfo[dropIndex];
                drop.Add(dropItems.Dequeue());

                var maxDropCount = isItem ? GetMonsterItemDropMaxByType(type) : GetMonsterCoinropMaxByType(type);
                if (drop.Count >= maxDropCount)
                {
                    possibleMonsters.RemoveAt(possibleMonsterIndex);
                    if (possibleMonsters.Count == 0)
                    {
                        possibleDropMonsters.Remove(type);
                    }

                    if (possibleDropMonsters.Count == 0)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Maps each listed type to the indexes of its slots still below the maximum; a type with
        /// no such slot, or with a maximum of 0, gets no key, so a present list is never empty.
        /// </summary>
        private Dictionary<MonsterType, List<int>> GetPossibleDropMonsters(MonsterType[] types, bool isItem)
        {
            Dictionary<MonsterType, List<int>> result = new Dictionary<MonsterType, List<int>>();
            foreach (var type in types)
            {
                DropInfo dropInfo;
                if (!m_drops.TryGetValue(type, out dropInfo))
                    continue;

                int maxDropCount = isItem ? GetMonsterItemDropMaxByType(type) : GetMonsterCoinropMaxByType(type);
                if (maxDropCount > 0)
                {
                    List<int> possibleDropIndex = null;
                    var drops = isItem ? dropInfo.itemDrops : dropInfo.coinDrops;
                    for (int i=0; i<drops.Count; ++i)
                    {
                        if (drops[i].Count >= maxDropCount)
                            continue;

                        if (possibleDropIndex == null)
                        {
                            possibleDropIndex = new List<int>();
                            result[type] = possibleDropIndex;
                        }
                            
                        possibleDropIndex.Add(i);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// With one candidate type the weights are skipped. Otherwise a uniform value in [0, total)
        /// is matched against the running sum of weights, e.g. weights 0.5 and 0.3 give total 0.8;
        /// a draw of 0.6 becomes 0.48, which falls within the first cumulative 0.5, so the first
        /// type is chosen. If every weight is 0 the draw is 0 and the first type wins.
        /// </summary>
        private MonsterType GetRandomDropMonsterType(Dictionary<MonsterType, List<int>> possibleMonsters)
        {
            if (possibleMonsters.Count == 1)
            {
                var enumerator = possibleMonsters.GetEnumerator();
                enumerator.MoveNext();
                var item = enumerator.Current;
                return item.Key;
            }

            var ratios = new List<KeyValuePair<MonsterType, float>>();
            MnDouble total = (MnDouble)0;
            foreach (var possibleMonster in possibleMonsters)
            {
                float pct = GetNormalMonsterDropPctByType(possibleMonster.Key);
                total += (MnDouble) pct;
                ratios.Add(new KeyValuePair<MonsterType, float>(possibleMonster.Key, pct));
            }

            MnDouble randomValue = CommonUtils.RandomDouble();
            randomValue *= total;
            MnDouble current = (MnDouble)0;
            
            for (int i = 0; i < ratios.Count; ++i)
            {
                current += (MnDouble) ratios[i].Value;
                if (randomValue <= current)
                {
                    var ratio = ratios[i];
                    return ratio.Key;
                }
            }

            return MonsterType.Large;
        }

        /// <summary>
        /// Each type's share of the run's exp is its configured percent over the sum for all types
        /// present, split evenly among its monsters. E.g. exp 1000 and percents 1 and 3: the first
        /// type gets 250, and with 5 monsters each gives 50.
        /// </summary>
        private void InitMonsterExp()
        {
            ConfRep confRep = SceneModule.Instance.CfgRep;
            if (confRep == null)
                return;
            
            float totalPct = 0;
            foreach (var kvp in m_drops)
            {
                totalPct += GlobalParamConfig.GetMonsterExpPct(kvp.Key);
            }

            // 配置出错导致完全无法掉落(理论上不会发生)
            if (totalPct == 0)
                return;

            foreach (var kvp in m_drops)
            {
                // The item slot count equals the number of monsters of this type, since InitDrops
                // adds one slot per monster.
                int index = kvp.Value.itemDrops.Count;
                if (index == 0)	// 同上
                    continue;
                
                double pct = GlobalParamConfig.GetMonsterExpPct(kvp.Key) / totalPct;
                m_monsterExp[kvp.Key] = (pct / index) * confRep.exp;
            }
        }

        /// <summary>
        /// Merges the item and coin entries of one monster into a new list, or returns null when
        /// the type has no slots or the monster carries nothing; an index past that type's slot
        /// count throws from the list indexer.
        /// </summary>
        public List<KeyValuePair<int, int>> GetDrops(MonsterType type, int index)
        {
            DropInfo dropInfo;
            if (m_drops.TryGetValue(type, out dropInfo))
            {
                var result = new List<KeyValuePair<int, int>>();
                result.AddRange(dropInfo.itemDrops[index]);
                result.AddRange(dropInfo.coinDrops[index]);
                return result.Count <= 0 ? null : result;
            }

            return null;
        }

        public double GetMonsterExp(MonsterType type)
        {
            double exp;
            if (m_monsterExp.TryGetValue(type, out exp))
                return exp;

            return 0;
        }

        /// <summary>
        /// Stored by OnSCInstEnterEnd and read by CreateDropsAndExp as the drop source for main and
        /// extra dungeons.
        /// </summary>
        public SCInstEnterEnd InstEnterData { get; set; }

        /// <summary>
        /// A failed random-run end only shows the error tip and returns, so IsInstEnd stays false;
        /// a successful one resets the team status before the flag is set.
        /// </summary>
        private void OnSCInstEnd(object data)
        {
            if (data is SCRandomRepEnd)
            {
                var msg = data as SCRandomRepEnd;
                if (msg.resultCode != (int) SysRetCode.opSucceed)
                {
                    PopupManager.ShowTips(msg.resultCode);
                    return;
                }

                TeamModel.Instance.ResetStatus();
            }
            
            IsInstEnd = true;
        }

        /// <summary>
        /// Keeps the enter message for the later drop setup and loads the map of the run it names.
        /// </summary>
        private void OnSCInstEnterEnd(object data)
        {
            InstEnterData = data as SCInstEnterEnd;
            ConfRep confRep = ConfRep.Get(InstEnterData.repSn);
            SceneModule.Instance.LoadScene(confRep.mapSn, confRep.sn, false);
        }

        /// <summary>
        /// Records only the sn of each queued item, one entry per unit, so repeated sns count as
        /// repeated drops.
        /// </summary>
        private void AddDropItem(Queue<KeyValuePair<int, int>> dropItems)
        {
            foreach (var item in dropItems)
            {
                TotalDropItemNum.Add(item.Key);
            }
        }

        /// <summary>
        /// 副本掉落物.
        /// </summary>
        /// <returns>The item number.</returns>
        /// <param name="type">物品类型</param>
        /// <param name="quatlity">装备的品质参数.</param>
        public List<AwardData> GetItemNum(ItemType type, int quatlity)
        {
            // TotalDropItemNum is only assigned in CreateDropsAndExp, so that must have run first.
            // Items of other types are skipped. Item, Design and Material drops are grouped by sn
            // with a count, e.g. [X, X, Y] gives X×2 and Y×1, and Design and Material also carry
            // their quality in awardid. Coin and Weapon add nothing.
            if (TotalDropItemNum.Count <= 0) {
                return null;
            }

            List<AwardData> list_reward = new List<AwardData> ();
            AwardData data1 = new AwardData ();
            data1.awardid = quatlity;
            // data2 refers to the same object as data1, which already holds the requested quality
            // in awardid; in the Equip case it collects the count for that quality and is added to
            // the list once after the loop.
            AwardData data2 = data1;
			for (int i = 0; i < TotalDropItemNum.Count; i++)
			{
				var item = ConfItem.Get(TotalDropItemNum[i]);
				if (item.type != (int) type)
					continue;
				
				switch (type)
				{
					case ItemType.Coin:
						break;
					case ItemType.Item:
						if (list_reward.Count <= 0)
						{
							list_reward.Add(new AwardData() { sn = item.sn, awardcount = 1});
						}
						else
						{
							int index = -1;
							for (int k = 0; k < list_reward.Count; k++)
							{
								if (list_reward[k].sn == item.sn)
									index = k;
							}
							if (index >= 0)
							{
								list_reward[index].awardcount++;
							}
							else
							{
								list_reward.Add(new AwardData() { sn = item.sn, awardcount = 1});
							}
						}
						break;
					case ItemType.Equip:
						// Only equipment of exactly the requested quality is counted, but the sn
						// is set for any equipment seen; qualities other than 3, 4 or 5 leave the
						// sn unchanged.
						if (quatlity == item.quality)
						{
							data2.awardcount++;
						}
                        switch (quatlity)
                        {
                            case 3:
                                data2.sn = 11001;
                                break;

                            case 4:
                                data2.sn = 11002;
                                break;

                            case 5:
                                data2.sn = 11003;
                                break;
                        }
						break;
					case ItemType.Weapon:
						break;
					case ItemType.Design:
						if (list_reward.Count <= 0)
						{
							list_reward.Add(new AwardData() { sn = item.sn, awardcount = 1, awardid = item.quality});
						}
						else
						{
							int index = -1;
							for (int k = 0; k < list_reward.Count; k++)
							{
								if (list_reward[k].sn == item.sn)
									index = k;
							}
							if (index >= 0)
							{
								list_reward[index].awardcount++;
							}
							else
							{
								list_reward.Add(new AwardData() { sn = item.sn, awardcount = 1 , awardid = item.quality});
							}
						}
						break;
					case ItemType.Material:
						if (list_reward.Count <= 0)
						{
							list_reward.Add(new AwardData() { sn = item.sn, awardcount = 1, awardid = item.quality});
						}
						else
						{
							int index = -1;
							for (int k = 0; k < list_reward.Count; k++)
							{
								if (list_reward[k].sn == item.sn)
									index = k;
							}
							if (index >= 0)
							{
								list_reward[index].awardcount++;
							}
							else
							{
								list_reward.Add(new AwardData() { sn = item.sn, awardcount = 1, awardid = item.quality});
							}
						}
						break;
				}
			}
            // Equip results are appended only here, after every drop has been counted, so the list
            // holds a single equipment entry.
            switch (type)
            {
                case ItemType.Coin:
                    break;
                case ItemType.Item:
                    break;
                case ItemType.Equip:
                    list_reward.Add(data2);
                    break;
                case ItemType.Weapon:
                    break;
                case ItemType.Design:
                    break;
                case ItemType.Material:
                    break;
            }

			return list_reward;
        }

        /// <summary>
        /// 副本掉落钱数量.
        /// </summary>
        /// <value>The total drop coin number.</value>
        public int TotalDropCoinNum { get; set; }

        /// <summary>
        /// 副本掉落物品总数 传递序号.
        /// </summary>
        public List<int> TotalDropItemNum { get; set; }

        /// <summary>
        ///	 副本是否结束.
        /// </summary>
        public bool IsBattleEnd { get; set; }

        /// <summary>
        ///	 副本战斗完成.
        /// </summary>
        public bool IsInstEnd { get; set; }
    }
}
