/*
 * Holds the signed-in player's client-side state: role and server info, account ids, the human
 * record with unlocked modules and money, red-dot flags per module, and the weapon deploy plans.
 * Init stores the instance in the static Instance and registers the server message handlers,
 * DeInit unregisters them, and Reset clears the state between sessions. Each handler writes the
 * incoming data into these fields and then broadcasts a CityMessageType event so views can
 * refresh. Deploy edits go to one deep-cloned unsaved copy until a server deploy message carrying
 * the same number replaces it. The stamina-buy dialog keeps reopening after each purchase update
 * until it is cancelled.
 */
using msg;
using System;
using System.Collections.Generic;
using UniCore;
using UnityEngine;
using XLua;

namespace SoltaDor
{
    [Hotfix]
    public class PlayerModel : BaseModel
    {
        /// <summary>
        /// Set in Init, so it is null until the model has been initialised; the buy and deploy
        /// methods reach humanInfo through it.
        /// </summary>
        public static PlayerModel Instance;

        public retRoleInfo curRoleInfo;
        public retServerInfo curServerInfo;

        /// <summary>
        /// One-based number of the deploy plan that the parameterless GetDeploy reads. Init and
        /// Reset set it to 1, and OnSCOpenWeaponDeploy replaces it with the server's deployNum.
        /// </summary>
        public int DeployIdx;

        private ConfPlayer m_cfgPlayer;

        [DoNotToLua]
        private DDeploy m_UnSavedDeploy;

        /// <summary>
        /// Per module, the list of args that currently show a red dot, kept up to date by
        /// OnSCModRed.
        /// </summary>
        private Dictionary<EMod, List<int>> m_dictModRed = new Dictionary<EMod, List<int>>();
        /// <summary>
        /// Collects modules newly unlocked by OnSCModUnlock until clearNewUnlockMod or Reset
        /// empties it.
        /// </summary>
        private List<DModInfo> m_lstNewUnlockMod = new List<DModInfo>();
        /// <summary>
        /// Server-confirmed deploy plans keyed by their num; only OnSCWeaponDeploy writes entries.
        /// </summary>
        private Dictionary<int, DDeploy> m_dictDeploy = new Dictionary<int, DDeploy>();
        public List<DModInfo> newUnlockMod
        {
            get { return m_lstNewUnlockMod; }
        }

        [DoNotToLua]
        public void clearNewUnlockMod()
        {
            m_lstNewUnlockMod.Clear();
        }

        #region 登录验证数据

        private string m_accountCode;
        public string AccountCode
        {
            get { return m_accountCode; }
            set { m_accountCode = value; }
        }

        #endregion
        /// <summary>
        /// 主线进度
        /// </summary>
        public int TaskiD
        {
            get
            {
                return TaskModule.Instance.ReturnMainId();
            }
        }

        [DoNotToLua]
        private DHuman m_humanInfo;
        public DHuman humanInfo
        {
            get
            {
                return m_humanInfo;
            }
            set
            {
                m_humanInfo = value;
            }
        }
        
