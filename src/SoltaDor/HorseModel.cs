/*
 * Keeps the client's horse state. Horses arrive in SCHorseInfo messages and are stored by sn,
 * equip items come in through UpdateItems and DelItems, and ride and unlock messages set curHorse
 * and UnLockHorseSn. Init must run first: it sets the static Instance, registers the message
 * handlers and builds the predecessor map and the maximum skill level from config tables. DeInit
 * unregisters the handlers. The query methods combine this state with the ConfHorse, ConfItem and
 * level tables to compute scores, skill levels and whether any action is available. State changes
 * are announced through Messenger events.
 */
namespace SoltaDor
{
    using System.Collections.Generic;
    using System;
    using System.Linq;

    public class HorseModel : BaseModel
    {
        /// <summary>
        /// Set by Init to the most recently initialized model; IsHorseRed reaches other horses
        /// through it rather than through this.
        /// </summary>
        public static HorseModel Instance;
        /// <summary>
        /// Sentinel for the default horse. Reset restores it, and OnSCHorseRide compares against
        /// it.
        /// </summary>
        public const int DEFAULT_HORSE = 998;
        
        public int curHorse = DEFAULT_HORSE;
        /// <summary>
        /// Highest consecutive level key found in ConfHorseGradeLevel, computed once in Init.
        /// </summary>
        public int MaxHorseSkillLv;
        /// <summary>
        /// Holds the last sn reported by SCHorseUnlock; Reset does not clear it.
        /// </summary>
        public int UnLockHorseSn;

        /// <summary>
        /// Keyed by itemSn, so a second UpdateItems with the same sn replaces the stored item.
        /// </summary>
        private Dictionary<int, msg.DItem> m_mapEquipItems = new Dictionary<int, msg.DItem>();
        private Dictionary<int, msg.DHorse> m_DictAllHorse = new Dictionary<int, msg.DHorse>();
        /// <summary>
        /// Maps a horse sn to the sn whose config names it as next, which is its predecessor in the
        /// chain.
        /// </summary>
        private Dictionary<int, int> m_DictPreHorse = new Dictionary<int, int>();
        private ShowEntity m_curShowHorse;

        /// <summary>
        /// Builds a fresh list on each call, sorted by ConfHorse order in ascending order, so
        /// callers may modify it.
        /// </summary>
        public List<msg.DHorse> AllHorse 
        {
            get
            { 
                var result = m_DictAllHorse.Values.ToList();
                result.Sort((a, b) => {
                    var ca = ConfHorse.Get(a.horseSn);
                    var cb = ConfHorse.Get(b.horseSn);
                    // Subtraction comparer: orders 3 and 1 give 2, so the horse with order 1 comes
                    // first.
                    return ca.order - cb.order;
                });
                return result;
            }

        }
        public override void Reset()
        {
            // m_DictPreHorse and MaxHorseSkillLv are kept, because Init builds them only once.
            base.Reset();
            this.curHorse = DEFAULT_HORSE;
            this.m_mapEquipItems.Clear();
            this.m_DictAllHorse.Clear();
        }

        public override void Init()
        {
            base.Init();
            Instance = this;
            // The handlers registered here must match the UnReg calls in DeInit.
            MsgHandler.Reg(msg.MsgDef.SCHorseInfo, OnSCHorseInfo);
            MsgHandler.Reg(msg.MsgDef.SCHorseRide, OnSCHorseRide);
            MsgHandler.Reg(msg.MsgDef.SCHorseUnlock, OnSCHorseUnlock);

            var arr = ConfHorse.array;
            for (int i = 0; i < arr.Count; i++)
            {
                var conf = arr[i];
                // A next of 0 or less ends a chain and adds nothing. If two configs name the same
                // next, the later one in the array wins.
                if (conf.next > 0)
                {
                    this.m_DictPreHorse[conf.next] = conf.sn;
                }
            }

            // Counts level keys upward from 1 until Get returns null. With levels 1 to 5 present
            // it stops at 6 and stores 5, and a gap would stop it early.
            int skillLv = 1;
            while (true)
            {
                var conf = ConfHorseGradeLevel.Get(skillLv);
                if (conf == null)
                    break;
                skillLv++;
            }
            this.MaxHorseSkillLv = skillLv - 1;
        }

