/*
 * Controls the personal-attribute panel, which has a player page and a setup page. The player page
 * shows name, level, experience, combat value and attribute breakdowns. The setup page edits up to
 * three deployments of weapons, horses and skills. Opening the panel queues a property request,
 * and the reply stored by OnSCHumanPropChange gates readiness; OnPanelShow then fills both pages
 * and loads a player model. Deployment edits go through PlayerModel.GetDeploy for the slot picked
 * by the three setup toggles, and SetDeployInfo redraws the setup page from the result. Hiding the
 * panel drops the cached reply, the unsaved deployment and the model, so each opening starts
 * fresh.
 */
using msg;
using System;
using System.Collections.Generic;
using UniCore;
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    /// <summary>
    /// 个人属性界面控制类
    /// </summary>
    public class PlayerAttrCtrl : BaseCtrl
    {
        private PlayerAttrPanel m_panel;                //!< 界面对象
        private SCHumanPropChange m_HumanProp;          //!< 个人属性

        /// <summary>
        /// Set through PlayerModel.GetDeploy's out parameter in OnDeployChange and ShowSkillTips.
        /// SetDeployInfo reads it to choose between the save button and the enable button or
        /// enabled marker.
        /// </summary>
        private bool m_HasChange;

        #region 基本接口
        public override void Init()
        {
            base.Init();

            // Reset here and again in OnPanelShow; it only becomes true after a GetDeploy call
            // reports it.
            m_HasChange = false;

            // These registrations are paired with the UnReg and RemoveListener calls in DeInit,
            // which must use the same ids and callbacks.
            MsgHandler.Reg(1140, OnSCHumanPropChange);
            Messenger.AddListener(1702, OnDeployChange);

            // 'as' yields null if Panel is not a PlayerAttrPanel, and every later m_panel access
            // would then throw.
            m_panel = this.Panel as PlayerAttrPanel;
        }
        public override void DeInit()
        {
            base.DeInit();

            // Mirrors the two registrations in Init.
            MsgHandler.UnReg(1140, OnSCHumanPropChange);
            Messenger.RemoveListener(1702, OnDeployChange);
        }

        
        /// <summary>
        /// 个人属性变化
        /// </summary>
        private void OnSCHumanPropChange(object data)
        {
            // Stores the reply. A value of another type becomes null through 'as', which keeps
            // IsPanelDataReady false.
            this.m_HumanProp = data as SCHumanPropChange;
        }
        /// <summary>
        /// 请求数据
        /// </summary>
        public override bool RequestPanelData(object data)
        {
            // Sends an empty request. The result arrives later through OnSCHumanPropChange, not
            // here, so returning true only means the request was queued.
            CSHumanProp msg = new CSHumanProp();
            ConnectAPI.QueuePacket(msg);

            return true;
        }
        /// <summary>
        /// 数据是否已经准备好
        /// </summary>
        public override bool IsPanelDataReady()
        {
            // OnPanelShow dereferences m_HumanProp's property lists, so the panel must not be
            // shown until this is true. OnPanelHide nulls the field, so every reopening waits for
            // a fresh reply.
            return this.m_HumanProp != null;
        }
        /// <summary>
        /// 界面显示
        /// </summary>
        public override void OnPanelShow(object data)
        {
            base.OnPanelShow(data);

            // Always opens on the player page; SetLayer reads this toggle to activate the matching
            // page.
            m_panel.tglPlayer.isOn = true;
            this.m_HasChange = false;
            SetLayer();

            DHuman info = PlayerModel.Instance.humanInfo;
            
            m_panel.txtName.text = info.name;
            m_panel.txtLevel.text = info.level.ToString();
            m_panel.txtId.text = info.id.ToString();
            // League, sworn, renown and title texts are cleared rather than filled.
            m_panel.txtLeague.text = string.Empty;
            m_panel.txtSworn.text = string.Empty;
            m_panel.txtRenown.text = string.Empty;
            m_panel.txtTitleName.text = string.Empty;
            m_panel.txtFightVal.text = info.combat.ToString();

            ConfLevelUp confLvUp = ConfLevelUp.Get(info.level);
            if (confLvUp != null)
            {
                m_panel.txtExp.text = info.money.Exp + "/" + confLvUp.expUpgrade;
                // Multiplying by 1.0f first keeps integer operands from truncating: 300 exp
                // against an expUpgrade of 1200 gives a fill of 0.25 instead of 0.
                m_panel.proExp.fillAmount = 1.0f * info.money.Exp / confLvUp.expUpgrade;
            }
            else
            {
                // With no level config for the current level, the text is blank and the bar is
                // drawn full.
                m_panel.txtExp.text = string.Empty;
                m_panel.proExp.fillAmount = 1;
            }
            
            // Only max HP, attack and defence are listed, in that order. Each is taken from the
            // player's own prop block and wrapped with a second argument of 0.
            List<EquipProbData> attrlist = new List<EquipProbData>();

            DPropValue hpmax = new DPropValue();
            hpmax.type = EProp.HpMax;
            hpmax.value = info.prop.HpMax;
            attrlist.Add(new EquipProbData(hpmax, 0));

            DPropValue atk = new DPropValue();
            atk.type = EProp.Atk;
            atk.value = info.prop.Atk;
            attrlist.Add(new EquipProbData(atk, 0));

            DPropValue def = new DPropValue();
            def.type = EProp.Def;
            def.value = info.prop.Def;
            attrlist.Add(new EquipProbData(def, 0));

            m_panel.lstAttrs.UpdateData(attrlist);

            // The level entry is always first. The equipment, weapon, horse and cloak entries
            // follow in that order, each added only when its list is non-empty, so the tips list
            // has one to five rows.
            List<PlayerAttrData> datalist = new List<PlayerAttrData>();
            PlayerAttrData data0 = new PlayerAttrData();
            data0.strName = SysMsgManager.GetMsg(25001);
            data0.props = m_HumanProp.levelProp;
            datalist.Add(data0);
            if (m_HumanProp.equipProp.Count > 0)
            {
                PlayerAttrData data1 = new PlayerAttrData();
                data1.strName = SysMsgManager.GetMsg(25000);
                data1.props = m_HumanProp.equipProp;
                datalist.Add(data1);
            }
            if (m_HumanProp.weaponProp.Count > 0)
            {
                PlayerAttrData data1 = new PlayerAttrData();
                data1.strName = SysMsgManager.GetMsg(25002);
                data1.props = m_HumanProp.weaponProp;
                datalist.Add(data1);
            }
            if (m_HumanProp.horseProp.Count > 0)
            {
                PlayerAttrData data1 = new PlayerAttrData();
                data1.strName = SysMsgManager.GetMsg(25003);
                data1.props = m_HumanProp.horseProp;
                datalist.Add(data1);
            }
            if (m_HumanProp.cloakProp.Count > 0)
            {
                PlayerAttrData data2 = new PlayerAttrData();
                data2.strName = SysMsgManager.GetMsg(25004);
                data2.props = m_HumanProp.cloakProp;
                datalist.Add(data2);
            }
            m_panel.lstTipsAttrs.UpdateData(datalist);

            // Turns on the toggle of the currently active deployment. If DeployIdx is outside 1 to
            // 3, no toggle is on and GetSelectedIdx falls back to 0.
            m_panel.tglSetup1.isOn = PlayerModel.Instance.DeployIdx == 1;
            m_panel.tglSetup2.isOn = PlayerModel.Instance.DeployIdx == 2;
            m_panel.tglSetup3.isOn = PlayerModel.Instance.DeployIdx == 3;

            //如果在新手引导中，不进行任何操作
            if (!Singleton<GuideManager>.Instance.isInGuide)
            {
                // Refreshes the setup page for the toggled deployment. While a guide is running
                // this is skipped, and the setup page keeps whatever it showed before.
                OnDeployChange();
            }

            // Creates the model the first time after a hide; otherwise only resets its rotation.
            LoadShowEntity();
        }
        #endregion

        #region 武器技能点击

        #region 武器技能1
        /// <summary>
        /// 武器技能1点击
        /// </summary>
        public void OnWeaponSkill1Click()
        {
            bool hasChange;
            // The out flag goes into a local and is discarded, so unlike ShowSkillTips this leaves
            // m_HasChange untouched.
            DDeploy deploy = PlayerModel.Instance.GetDeploy(this.GetSelectedIdx(), out hasChange);
            // Needs at least one weapon row for the first button; the second button checks for
            // two.
            if (deploy == null || deploy.info.Count < 1)
            {
                return;
            }

            // The first row's weaponType selects the owned weapon whose skill tips are opened.
            DWeapon weapon = WeaponsModel.Instance.GetWeapon(deploy.info[0].weaponType);
            Singleton<PanelManager>.Instance.Open<WeaponSkillTipsPanel>(weapon);
        }
        #endregion

        #region 武器技能2
        /// <summary>
        /// 武器技能2点击
        /// </summary>
        public void OnWeaponSkill2Click()
        {
            bool hasChange;
            DDeploy deploy = PlayerModel.Instance.GetDeploy(this.GetSelectedIdx(), out hasChange);
            if (deploy == null || deploy.info.Count < 2)
            {
                return;
            }

            DWeapon weapon = WeaponsModel.Instance.GetWeapon(deploy.info[1].weaponType);
            Singleton<PanelManager>.Instance.Open<WeaponSkillTipsPanel>(weapon);
        }
        #endregion

        #endregion


        #region 关闭按钮点击
        public void OnCloseClick()
        {
            if (Singleton<GuideManager>.Instance.isInGuide)
            {
                // Advances the running guide before closing. OnSaveClick, OnHorse21Click and
                // OnTabChange advance the same guide with other step numbers.
                Singleton<GuideManager>.Instance.PlayNext(8, 5);
            }
            ClosePanel();
        }
        #endregion

        #region 战马技能点击

        #region 战马技能点击
        /// <summary>
        /// 战马点击
        /// </summary>
        /// <param name="weaponIdx"></param>
        /// <param name="horseIdx"></param>
        private void ShowHorseSkillTips(int weaponIdx, int horseIdx)
        {
            int selIdx = this.GetSelectedIdx();

            bool hasChange;
            DDeploy deploy = PlayerModel.Instance.GetDeploy(selIdx, out hasChange);

            int horseSn = 0;
            // horseIdx 1 is the main horse, and 2 or 3 map to assist[0] or assist[1]. weaponIdx
            // picks the weapon row, so OnHorseSkill22Click passes (1, 2) and reads
            // deploy.info[1].assist[0].
            if (horseIdx == 1)
            {
                horseSn = deploy.info[weaponIdx].horse.horseSn;
            }
            else
            {
                horseSn = deploy.info[weaponIdx].assist[horseIdx - 2].horseSn;
            }

            DHorse horse = HorseModel.Instance.GetHorse(horseSn);
            Singleton<PanelManager>.Instance.Open<HorseSkillDescPanel>(new HorseSkillShowData() { horse = horse, showNext = false });
        }


        #endregion

        #region 战马技能2
        /// <summary>
        /// 战马技能2
        /// </summary>
        public void OnHorseSkill21Click()
        {
            // Handler names give the weapon row plus one, then the slot: 21 is row 1's main horse,
            // and 22 and 23 are its two assist horses.
            this.ShowHorseSkillTips(1, 1);
        }

        /// <summary>
        /// 战马技能3
        /// </summary>/
        public void OnHorseSkill22Click()
        {
            this.ShowHorseSkillTips(1, 2);
        }

        /// <summary>
        /// 战马技能3
        /// </summary>
        public void OnHorseSkill23Click()
        {
            this.ShowHorseSkillTips(1, 3);
        }
        #endregion

        #region 战马技能3
        /// <summary>
        /// 战马技能3
        /// </summary>/
        public void OnHorseSkill13Click()
        {
            // Row 0's second assist slot, read from deploy.info[0].assist[1].
            this.ShowHorseSkillTips(0, 3);
        }
        #endregion

        #region 战马技能2
        /// <summary>
        /// 战马技能2
        /// </summary>
        public void OnHorseSkill12Click()
        {
            this.ShowHorseSkillTips(0, 2);
        }
        #endregion

        #endregion

        #region 战技（斗技）点击

        #region 战技1
        /// <summary>
        /// 战技1
        /// </summary>
        public void OnSkill2TipsClick()
        {
            // The tips buttons pass zero-based slots (Skill1 gives 0, Skill2 gives 1, Skill3 gives
            // 2), whereas the selection handlers pass one-based slots to SelectSkill.
            this.ShowSkillTips(1);
        }
        #endregion

        #region 战技2
        /// <summary>
        /// 战技2
        /// </summary>
        public void OnSkill3TipsClick()
        {
            this.ShowSkillTips(2);
        }
        #endregion

        #region 战技3
        /// <summary>
        /// 战技3
        /// </summary>
        public void OnSkill1TipsClick()
        {
            this.ShowSkillTips(0);
        }



        private void ShowSkillTips(int idx)
        {
            // Passing the field as the out argument overwrites m_HasChange with the flag for the
            // current selection, which SetDeployInfo later reads.
            DDeploy deploy = PlayerModel.Instance.GetDeploy(this.GetSelectedIdx(), out m_HasChange);
            // Slots beyond the deployment's skill list are ignored without any tip.
            if (idx >= deploy.skillSn.Count)
            {
                return;
            }
            MedalModel.Instance.ShowSkillTips(deploy.skillSn[idx]);
        }

        #endregion

        #endregion

        #region 战技（斗技）选择

        #region 战马技能1
        /// <summary>
        /// 战马技能
        /// </summary>
        public void OnHorseSkill11Click()
        {
            this.ShowHorseSkillTips(0, 1);

        }
        #endregion

        #region 战技3
        /// <summary>
        /// 战技3
        /// </summary>
        public void OnSkill3Click()
        {
            this.SelectSkill(3);
        }
        #endregion

        #region 战技2
        /// <summary>
        /// 战技2
        /// </summary>
        public void OnSkill2Click()
        {
           this.SelectSkill(2);
        }
        #endregion

        #region 战技1
        /// <summary>
        /// 战技1
        /// </summary>
        public void OnSkill1Click()
        {
            this.SelectSkill(1);
        }

        private void SelectSkill(int idx)
        {
            // idx is one-based and doubles as the unlock level checked against the cloak skill
            // module. A locked slot shows its unlock description and opens nothing.
            if (!PlayerModel.Instance.HasFun(EMod.ModCloakSkillDeploy, idx))
            {
                PopupManager.ShowTips(PlayerModel.Instance.GetUnlockDesc(EMod.ModCloakSkillDeploy, idx));
                return;
            }
            int selIdx = this.GetSelectedIdx();
            // The selection panel receives the deployment index and the one-based slot, in that
            // order.
            Singleton<PanelManager>.Instance.Open<SelectSkillPanel>(new int[] { selIdx, idx });
        }
        #endregion


        #endregion

        #region 保存按钮点击
        /// <summary>
        /// 保存按钮点击
        /// </summary>
        public void OnSaveClick()
        {
            if (Singleton<GuideManager>.Instance.isInGuide)
            {
                Singleton<GuideManager>.Instance.PlayNext(8, 4);
            }

            // Validation and sending work on PlayerModel's unsaved deployment, not on the
            // deployment chosen by the toggles.
            DDeploy deploy = PlayerModel.Instance.UnsavedDeploy;
            for (int i = 0; i < deploy.info.Count; i++ )
            {
                DWeaponDeploy config = deploy.info[i];

                List<DHorseScore> newAssist = new List<DHorseScore>();
                // Compacts the assist list in place by dropping entries whose horseSn is not
                // positive. For example, [0, 57] becomes [57], so the horse formerly in the third
                // slot moves to the second.
                for (int j = 0; j < config.assist.Count; j++)
                {
                    DHorseScore horse = config.assist[j];
                    if (horse.horseSn>0)
                    {
                        newAssist.Add(horse);
                    }
                }
                config.assist.Clear();
                config.assist.AddRange(newAssist.ToArray());

                // A weapon with assist horses but no main horse blocks the save with a tip. Rows
                // already compacted, including this one, stay compacted after the early return.
                if (newAssist.Count>0 && (config.horse == null || config.horse.horseSn==0))
                {
                    PopupManager.ShowTips(25007);
                    return;
                }
            }

            List<int> skills = new List<int>();
            // Skill slots are compacted the same way: [0, 12, 0] becomes [12], moving the skill
            // into the first slot before sending.
            for (int i = 0; i < deploy.skillSn.Count; i++ )
            {
                int sn = deploy.skillSn[i];
                if (sn > 0)
                {
                    skills.Add(sn);
                }
            }
            deploy.skillSn.Clear();
            deploy.skillSn.AddRange(skills);

            // The whole deployment goes out as the single entry of the message. Nothing here
            // resets m_HasChange or redraws the page.
            CSWeaponDeploy msg = new CSWeaponDeploy();
            msg.info.Add(deploy);
            ConnectAPI.QueuePacket(msg);
        }
        #endregion

        #region 启用按钮点击
        /// <summary>
        /// 启用按钮点击
        /// </summary>
        public void OnEnableClick()
        {
            CSOpenWeaponDeploy msg = new CSOpenWeaponDeploy();
            // Sends the toggled index, which is 0 when no setup toggle is on.
            msg.deployNum = this.GetSelectedIdx();
            ConnectAPI.QueuePacket(msg);
        }
        #endregion

        #region 战马选择

        #region 战马2
        /// <summary>
        /// 战马2
        /// </summary>
        public void OnHorse23Click()
        {
            SelectHorse(1, 3);
        }
        #endregion

        #region 战马1
        /// <summary>
        /// 战马2
        /// </summary>
        public void OnHorse22Click()
        {
            SelectHorse(1, 2);
        }
        #endregion

        #region 战马1
        /// <summary>
        /// 战马1
        /// </summary>
        public void OnHorse21Click()
        {
            SelectHorse(1, 1);
            if (Singleton<GuideManager>.Instance.isInGuide)
            {
                // The guide step advances only after the horse selection panel has been requested.
                Singleton<GuideManager>.Instance.PlayNext(8, 2);
            }
    
        }
        #endregion

        #region 战马3
        /// <summary>
        /// 战马3
        /// </summary>
        public void OnHorse13Click()
        {
            SelectHorse(0, 3);

        }
        #endregion

        #region 战马2
        /// <summary>
        /// 战马2
        /// </summary>
        public void OnHorse12Click()
        {
            SelectHorse(0, 2);
        }
        #endregion

        #region 战马1
        /// <summary>
        /// 战马1
        /// </summary>
        public void OnHorse11Click()
        {
            SelectHorse(0, 1);
        }

        private void SelectHorse(int weaponIdx, int horseIdx)
        {
            // The main slot (horseIdx 1) is never locked. Assist slots 2 and 3 check unlock levels
            // 1 and 2 of the assist module, the same levels SetDeployInfo uses to pick lock or
            // plus sprites.
            if (horseIdx > 1 && !PlayerModel.Instance.HasFun(EMod.ModAssistDeploy, horseIdx-1))
            {
                PopupManager.ShowTips(PlayerModel.Instance.GetUnlockDesc(EMod.ModAssistDeploy, horseIdx-1));
                return;
            }
            int selIdx = this.GetSelectedIdx();

            bool hasChange;
            DDeploy deploy = PlayerModel.Instance.GetDeploy(selIdx, out hasChange);
            int weaponType = 0;
            // weaponType stays 0 when there is no deployment or the row does not exist, so the
            // selection panel still opens.
            if (deploy != null && weaponIdx < deploy.info.Count)
            {
                weaponType = deploy.info[weaponIdx].weaponType;
            }
            // The panel receives the deployment index, the one-based slot and the row's weapon
            // type.
            Singleton<PanelManager>.Instance.Open<SelectHorsePanel>(new int[] { selIdx, horseIdx, weaponType});
        }
        #endregion

        #endregion

        #region 获取当前选择的搭配信息索引
        /// <summary>
        /// 获取当前选择的搭配信息索引
        /// </summary>
        private int GetSelectedIdx()
        {
            // Toggles are checked in the order 1, 2, 3, and the first that is on wins. 0 means
            // none is on, and callers pass it to GetDeploy as is.
            int selIdx = 0;
            if (m_panel.tglSetup1.isOn)
            {
                selIdx = 1;
            }
            else if (m_panel.tglSetup2.isOn)
            {
                selIdx = 2;
            }
            else if (m_panel.tglSetup3.isOn)
            {
                selIdx = 3;
            }
            return selIdx;
        }
        #endregion

        #region 选择当前搭配改变
        public void OnSelectDeployChange(bool arg0)
        {
            // Only the true value triggers a refresh, so a toggle being switched off does not
            // redraw.
            if (arg0)
            {
                this.OnDeployChange();
            }
        }

        private void OnDeployChange()
        {
            // GetDeploy must run before SetDeployInfo, because it refreshes m_HasChange, which
            // decides the save, enable and enabled indicators.
            DDeploy deploy = PlayerModel.Instance.GetDeploy(this.GetSelectedIdx(), out m_HasChange);
            this.SetDeployInfo(deploy);
        }

        //是否有个没布阵的战马
        private bool HasHorse2Deploy(DDeploy deploy)
        {
            // Returns true as soon as one activated horse is missing from every main and assist
            // slot of every weapon in this deployment. Inactive horses are skipped, and an empty
            // horse list gives false.
            List<DHorse> horseList = HorseModel.Instance.AllHorse;
            for (int i = 0; i < horseList.Count; i++)
            {
                DHorse horse = horseList[i];
                if (!horse.isActivate)
                {
                    continue;
                }
                int horseSn = horse.horseSn;
                bool bDeploy = false;
                for (int j = 0; j < deploy.info.Count; j++)
                {
                    DWeaponDeploy weaponDeploy = deploy.info[j];
                    // A match in either the main slot or an assist slot ends the search for this
                    // horse, and the flag then breaks the outer weapon loop as well.
                    if (weaponDeploy.horse != null && weaponDeploy.horse.horseSn == horseSn)
                    {
                        bDeploy = true;
                        break;
                    }
                    for (int k = 0; k < weaponDeploy.assist.Count; k++)
                    {
                        if (weaponDeploy.assist[k].horseSn == horseSn)
                        {
                            bDeploy = true;
                            break;
                        }
                    }
                    if (bDeploy)
                    {
                        break;
                    }
                }
                if (!bDeploy)
                {
                    return true;
                }
            }
            return false;
        }

        //是否有个没布阵的战技
        private bool HasSkill2Deploy(DDeploy deploy)
        {
            DModInfo cloakInfo2 = PlayerModel.Instance.GetModInfo(EMod.ModCloakSkillDeploy);
            // Only looks for a spare skill while the module's order exceeds the number of entries
            // in skillSn. If the list is already that long, or the module info is absent, the
            // result is false.
            if (cloakInfo2 != null && cloakInfo2.order > deploy.skillSn.Count)
            {
                int sn = MedalModel.Instance.CloakInfo.sn;
                List<int> skillSNs = new List<int>();
                // Walks cloak transform ids down from the current cloak's sn to 1. With sn 3 it
                // checks ids 3, 2 and 1, and returns true for the first whose skill is not in
                // skillSn; ids without a config or a skill are passed over.
                while (sn > 0)
                {
                    ConfCloakTransform cloak = ConfCloakTransform.Get(sn);
                    if (cloak != null && cloak.skillSn > 0)
                    {
                        bool bDeploy = false;
                        for (int i = 0; i < deploy.skillSn.Count; i++)
                        {
                            if (deploy.skillSn[i] == cloak.skillSn)
                            {
                                bDeploy = true;
                                break;
                            }
                        }
                        if (!bDeploy)
                        {
                            return true;
                        }
                    }

                    sn--;
                }
            }
            return false;
        }

        private void SetDeployInfo(DDeploy deploy)
        {
            // Marks which of the three deployments is active, independent of the one being viewed.
            m_panel.goDeploy1Enabled.SetActive(PlayerModel.Instance.DeployIdx == 1);
            m_panel.goDeploy2Enabled.SetActive(PlayerModel.Instance.DeployIdx == 2);
            m_panel.goDeploy3Enabled.SetActive(PlayerModel.Instance.DeployIdx == 3);
            m_panel.goSetupRed.SetActive(PlayerModel.Instance.DeployIsRed());

            m_panel.btnSave.gameObject.SetActive(m_HasChange);
            // With unsaved changes only the save button shows. Otherwise the enable button shows
            // for a non-active deployment and the enabled marker for the active one, so exactly
            // one of the three is visible.
            m_panel.btnEnable.gameObject.SetActive(!m_HasChange && deploy.num != PlayerModel.Instance.DeployIdx);
            m_panel.goEnabled.SetActive(!m_HasChange && deploy.num == PlayerModel.Instance.DeployIdx);

            //战技1
            bool skill0 = deploy.skillSn.Count > 0 && deploy.skillSn[0] > 0;
            // A slot counts as filled only when it exists and holds a positive id. Filled slots
            // show the skill image and empty ones the add image.
            bool skill1 = deploy.skillSn.Count > 1 && deploy.skillSn[1] > 0;
            bool skill2 = deploy.skillSn.Count > 2 && deploy.skillSn[2] > 0;
            m_panel.imgAddSkill1.gameObject.SetActive(!skill0);
            m_panel.imgAddSkill2.gameObject.SetActive(!skill1);
            m_panel.imgAddSkill3.gameObject.SetActive(!skill2);
            m_panel.imgSkill1.gameObject.SetActive(skill0);
            m_panel.imgSkill2.gameObject.SetActive(skill1);
            m_panel.imgSkill3.gameObject.SetActive(skill2);

            // Cloak images follow the same filled rule per index, across however many cloak images
            // the panel has.
            for (int i = 0; i < m_panel.imgCloaks.Length; i++)
            {
                m_panel.imgCloaks[i].gameObject.SetActive(deploy.skillSn.Count > i && deploy.skillSn[i] > 0);
            }

            //是否能解锁战技1
            if (PlayerModel.Instance.HasFun(EMod.ModCloakSkillDeploy, 1))
            {
                // The add image shows a plus sprite once the slot's unlock level is reached and a
                // lock sprite otherwise, whatever the slot holds.
                ImageLoader.LoadSpriteAsync("bg_public_+001", m_panel.imgAddSkill1);
            }
            else
            {
                ImageLoader.LoadSpriteAsync("btn_equip_lock001", m_panel.imgAddSkill1);
            }
            //是否能解锁战技2
            if (PlayerModel.Instance.HasFun(EMod.ModCloakSkillDeploy, 2))
            {
                ImageLoader.LoadSpriteAsync("bg_public_+001", m_panel.imgAddSkill2);
            }
            else
            {
                ImageLoader.LoadSpriteAsync("btn_equip_lock001", m_panel.imgAddSkill2);
            }
            //是否能解锁战技3
            if (PlayerModel.Instance.HasFun(EMod.ModCloakSkillDeploy, 3))
            {
                ImageLoader.LoadSpriteAsync("bg_public_+001", m_panel.imgAddSkill3);
            }
            else
            {
                ImageLoader.LoadSpriteAsync("btn_equip_lock001", m_panel.imgAddSkill3);
            }

            // idx is shared by the three loops below. The first covers the deployment's skill
            // entries, the second continues to the unlocked count capped at the red-dot array
            // length, and the third switches off whatever is left.
            int idx = 0;
            for (; idx < deploy.skillSn.Count; idx++)
            {
                int sn = deploy.skillSn[idx];
                // An empty stored slot gets a red dot when some owned cloak skill is still
                // unplaced.
                if (sn <= 0)
                {
                    m_panel.imgSkillsRed[idx].gameObject.SetActive(this.HasSkill2Deploy(deploy));
                    continue;
                }

                m_panel.imgSkillsRed[idx].gameObject.SetActive(false);
                ConfSkill skill = ConfSkill.Get(sn);

                Image imgSkill = null;
                if (idx == 0)
                {
                    imgSkill = m_panel.imgSkill1;
                }
                else if (idx == 1)
                {
                    imgSkill = m_panel.imgSkill2;
                }
                else if (idx == 2)
                {
                    imgSkill = m_panel.imgSkill3;
                }
                // The cloak image for a filled slot comes from the cloak config that owns this
                // skill id.
                ConfCloakTransform cloakCfg = MedalModel.Instance.GetCfgCloakT(sn);
                ImageLoader.LoadSpriteAsync(cloakCfg.cloak, m_panel.imgCloaks[idx]);
                ImageLoader.LoadSpriteAsync(skill.icon, imgSkill);
            }
            // For example, skillSn [12], order 2 and three red dots give: slot 0 off because it is
            // filled, slot 1 set from HasSkill2Deploy, and slot 2 off.
            DModInfo cloakInfo = PlayerModel.Instance.GetModInfo(EMod.ModCloakSkillDeploy);
            if (cloakInfo != null)
            {
                for (; idx < Math.Min(cloakInfo.order, m_panel.imgSkillsRed.Length); idx++)
                {
                    m_panel.imgSkillsRed[idx].gameObject.SetActive(this.HasSkill2Deploy(deploy));
                }
            }
            for (; idx < m_panel.imgSkillsRed.Length; idx++)
            {
                m_panel.imgSkillsRed[idx].gameObject.SetActive(false);
            }

            //战马
            for (int i = 0; i < deploy.info.Count; i++)
            {
                // Only rows 0 and 1 are drawn. A row whose weapon config, owned weapon, advance
                // config, advance sub-entry or power skill lookup returns null is skipped entirely
                // and keeps whatever it showed before.
                DWeaponDeploy config = deploy.info[i];
                ConfWeaponBasic weaponCfg = ConfWeaponBasic.Get(config.weaponSn);
                if (weaponCfg == null) continue;

                DWeapon weapon = WeaponsModel.Instance.GetWeapon(config.weaponType);
                if (weapon == null) continue;

                ConfWeaponAdvance weaponAdv = ConfWeaponAdvance.Get(weapon.type, weapon.advanceLv);
                if (weaponAdv == null) continue;

                ConfWeaponAdvance.ConfWeaponAdvancesub weaponSub = WeaponsModel.Instance.GetAdvSub(weaponAdv, weapon.sn);
                if (weaponSub == null) continue;

                ConfSkill weaponSkill = ConfSkill.Get(weaponSub.skillPower);
                if (weaponSkill == null) continue;

                bool horseEnabled = config.horse != null && config.horse.horseSn > 0;
                // Assist unlock levels 1 and 2 set lock or plus sprites for the second and third
                // slots of both rows together, repeated for every drawn row.
                bool assistEnabled1 = PlayerModel.Instance.HasFun(EMod.ModAssistDeploy, 1);
                bool assistEnabled2 = PlayerModel.Instance.HasFun(EMod.ModAssistDeploy, 2);
                if (assistEnabled1)
                {
                    ImageLoader.LoadSpriteAsync("bg_public_+001", m_panel.imgHorseAdd12);
                    ImageLoader.LoadSpriteAsync("bg_public_+001", m_panel.imgHorseAdd22);
                }
                else
                {
                    ImageLoader.LoadSpriteAsync("btn_equip_lock001", m_panel.imgHorseAdd12);
                    ImageLoader.LoadSpriteAsync("btn_equip_lock001", m_panel.imgHorseAdd22);
                }
                if (assistEnabled2)
                {
                    ImageLoader.LoadSpriteAsync("bg_public_+001", m_panel.imgHorseAdd13);
                    ImageLoader.LoadSpriteAsync("bg_public_+001", m_panel.imgHorseAdd23);
                }
                else
                {
                    ImageLoader.LoadSpriteAsync("btn_equip_lock001", m_panel.imgHorseAdd13);
                    ImageLoader.LoadSpriteAsync("btn_equip_lock001", m_panel.imgHorseAdd23);
                }
                // Assist slots use the same positive-id rule as skills, so lists compacted by
                // OnSaveClick fill from the first assist slot.
                bool assist0 = config.assist.Count > 0 && config.assist[0].horseSn > 0;
                bool assist1 = config.assist.Count > 1 && config.assist[1].horseSn > 0;
                if (i == 0)
                {
                    // A red dot marks an unlocked, empty assist slot only while some activated
                    // horse is not yet placed anywhere in this deployment.
                    m_panel.imgAssist1Red[0].gameObject.SetActive(assistEnabled1 && !assist0 && HasHorse2Deploy(deploy));
                    m_panel.imgAssist1Red[1].gameObject.SetActive(assistEnabled2 && !assist1 && HasHorse2Deploy(deploy));

                    // The main-horse dot ignores unlock state, matching SelectHorse, which never
                    // locks that slot.
                    m_panel.imgHorse1Red.gameObject.SetActive(!horseEnabled && HasHorse2Deploy(deploy));

                    ImageLoader.LoadSpriteAsync(weaponCfg.icon, m_panel.imgWeapon1);
                    ImageLoader.LoadSpriteAsync(weaponSkill.icon, m_panel.imgWeaponSkill1);
                    m_panel.goHorse11.SetActive(horseEnabled);
                    m_panel.imgHorseAdd11.gameObject.SetActive(!horseEnabled);

                    if (horseEnabled)
                    {
                        // A filled slot loads the horse icon and horse skill icon from the horse
                        // config, and the level text from the stored score via GetSkillLv. Row 1
                        // repeats this for its own widgets.
                        ConfHorse horseCfg = ConfHorse.Get(config.horse.horseSn);
                        ConfSkill horseSkill = ConfSkill.Get(horseCfg.horseSkill);

                        ImageLoader.LoadSpriteAsync(horseCfg.icon, m_panel.imgHorse11);
                        ImageLoader.LoadSpriteAsync(horseSkill.icon, m_panel.imgHorseSkill11);
                        m_panel.txtHorseLv11.text = "Lv." + HorseModel.Instance.GetSkillLv(config.horse.score);
                    }
                    m_panel.goHorse12.SetActive(assist0);
                    m_panel.imgHorseAdd12.gameObject.SetActive(!assist0);
                    if (assist0)
                    {
                        DHorseScore assistConfig = config.assist[0];

                        ConfHorse horseCfg = ConfHorse.Get(assistConfig.horseSn);
                        ConfSkill horseSkill = ConfSkill.Get(horseCfg.horseSkill);

                        ImageLoader.LoadSpriteAsync(horseCfg.icon, m_panel.imgHorse12);
                        ImageLoader.LoadSpriteAsync(horseSkill.icon, m_panel.imgHorseSkill12);
                        m_panel.txtHorseLv12.text = "Lv." + HorseModel.Instance.GetSkillLv(assistConfig.score);
                    }
                    m_panel.goHorse13.SetActive(assist1);
                    m_panel.imgHorseAdd13.gameObject.SetActive(!assist1);
                    if (assist1)
                    {
                        DHorseScore assistConfig = config.assist[1];

                        ConfHorse horseCfg = ConfHorse.Get(assistConfig.horseSn);
                        ConfSkill horseSkill = ConfSkill.Get(horseCfg.horseSkill);

                        ImageLoader.LoadSpriteAsync(horseCfg.icon, m_panel.imgHorse13);
                        ImageLoader.LoadSpriteAsync(horseSkill.icon, m_panel.imgHorseSkill13);
                        m_panel.txtHorseLv13.text = "Lv." + HorseModel.Instance.GetSkillLv(assistConfig.score);
                    }
                }
                if (i == 1)
                {
                    m_panel.imgAssist2Red[0].gameObject.SetActive(assistEnabled1 && !assist0 && HasHorse2Deploy(deploy));
                    m_panel.imgAssist2Red[1].gameObject.SetActive(assistEnabled2 && !assist1 && HasHorse2Deploy(deploy));

                    ImageLoader.LoadSpriteAsync(weaponCfg.icon, m_panel.imgWeapon2);
                    ImageLoader.LoadSpriteAsync(weaponSkill.icon, m_panel.imgWeaponSkill2);

                    m_panel.imgHorse2Red.gameObject.SetActive(!horseEnabled && HasHorse2Deploy(deploy));
                    m_panel.goHorse21.SetActive(horseEnabled);
                    m_panel.imgHorseAdd21.gameObject.SetActive(!horseEnabled);
                    // Same test as horseEnabled.
                    if (config.horse != null && config.horse.horseSn > 0)
                    {
                        ConfHorse horseCfg = ConfHorse.Get(config.horse.horseSn);
                        ConfSkill horseSkill = ConfSkill.Get(horseCfg.horseSkill);
                        ImageLoader.LoadSpriteAsync(horseCfg.icon, m_panel.imgHorse21);
                        ImageLoader.LoadSpriteAsync(horseSkill.icon, m_panel.imgHorseSkill21);
                        m_panel.txtHorseLv21.text = "Lv." + HorseModel.Instance.GetSkillLv(config.horse.score);
                    }
                    m_panel.goHorse22.SetActive(assist0);
                    m_panel.imgHorseAdd22.gameObject.SetActive(!assist0);
                    if (assist0)
                    {
                        DHorseScore assistConfig = config.assist[0];

                        ConfHorse horseCfg = ConfHorse.Get(assistConfig.horseSn);
                        ConfSkill horseSkill = ConfSkill.Get(horseCfg.horseSkill);
                        ImageLoader.LoadSpriteAsync(horseCfg.icon, m_panel.imgHorse22);
                        ImageLoader.LoadSpriteAsync(horseSkill.icon, m_panel.imgHorseSkill22);
                        m_panel.txtHorseLv22.text = "Lv." + HorseModel.Instance.GetSkillLv(assistConfig.score);
                    }
                    m_panel.goHorse23.SetActive(assist1);
                    m_panel.imgHorseAdd23.gameObject.SetActive(!assist1);
                    if (assist1)
                    {
                        DHorseScore assistConfig = config.assist[1];

                        ConfHorse horseCfg = ConfHorse.Get(assistConfig.horseSn);
                        ConfSkill horseSkill = ConfSkill.Get(horseCfg.horseSkill);
                        ImageLoader.LoadSpriteAsync(horseCfg.icon, m_panel.imgHorse23);
                        ImageLoader.LoadSpriteAsync(horseSkill.icon, m_panel.imgHorseSkill23);
                        m_panel.txtHorseLv23.text = "Lv." + HorseModel.Instance.GetSkillLv(assistConfig.score);
                    }
                }
            }
        }
        
        #endregion

        #region 界面关闭
        public override void OnPanelHide()
        {
            base.OnPanelHide();

            //清除未保存的搭配信息
            m_HumanProp = null;
            // Drops unsaved deployment edits so the next opening starts from saved deployments.
            // The cached property reply was nulled just before, so IsPanelDataReady waits for a
            // new one.
            PlayerModel.Instance.ClearUnSavedDeploy();
            if (m_playerEntity != null)
            {
                // Releasing the model here makes the next LoadShowEntity build a new one.
                m_playerEntity.DeInit();//模型释放
                m_playerEntity = null;
            }
        }
        #endregion

        #region 切换页面
        private void SetLayer()
        {
            // Each page follows its tab toggle, and the attribute tips overlay is always closed on
            // a page switch.
            m_panel.goPlayer.SetActive(m_panel.tglPlayer.isOn);
            m_panel.goSetup.SetActive(m_panel.tglSetup.isOn);
            m_panel.goAttrTips.SetActive(false);
        }

        public void OnTabChange(bool val)
        {
            if (val)
            {
                if (Singleton<GuideManager>.Instance.isInGuide)
                {
                    Singleton<GuideManager>.Instance.PlayNext(8, 1);
                }

                // The setup tab is refused while the deployment module is locked: its description
                // is shown, the player tab is forced back on, and SetLayer is skipped here.
                if (m_panel.tglSetup.isOn && !PlayerModel.Instance.HasFun(EMod.ModHumanDeploy))
                {
                    PlayerModel.Instance.ShowFunDesc(EMod.ModHumanDeploy);
                    m_panel.tglPlayer.isOn = true;
                    return;
                }

                SetLayer();
            }
        }
        #endregion

        #region 关闭属性显示
        public void OnCloseTipsClick()
        {
            m_panel.goAttrTips.SetActive(false);
        }
        #endregion

        #region 查看属性详情
        public void OnDetailClick()
        {
            m_panel.goAttrTips.SetActive(true);
        }
        #endregion
        
        #region 模型显示
        //位置节点
        private Transform m_positionInfoTrans;
        //模型管理
        private PlayerShowEntity m_playerEntity;
        private void LoadShowEntity()
        {
            //获取节点
            if (m_positionInfoTrans == null)
            {
                // The position node is looked up by scene name until found, then cached. If it is
                // never found, null is passed to the model.
                PlayerPositionInfo posInfo = SceneModule.Instance.GetSceneComponent<PlayerPositionInfo>(m_panel.SceneName);
                if (posInfo != null)
                {
                    m_positionInfoTrans = posInfo.transform;
                }
            }

            if (m_playerEntity == null)
            {
                m_playerEntity = new PlayerShowEntity();
                // Passes the player's sn, 0, the current cloak sn and the position node. The
                // callback hands the loaded object to the panel's rotate helper and multiplies its
                // scale by 1.2, so a unit scale becomes 1.2.
                m_playerEntity.Init(PlayerModel.Instance.humanInfo.playerSn, 0, MedalModel.Instance.CloakInfo.sn, m_positionInfoTrans, (GameObject go) => 
                {
                    m_panel.m_rotate.model = go;
                    go.transform.localScale *= 1.2f;
                });
            }
            else 
            {
                // A model that already exists during this opening is kept, and only its rotation
                // is reset.
                m_playerEntity.ResetRotation();
            }
        }
        /// <summary>
        /// UI场景显示
        /// </summary>
        /// <param name="visible"></param>
        public override void OnUISceneShow(bool visible)
        {
            base.OnUISceneShow(visible);

            if (m_playerEntity != null)
            {
                // Model visibility follows the UI scene's visibility.
                m_playerEntity.Visible = visible;
            }
        }

        public override void Update()
        {
            base.Update();
            if (m_playerEntity != null)
            {
                // The model advances with the frame's delta time only while it exists, that is
                // between LoadShowEntity and OnPanelHide.
                m_playerEntity.Update(Time.deltaTime);
            }
        }
        #endregion
    }
}