        /// <summary>
        /// 是否有功能，不判断order
        /// </summary>
        [DoNotToLuaAttribute]
        public bool HasFun(EMod mod)
        {
            // Throws if humanInfo has not been set yet. Any entry with this sn counts, whatever
            // its order.
            for (int i = 0; i < humanInfo.modUnlockSnList.Count; i++)
            {
                DModInfo info = humanInfo.modUnlockSnList[i];
                if (info.sn == (int)mod)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 是否有功能，判断order
        /// </summary>
        [DoNotToLuaAttribute]
        public bool HasFun(EMod mod, int order)
        {
            for (int i = 0; i < humanInfo.modUnlockSnList.Count; i++)
            {
                DModInfo info = humanInfo.modUnlockSnList[i];
                // Passes if any entry of this module has reached the requested order. For example,
                // entries of order 1 and 3 satisfy order 2 through the order-3 entry.
                if (info.sn == (int)mod && info.order >= order)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the entry with the highest order for this module, or null if the module has no
        /// entry. For orders 1, 3 and 2 it ends holding the order-3 entry, because an entry only
        /// replaces modRet when its order is strictly higher.
        /// </summary>
        public DModInfo GetModInfo(EMod mod)
        {
            DModInfo modRet = null;
            for (int i = 0; i < humanInfo.modUnlockSnList.Count; i++)
            {
                DModInfo info = humanInfo.modUnlockSnList[i];
                if (info.sn == (int)mod)
                {
                    if (modRet == null || modRet.order < info.order)
                        modRet = info;
                }
            }
            return modRet;
        }

        [DoNotToLuaAttribute]
        public string GetUnlockDesc(EMod mod, int order)
        {
            // Assumes a config row exists for this module and order; a missing row would throw on
            // the next line.
            ConfFunction cfgFun = ConfFunction.Get((int)mod, order);
            return cfgFun.unlockDesc;
        }

        public void ShowFunDesc(EMod mod)
        {
            // Uses order 0 and shows nothing when that row is missing.
            ConfFunction cfgFun = ConfFunction.Get((int)mod, 0);
            if (cfgFun != null)
                PopupManager.ShowTips(cfgFun.unlockDesc);
        }

        public ConfPlayer CfgPlayer
        {
            get
            {
                // Caches the config row and fetches it again only when the cached sn no longer
                // matches playerSn. While humanInfo is null the last cached row is returned, which
                // is null after Reset.
                if (humanInfo != null)
                {
                    if (m_cfgPlayer == null)
                    {
                        m_cfgPlayer = ConfPlayer.Get(humanInfo.playerSn);
                    }
                    else if (m_cfgPlayer.sn != humanInfo.playerSn)
                    {
                        m_cfgPlayer = ConfPlayer.Get(humanInfo.playerSn);
                    }
                }
                return m_cfgPlayer;
            }
        }

        [DoNotToLuaAttribute]
        private long m_battleId;
        public long BattleID
        {
            get
            {
                return m_battleId;
            }
            set
            {
                m_battleId = value;
            }
        }

        public int GodhoodSn
        {
            get
            {
                return 0;
            }
        }

        [DoNotToLuaAttribute]
        private int m_accountId;
        public int AccountID
        {
            get
            {
                return m_accountId;
            }
            set
            {
                m_accountId = value;
            }
        }

        [DoNotToLuaAttribute]
        private int m_playerDbId;
        public int PlayerDbID
        {
            get
            {
                return m_playerDbId;
            }
            set
            {
                m_playerDbId = value;
            }
        }

        [DoNotToLuaAttribute]
        private string m_serverName;
        public string ServerName
        {
            get
            {
                return m_serverName;
            }
            set
            {
                m_serverName = value;
            }
        }

        [DoNotToLuaAttribute]
        private bool m_hasHome;
        public bool HasHome
        {
            get
            {
                return m_hasHome;
            }
            set
            {
                m_hasHome = value;
            }
        }

        /// <summary>
        /// Clears per-session data while leaving handler registration to Init and DeInit. DeployIdx
        /// goes back to 1, the same starting value Init uses.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            clearNewUnlockMod();
            humanInfo = null;
            m_cfgPlayer = null;
            AccountID = 0;
            PlayerDbID = 0;
            AccountCode = string.Empty;
            HasHome = false;
            m_dictModRed.Clear();
            m_dictDeploy.Clear();
            DeployIdx = 1;
        }

        public override void Init()
        {
            base.Init();
            // Must run before any handler fires, because the buy code reads humanInfo through
            // Instance.
            Instance = this;
            DeployIdx = 1;
            MsgHandler.Reg(msg.MsgDef.SCModUnlock, OnSCModUnlock);
            MsgHandler.Reg(msg.MsgDef.SCLevelChange, OnSCLevelChange);
            MsgHandler.Reg(msg.MsgDef.SCMoneyInfoChange, OnSCMoneyInfoChange);
            MsgHandler.Reg(msg.MsgDef.SCDailyCostBuyChange, OnSCDailyCostBuyChange);
            MsgHandler.Reg(msg.MsgDef.SCDailyActBuy, OnSCDailyActBuy);
            MsgHandler.Reg(msg.MsgDef.SCModRed, OnSCModRed);
            MsgHandler.Reg(msg.MsgDef.SCWeaponDeploy, OnSCWeaponDeploy);
            MsgHandler.Reg(msg.MsgDef.SCOpenWeaponDeploy, OnSCOpenWeaponDeploy);
        }

        

        /// <summary>
        /// Unregisters exactly the handlers that Init registered, using the same delegates, so Init
        /// and DeInit must stay paired.
        /// </summary>
        public override void DeInit()
        {
            base.DeInit();
            MsgHandler.UnReg(msg.MsgDef.SCModUnlock, OnSCModUnlock);
            MsgHandler.UnReg(msg.MsgDef.SCLevelChange, OnSCLevelChange);
            MsgHandler.UnReg(msg.MsgDef.SCMoneyInfoChange, OnSCMoneyInfoChange);
            MsgHandler.UnReg(msg.MsgDef.SCDailyCostBuyChange, OnSCDailyCostBuyChange);
            MsgHandler.UnReg(msg.MsgDef.SCDailyActBuy, OnSCDailyActBuy);
            MsgHandler.UnReg(msg.MsgDef.SCModRed, OnSCModRed);
            MsgHandler.UnReg(msg.MsgDef.SCWeaponDeploy, OnSCWeaponDeploy);
            MsgHandler.UnReg(msg.MsgDef.SCOpenWeaponDeploy, OnSCOpenWeaponDeploy);
        }

        private void OnSCOpenWeaponDeploy(object data)
        {
            var ret = data as SCOpenWeaponDeploy;
            // Views listen for the same event as for deploy edits, so they rebuild their list with
            // the new plan number.
            this.DeployIdx = ret.deployNum;
            Messenger.Broadcast(CityMessageType.OnOpenNewCampDepolyList);
        }

        private void OnSCWeaponDeploy(object data)
        {
            var ret = data as SCWeaponDeploy;
            for (int i = 0; i < ret.info.Count; i++)
            {
                var item = ret.info[i];
                // When the server confirms the plan currently being edited, the local copy is
                // dropped so that reads return the confirmed data. ClearUnSavedDeploy broadcasts
                // too, so that case raises the refresh event twice.
                if (m_UnSavedDeploy != null && item.num == m_UnSavedDeploy.num)
                    ClearUnSavedDeploy();
                m_dictDeploy[item.num] = item;
            }
            Messenger.Broadcast(CityMessageType.OnOpenNewCampDepolyList);
        }

        [DoNotToLua]
        public DDeploy UnsavedDeploy
        {
            get
            {
                return m_UnSavedDeploy;
            }
        }

        /// <summary>
        /// Decides the red dot for the current deploy plan. It returns true when a slot is empty
        /// and some activated horse is not placed in any slot of this plan, or when the skill
        /// module allows more skills than the plan holds and a cloak skill from the current cloak
        /// sn downward is missing. Otherwise it returns false.
        /// </summary>
        public bool DeployIsRed()
        {
            //没开放都不能编辑
            if (!HasFun(EMod.ModHumanDeploy))
                return false;

            // Returns the unsaved copy when it belongs to DeployIdx, so pending edits affect the
            // red dot.
            DDeploy ddeploy = GetDeploy();

            //是否有空武器
            List<DHorse> allHorse = HorseModel.Instance.AllHorse;
            bool hasEmptyWeapon = false;
            // Read once; its order is the number of assist slots the module allows.
            DModInfo moduleAssist = GetModInfo(EMod.ModAssistDeploy);
            // The scan stops at the first empty slot. A slot is empty when its main horse is
            // missing or has sn 0, when the assist module allows more slots than the weapon holds,
            // or when an assist entry has sn 0.
            for (int i = 0; i < ddeploy.info.Count; i++)
            {
                var item = ddeploy.info[i];
                if (item.horse == null || item.horse.horseSn == 0)
                {
                    //出战武器位空了就是
                    hasEmptyWeapon = true;
                    break;
                }
                if (HasFun(EMod.ModAssistDeploy))
                {
                    //判断未做上的武器
                    if (moduleAssist != null && moduleAssist.order > item.assist.Count)
                    {
                        //未开放出战位,且出战数据达到上限
                        hasEmptyWeapon = true;
                        break;
                    }
                    for (int index = 0; index < item.assist.Count; index++)
                    {
                        if (item.assist[index].horseSn == 0)
                        {
                            hasEmptyWeapon = true;
                            break;
                        }
                    }
                    if (hasEmptyWeapon)
                        break;
                }
            }
            //如果有空位且有马未上阵
            if (hasEmptyWeapon)
            {
                // Each activated horse is checked against every main and assist slot of the plan.
                // The first horse found in none of them makes the result true.
                for (int i = 0; i < allHorse.Count; i++)
                {
                    var item = allHorse[i];
                    if (!item.isActivate)
                        continue;
                    int horseSn = item.horseSn;
                    //判断只要出现一个武器没上马的就是红点
                    bool fla = false;
                    for (int idx = 0; idx < ddeploy.info.Count; idx++)
                    {
                        var itemDeploy = ddeploy.info[idx];
                        if (itemDeploy.horse != null && itemDeploy.horse.horseSn == horseSn)
                        {
                            fla = true;
                            break;
                        }
                        if (HasFun(EMod.ModAssistDeploy))
                        {
                            for (int k = 0; k < itemDeploy.assist.Count; k++)
                            {
                                if (itemDeploy.assist[k].horseSn == horseSn)
                                {
                                    fla = true;
                                    break;
                                }
                            }
                            if (fla)
                                break;
                        }
                    }
                    if (!fla)
                    {
                        return true;
                    }
                }
            }

            //是否有符文武器没学
            DModInfo moduleSkill = GetModInfo(EMod.ModCloakSkillDeploy);
            // Only checked when the skill module allows more skill slots than the plan holds. With
            // order 3 and two skills the check runs, while with order 2 and two skills it is
            // skipped.
            if (moduleSkill != null && moduleSkill.order > ddeploy.skillSn.Count)
            {
                //未开放符文栏位,且符文数据达到上限
                int curSkillSn = MedalModel.Instance.CloakInfo.sn;
                //找出当前符文里已开放的heji
                List<int> lstEnableSkillSn = new List<int>();
                // Walks the cloak sn down to 1, looking each one up in ConfCloakTransform. Rows
                // that are missing or have skillSn 0 are skipped, and any skill not yet in the
                // plan makes the result true.
                for (; curSkillSn > 0 ; curSkillSn--)
                {
                    ConfCloakTransform cfgCloakTransForm = ConfCloakTransform.Get(curSkillSn);
                    if (cfgCloakTransForm != null && cfgCloakTransForm.skillSn > 0)
                    {
                        //查看是否已有
                        bool isExitst = false;
                        for (int i = 0; i < ddeploy.skillSn.Count; i++)
                        {
                            if (ddeploy.skillSn[i] == cfgCloakTransForm.skillSn)
                            {
                                isExitst = true;
                                break;
                            }
                        }
                        if (!isExitst)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// horseIdx 1 sets the weapon's main horse, and 2 or higher sets assist slot horseIdx-2.
        /// The horse is first removed from every other slot of the plan so that it appears only
        /// once.
        /// </summary>
        public void SetDeployHorse(int deployIdx, int weaponType, int horseIdx, int horseSn)
        {
            if (m_UnSavedDeploy == null || m_UnSavedDeploy.num != deployIdx)
            {
                bool isUnSaved;
                var dep = this.GetDeploy(deployIdx, out isUnSaved);
                // The deep clone keeps edits out of the confirmed plan in m_dictDeploy until the
                // server sends it back.
                m_UnSavedDeploy = GeneralUtils.DeepClone(dep);
            }
            for (int i = 0; i < m_UnSavedDeploy.info.Count; i++)
            {
                var item = m_UnSavedDeploy.info[i];
                if (item.horse == null)
                {
                    // Creates a main slot when it is missing, so the sn comparison and the later
                    // assignment below never meet null.
                    item.horse = new DHorseScore();
                }
                if (item.horse.horseSn == horseSn)
                {
                    //把这匹马从这个戎装分出来
                    item.horse.horseSn = 0;
                    item.horse.score = 0;
                }
                for (int j = 0; j < item.assist.Count; j++)
                {
                    var assistItem = item.assist[j];
                    if (assistItem.horseSn == horseSn)
                    {
                        //把这匹马从这个戎装分出来
                        assistItem.horseSn = 0;
                        assistItem.score = 0;
                    }
                }
                if (item.weaponType == weaponType)
                {
                    if (horseIdx == 1)
                    {
                        item.horse.horseSn = horseSn;
                        item.horse.score = HorseModel.Instance.GetHorseScore(horseSn);
                    }
                    else
                    {
                        int idx = horseIdx - 2;
                        // When idx is beyond the current assist list, the horse is appended at the
                        // end rather than placed at idx. For example, with one assist entry,
                        // horseIdx 4 adds a second entry instead of a third.
                        if (idx < item.assist.Count)
                        {
                            item.assist[idx].horseSn = horseSn;
                            item.assist[idx].score = HorseModel.Instance.GetHorseScore(horseSn);
                        }
                        else
                        {
                            DHorseScore assistItem = new DHorseScore();
                            assistItem.horseSn = horseSn;
                            assistItem.score = HorseModel.Instance.GetHorseScore(horseSn);
                            item.assist.Add(assistItem);
                        }
                    }
                }
            }
            Messenger.Broadcast(CityMessageType.OnOpenNewCampDepolyList);
        }

        /// <summary>
        /// idx is one-based. The skill is cleared from every slot of the plan first, so it occupies
        /// one slot at most.
        /// </summary>
        public void SetDeploySkill(int deployIdx, int idx, int skillSn)
        {
            if (m_UnSavedDeploy == null || m_UnSavedDeploy.num != deployIdx)
            {
                bool isUnSaved;
                var dep = this.GetDeploy(deployIdx, out isUnSaved);
                m_UnSavedDeploy = GeneralUtils.DeepClone(dep);
            }
            //把这个技能从其他位置删除
            for (int i = 0; i < m_UnSavedDeploy.skillSn.Count; i++)
            {
                int skillItemSn = m_UnSavedDeploy.skillSn[i];
                if (skillItemSn == skillSn)
                {
                    //清空该栏位
                    m_UnSavedDeploy.skillSn[i] = 0;
                }
            }

            // For example, with three slots, idx 2 writes skillSn[1] and idx 4 appends a fourth
            // slot. idx 0 matches no slot and changes nothing, apart from the clearing above.
            if (idx <= m_UnSavedDeploy.skillSn.Count)
            {
                for (int i = 0; i < m_UnSavedDeploy.skillSn.Count; i++)
                {
                    if (i + 1 == idx)
                    {
                        //设置该栏位
                        m_UnSavedDeploy.skillSn[i] = skillSn;
                    }
                }
            }
            else
            {
                //加一个新的栏位
                m_UnSavedDeploy.skillSn.Add(skillSn);
            }
            Messenger.Broadcast(CityMessageType.OnOpenNewCampDepolyList);
        }

        /// <summary>
        /// 获取当前的出战方案
        /// </summary>
        /// <returns></returns>
        [DoNotToLuaAttribute]
        public DDeploy GetDeploy()
        {
            bool isUnSaved;
            return GetDeploy(DeployIdx, out isUnSaved);
        }

        /// <summary>
        /// 清空未存储数据
        /// </summary>
        [DoNotToLuaAttribute]
        public void ClearUnSavedDeploy()
        {
            m_UnSavedDeploy = null;
            Messenger.Broadcast(CityMessageType.OnOpenNewCampDepolyList);
        }

        /// <summary>
        /// 获取将领方案, 优先使用未存储数据
        /// </summary>
        /// <param name="idx"></param>
        /// <param name="unSaved">是否传出的是未存储数据</param>
        /// <returns></returns>
        [DoNotToLuaAttribute]
        public DDeploy GetDeploy(int idx, out bool unSaved)
        {
            // Checks the unsaved copy first, so callers see pending edits for the plan being
            // edited.
            bool result = (m_UnSavedDeploy != null && m_UnSavedDeploy.num == idx);

            unSaved = result;
            if (result)
            {
                return m_UnSavedDeploy;
            }
            DDeploy info = null;
            // A plan the server has not sent is built fresh with one entry per weapon and is not
            // stored, so each call returns a new object.
            if (!m_dictDeploy.TryGetValue(idx, out info))
            {
                info = new DDeploy();
                info.num = idx;
                var weaponLst = WeaponsModel.Instance.AllWeapons();
                for (int i = 0; i < weaponLst.Count; i++)
                {
                    DWeapon item = weaponLst[i];
                    DWeaponDeploy wd = new DWeaponDeploy();
                    wd.weaponSn = item.sn;
                    wd.weaponType = item.type;
                    info.info.Add(wd);
                }
            }
            return info;
        }

        /// <summary>
        /// Adds each sn and order pair that is not yet present, and records it as newly unlocked.
        /// The deletions run after the additions, so a pair listed in both ends up removed,
        /// although it stays in newUnlockMod.
        /// </summary>
        private void OnSCModUnlock(object data)
        {
            var ret = data as SCModUnlock;
            for (int i = 0; i < ret.snList.Count; i++)
            {
                var item = ret.snList[i];
                if (!ContainsMod(item))
                {
                    m_lstNewUnlockMod.Add(item);
                    humanInfo.modUnlockSnList.Add(item);
                }
            }
            for (int i = 0; i < ret.delList.Count; i++)
            {
                DelMod(ret.delList[i]);
            }
            Messenger.Broadcast(CityMessageType.OnModUnlock);
        }

        private void OnSCModRed(object data)
        {
            var ret = data as SCModRed;

            List<int> lstModRed = new List<int>();

            // The first message for a module stores its args list as is, whatever hasRed says.
            // Later messages add args when hasRed is true and remove them otherwise, without
            // creating duplicates.
            if (!m_dictModRed.TryGetValue(ret.mod, out lstModRed))
            {
                m_dictModRed[ret.mod] = ret.args;
            }
            else
            {
                if (ret.hasRed)
                {
                    for (int i = 0; i < ret.args.Count; i++)
                    {
                        if (!lstModRed.Contains(ret.args[i]))
                            lstModRed.Add(ret.args[i]);
                    }
                }
                else
                {
                    for (int i = 0; i < ret.args.Count; i++)
                    {
                        if (lstModRed.Contains(ret.args[i]))
                            lstModRed.Remove(ret.args[i]);
                    }
                }
            }

            Messenger.Broadcast(CityMessageType.OnModRedChange);
        }

        /// <summary>
        /// Returns the stored list itself, or null for a module that has had no message, so callers
        /// must check for null and should not change it.
        /// </summary>
        [DoNotToLuaAttribute]
        public List<int> ModHasRed(EMod mod)
        {
            List<int> lstModRed = null;
            m_dictModRed.TryGetValue(mod, out lstModRed);
            return lstModRed;
        }

        /// <summary>
        /// Opens the stamina purchase dialog showing the remaining buys and the cost of the next
        /// buy. Setting m_IsInBuyAct makes the buy-count handlers reopen the dialog with fresh
        /// numbers after each purchase.
        /// </summary>
        public void BuyAct()
        {
            ConfSysMsg cfgSysMsg = ConfSysMsg.Get(39);
            ConfSysMsg cfgBuyTip2 = ConfSysMsg.Get(40);
            int intMand = ActMaxBuy();
            int maxBuywork = intMand - Instance.humanInfo.dDailyCostBuy.dailyActBuyNum;
            string strBuyTip2 = string.Format(cfgBuyTip2.data, maxBuywork);
            int intCostGold = GetActCost();
            PopupManager.ShowBuyDialog(cfgSysMsg.title, intCostGold.ToString(), string.Format(cfgSysMsg.data, GlobalParamConfig.RandomRepActBuyValue), strBuyTip2, OnBuyClick, OnCancelBuy);
            m_IsInBuyAct = true;
        }

        /// <summary>
        /// 体力每天最大购买次数
        /// </summary>
        /// <returns></returns>
        [DoNotToLuaAttribute]
        public int ActMaxBuy()
        {
            // playerType is used directly as the index into the per-type daily limits. The entry
            // is parsed with int.Parse, which throws if the text is not a number.
            int intI = Instance.humanInfo.playerType;
            string strCoin = GlobalParamConfig.RandomRepActDayBuyMax[intI];
            int intMand = int.Parse(strCoin);
            return intMand;
        }

        /// <summary>
        /// 体力购买花费
        /// </summary>
        /// <returns></returns>
        private int GetActCost()
        {
            int costComCoins = 0;
            // Returns the cost of the first key, in the dictionary's own key order, that is
            // greater than today's buy count. For example, with keys 1, 3 and 5 in that order and
            // two buys made, it returns the cost for key 3.
            Dictionary<int, int>.KeyCollection dic = GlobalParamConfig.RandomRepActBuyCostGold.Keys;
            foreach (int item in dic)
            {
                if (Instance.humanInfo.dDailyCostBuy.dailyActBuyNum < item)
                {
                    costComCoins = GlobalParamConfig.RandomRepActBuyCostGold[item];
                    return costComCoins;
                }
            }
            // When no key is greater than the count, it falls back to the entry keyed by the daily
            // limit; that key must exist or the lookup throws.
            int maxCountBuyCost = ActMaxBuy();
            costComCoins = GlobalParamConfig.RandomRepActBuyCostGold[maxCountBuyCost];
            return costComCoins;
        }

        /// <summary>
        /// Checks the daily limit and the gold on the client before sending the request. The
        /// server's reply arrives in OnSCDailyActBuy.
        /// </summary>
        private void OnBuyClick()
        {
            int maxbuy = ActMaxBuy();
            int left = maxbuy - Instance.humanInfo.dDailyCostBuy.dailyActBuyNum;
            if (left <= 0)
            {
                PopupManager.ShowTips(41);
                return;
            }
            int click = GetActCost();
            if (click > Instance.humanInfo.money.Gold)
            {
                PopupManager.ShowTips(5002);
                return;
            }
            CSDailyActBuy csm = new CSDailyActBuy();
            ConnectAPI.QueuePacket(csm);
        }

        /// <summary>
        /// The only place the reopen flag is cleared, apart from nothing else in this class.
        /// </summary>
        private void OnCancelBuy()
        {
            m_IsInBuyAct = false;
        }

        private void OnSCDailyCostBuyChange(object data)
        {
            // Ignores the message before humanInfo exists, unlike OnSCDailyActBuy, which reads
            // humanInfo through Instance without a check.
            if (humanInfo == null)
                return;
            var ret = data as SCDailyCostBuyChange;
            humanInfo.dDailyCostBuy = ret.dDailyCostBuy;
            if (m_IsInBuyAct)
            {
                BuyAct();
            }
        }

        [DoNotToLua]
        private bool m_IsInBuyAct;

        private void OnSCDailyActBuy(object data)
        {

            var ret = data as SCDailyActBuy;
            // Stores the server's total buy count, and then reopens the dialog when a buy is still
            // in progress, so that the remaining count and the cost are recalculated.
            Instance.humanInfo.dDailyCostBuy.dailyActBuyNum = ret.numBuyed;
            if (m_IsInBuyAct)
            {
                BuyAct();
            }
        }

        private bool ContainsMod(DModInfo mod)
        {
            for (int i = 0; i < humanInfo.modUnlockSnList.Count; i++)
            {
                DModInfo unlockMod = humanInfo.modUnlockSnList[i];
                // A module entry matches only when both its sn and its order are equal, so
                // different orders of one module are separate entries.
                if (mod.sn == unlockMod.sn && mod.order == unlockMod.order)
                    return true;
            }
            return false;
        }

        private void DelMod(DModInfo mod)
        {
            for (int i = 0; i < humanInfo.modUnlockSnList.Count; i++)
            {
                DModInfo unlockMod = humanInfo.modUnlockSnList[i];
                if (mod.sn == unlockMod.sn && mod.order == unlockMod.order)
                {
                    // Removes only the first matching entry and returns, so a duplicated pair
                    // loses one copy per delete.
                    humanInfo.modUnlockSnList.RemoveAt(i);
                    return;
                }
            }
        }

        private void OnSCLevelChange(object data)
        {
            // The old level is read before it is overwritten, and it is sent as the second
            // argument after the new level.
            var befLevel = humanInfo.level;
            var ret = data as SCLevelChange;
            humanInfo.level = ret.level;
            Messenger<int, int>.Broadcast(CityMessageType.OnLevelChange, ret.level, befLevel);
        }

        private void OnSCMoneyInfoChange(object data)
        {
            if (humanInfo == null)
                return;
            // The exp is captured before the money record is replaced, so OnExpChange fires only
            // when exp actually changed. The red-dot event is raised on every money update.
            var befExp = humanInfo.money.Exp;
            var ret = data as SCMoneyInfoChange;
            humanInfo.money = ret.money;
            Messenger.Broadcast(CityMessageType.OnMoneyChange);
            Messenger.Broadcast(CityMessageType.OnModRedChange);
            if (ret.money.Exp != befExp)
                Messenger.Broadcast(CityMessageType.OnExpChange);
        }

    }
}