        /// <summary>
        /// Returns 0 when the horse has no predecessor, because a failed TryGetValue leaves result
        /// at its default.
        /// </summary>
        public int GetPreHorse(int horseSn)
        {
            int result = 0;
            this.m_DictPreHorse.TryGetValue(horseSn, out result);
            return result;
        }

        public override void DeInit()
        {
            base.DeInit();
            MsgHandler.UnReg(msg.MsgDef.SCHorseInfo, OnSCHorseInfo);
            MsgHandler.UnReg(msg.MsgDef.SCHorseRide, OnSCHorseRide);
            MsgHandler.UnReg(msg.MsgDef.SCHorseUnlock, OnSCHorseUnlock);
        }

        private void OnSCHorseUnlock(object data)
        {
            msg.SCHorseUnlock msg = data as msg.SCHorseUnlock;
            this.UnLockHorseSn = msg.horseSn;
        }

        private void OnSCHorseRide(object data)
        {
            msg.SCHorseRide ack = data as msg.SCHorseRide;
            // Only a successful ride changes state; an error code leaves curHorse as it was.
            if(ack.sysMsg == (int)msg.EErrorCode.EC_OK)
            {
                // Captured before the update, so the first ride away from the default horse sets
                // curHorse without broadcasting HorseRide.
                var bHadHorse = this.curHorse != DEFAULT_HORSE;
                // A horseSn of 0 or less keeps the current horse.
                if(ack.horseSn > 0)
                {
                    this.curHorse = ack.horseSn;
                }
                if (bHadHorse)
                {
                    Messenger.Broadcast(EventName.HorseRide);
                }
            }
        }

        /// <summary>
        /// Returns true when the player can act on the horse. For an inactive horse this means
        /// affording activation. For an active one it means swapping in a better equip, filling an
        /// empty part, or levelling an equip. An unknown sn returns false.
        /// </summary>
        public bool IsHorseRed(int horseSn)
        {
            var horse = this.GetHorse(horseSn);
            if (horse == null)
                return false;

            var conf = ConfHorse.Get(horseSn);
            // An inactive horse needs the prerequisite horse's skill level to reach unlockScoreLv
            // and enough coin to cover costCoin.
            if (!horse.isActivate)
            {
                var preHorse = HorseModel.Instance.GetHorse(conf.unlockHorseSn);
                var skillLv = HorseModel.Instance.GetHorseSkillLv(preHorse.horseSn);
                if (skillLv >= conf.unlockScoreLv)
                {
                    var coin = CommonUtils.GetMoney(msg.EMoney.Coin);
                    return coin >= conf.costCoin;
                }
                 return false;
            }

            var equips = GetAllEquips();
            var tmpPart = new List<int>();
            // Records the parts already filled, so the later scan can find parts that are still
            // empty.
            for (int i = 0; i < horse.equip.Count; i++)
            {
                msg.DHorseEquip equip = horse.equip[i];
                var equipInfo = ConfItem.Get(equip.itemSn);
                tmpPart.Add(equipInfo.horseEquipPart);

                if (this.IsHorseEquipCanChangeBatter(horseSn,equip))
                {
                    return true;
                }
            }
            // Looks for new equips only while fewer than pointLimit slots are filled.
            if(horse.equip.Count < conf.pointLimit)
            {
                for (int i = 0; i < equips.Count; i++)
                {
                    var equip = equips[i];
                    var equipInfo = ConfItem.Get(equip.itemSn);
                    // A candidate must match the horse's element, be a horse equip (part not 0),
                    // have a part within both pointLimit and unlockPosMax, and fill a part not in
                    // tmpPart.
                    if (conf.elementType != equipInfo.element)
                        continue;
                    if(equipInfo.horseEquipPart == 0)
                    {
                        continue;
                    }
                    if (equipInfo.horseEquipPart > conf.pointLimit || equipInfo.horseEquipPart > horse.unlockPosMax)
                    {
                        continue;
                    }
                    if(!tmpPart.Contains(equipInfo.horseEquipPart))
                    {
                        return true;
                    }
                }
            }

            return this.IsHorseCanUpEquip(horseSn);
        }

        /// <summary>
        /// True if any inventory item shares the equipped item's element and part and has a higher
        /// quality that does not exceed the horse's equipQualityLimit.
        /// </summary>
        public bool IsHorseEquipCanChangeBatter(int horseSn, msg.DHorseEquip equip)
        {
            if (equip == null)
                return false;
            var equips = GetAllEquips();
            var conf = ConfItem.Get(equip.itemSn);
            var horseConf = ConfHorse.Get(horseSn);
            for (int i = 0; i < equips.Count; i++)
            {
                var equip2 = equips[i];
                var conf2 = ConfItem.Get(equip2.itemSn);
                if (conf.element == conf2.element 
                    && conf.horseEquipPart == conf2.horseEquipPart
                    && conf.quality < conf2.quality
                    && conf2.quality <= horseConf.equipQualityLimit)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Unknown or inactive horses return false; otherwise true as soon as any equipped item can
        /// level.
        /// </summary>
        public bool IsHorseCanUpEquip(int horseSn)
        {
            var horse = this.GetHorse(horseSn);
            if (horse == null)
                return false;
            if (!horse.isActivate)
                return false;
            var conf = ConfHorse.Get(horseSn);
            for (int i = 0; i < horse.equip.Count; i++)
            {
                msg.DHorseEquip equip = horse.equip[i];
                if(this.IsHorseEquipCanUp(horseSn, equip))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Simulates feeding every inventory item of the horse's element into the equip. It adds
        /// devourExp times the stack count to the current exp and compares the total against the
        /// exp of the ConfHorseEquipLevelUp row for the equip's current level.
        /// </summary>
        public bool IsHorseEquipCanUp(int horseSn, msg.DHorseEquip equip)
        {
            if (equip == null)
                return false;
            var equips = GetAllEquips();
            var conf = ConfItem.Get(equip.itemSn);
            var horseConf = ConfHorse.Get(horseSn);
            // An equip already at equipLevelLimit cannot level further.
            if (equip.level >= horseConf.equipLevelLimit)
                return false;

            var equipLvconf = ConfHorseEquipLevelUp.Get(equip.level);
            int newexp = equip.exp;

            for (int i = 0; i < equips.Count; i++)
            {
                var equip2 = equips[i];
                var conf2 = ConfItem.Get(equip2.itemSn);
                if (horseConf.elementType != conf2.element)
                {
                    continue;
                }
                
                if (conf.element == conf2.element 
                    && conf.horseEquipPart == conf2.horseEquipPart
                    && conf.quality < conf2.quality
                    && conf2.quality <= horseConf.equipQualityLimit)
                {
                    newexp += conf2.devourExp * equip2.num - 1;
                }
                else
                {
                    newexp += conf2.devourExp * equip2.num;
                }
                // Checked after each item, so it returns at the first point the threshold is met.
                // With exp 40 and a need of 100, items worth 30 and then 40 reach 110 on the
                // second item.
                if (newexp >= equipLvconf.exp)
                {
                    return true;
                }
            }

            return false;
        }


        /// <summary>
        /// Replaces each horse in the dictionary by sn. Only updates to horses already known fire
        /// SingleHorseInfo, and HorseInfo fires once after the whole batch.
        /// </summary>
        private void OnSCHorseInfo(object data)
        {
            msg.SCHorseInfo msg = data as msg.SCHorseInfo;
            for (int i = 0; i < msg.horse.Count; i++)
            {
                var horse = msg.horse[i];
                msg.DHorse old = null;
                if (this.m_DictAllHorse.TryGetValue(horse.horseSn, out old))
                {
                    this.m_DictAllHorse[horse.horseSn] = horse;
                    Messenger<int>.Broadcast(EventName.SingleHorseInfo, horse.horseSn);
                }
                else
                {
                    this.m_DictAllHorse[horse.horseSn] = horse;
                }
            }
            Messenger.Broadcast(EventName.HorseInfo);
        }

        /// <summary>
        /// Sums a base grade per equip from horseEquipGarde, indexed by quality, and scales it by
        /// the level's gradeParam. It adds a set bonus, chosen by the lowest equipped quality, once
        /// pointLimit slots are filled. An unknown sn scores 0.
        /// </summary>
        public int GetHorseScore(int horseSn)
        {
            int result = 0;
            var horse = this.GetHorse(horseSn);
            if (horse == null)
                return result;

            // Starts above any real quality so the first equip replaces it; it ends as the lowest
            // quality among the equips.
            int lastQuality = 999;
            for (int i = 0; i < horse.equip.Count; i++)
            {
                msg.DHorseEquip equip = horse.equip[i];
                var conf = ConfItem.Get(equip.itemSn);
                if(conf.quality < lastQuality)
                {
                    lastQuality = conf.quality;
                }
                var horseEquipLevelConf = ConfHorseEquipLevelUp.Get(equip.level);
                // Quality is 1-based, hence the -1. gradeParam is in ten-thousandths: a base of
                // 100 with gradeParam 2500 gives 100*12500/10000 = 125, and integer division
                // truncates.
                result += GlobalParamConfig.horseEquipGarde[conf.quality - 1]
                    * (horseEquipLevelConf.gradeParam + 10000) / 10000;
            }

            var horseConf = ConfHorse.Get(horse.horseSn);
            if(horse.equip.Count >= horseConf.pointLimit)
            {
                // Using the lowest quality means one weak item sets the bonus for the whole set.
                result += GlobalParamConfig.horseEquipAddGarde[lastQuality - 1];
            }
            return result;
        }
        public int GetHorseSkillLv(int horseSn)
        {
            var score = GetHorseScore(horseSn);
            return GetSkillLv(score);
        }

        /// <summary>
        /// Returns the first level whose grade exceeds score. With grades 100, 200 and 300, a score
        /// of 150 gives 2. A score at or above every grade logs an error and returns the highest
        /// level plus one.
        /// </summary>
        public int GetSkillLv(int score)
        {
            int skillLv = 1;

            while (true)
            {
                var conf = ConfHorseGradeLevel.Get(skillLv);
                if (conf == null)
                {
                     GameLog.ElviVo.Error("评分超过表ConfHorseGradeLevel的最高上限值!!");
                    break;
                }
                if (score < conf.grade)
                    break;
                ++skillLv;
            }
            return skillLv;
        }
        /// <summary>
        /// Returns null for an unknown sn.
        /// </summary>
        public msg.DHorse GetHorse(int horseSn)
        {
            msg.DHorse result = null;
            this.m_DictAllHorse.TryGetValue(horseSn, out result);
            return result;
        }

        /// <summary>
        /// Each change broadcasts EquipInfo so listeners can refresh.
        /// </summary>
        public void UpdateItems(msg.DItem item)
        {
            this.m_mapEquipItems[item.itemSn] = item;
            Messenger.Broadcast(EventName.EquipInfo);
        }

        public void DelItems(int itemSn)
        {
            // Removing an sn that is not present still broadcasts.
            this.m_mapEquipItems.Remove(itemSn);
            Messenger.Broadcast(EventName.EquipInfo);
        }

        /// <summary>
        /// Called when the gear choice for a horse's slot opens. The choice itself is held by
        /// SelectHorseEquipsPanel's toggles, which its OnPanelShow resets; the model keeps no
        /// selection, so there is nothing more to reset here.
        /// </summary>
        public void RsetSelectHorseEquip(int horseSn, int point)
        {
        }

        /// <summary>
        /// Items with part 0 sort before horse equips and among themselves by quality. Horse equips
        /// sort by quality in ascending order, then by part.
        /// </summary>
        public List<msg.DItem> GetAllEquips()
        {
            var result = this.m_mapEquipItems.Values.ToList();
            result.Sort((a, b) => {
                var ca = ConfItem.Get(a.itemSn);
                var cb = ConfItem.Get(b.itemSn);
                if (ca.horseEquipPart == 0 || cb.horseEquipPart == 0)
                {
                    if(ca.horseEquipPart == cb.horseEquipPart)
                    {
                        return ca.quality - cb.quality;
                    }
                    else
                    {
                        return ca.horseEquipPart - cb.horseEquipPart;
                    }
                }
                else
                {
                    if(ca.quality == cb.quality)
                    {
                        return ca.horseEquipPart - cb.horseEquipPart;
                    }
                    else
                    {
                        return ca.quality - cb.quality;
                    }
                }
            });
            return result;
        }

        /// <summary>
        /// Every set broadcasts CurShowHorse with the new value, even when it is unchanged.
        /// </summary>
        public ShowEntity CurShowHorse
        {
            get { return this.m_curShowHorse; }
            set
            {
                this.m_curShowHorse = value;
                Messenger<ShowEntity>.Broadcast(EventName.CurShowHorse, this.m_curShowHorse);
            }
        }

    }
}
