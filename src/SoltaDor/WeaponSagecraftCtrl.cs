/*
 * Drives a panel that shows the per-level sagecraft data of one weapon and lets the player request
 * a new value for a hole, then keep the current value or take the new one. RequestPanelData or
 * OnWeaponsUpdate sends a request for the weapon type. OnSCGetWeaponSagecraft caches or merges the
 * reply, builds the level list, and picks a default level and hole. Level and hole toggles then
 * fill the right-hand comparison view through OnWeaponsSagecraftItemSelected and ShowSelectedHole.
 * While the selected hole has a pending valueNew above zero, switching level, switching hole or
 * closing only shows a tip and restores the previous selection.
 */
namespace SoltaDor
{
    using System;
    using System.Collections.Generic;
    using UniCore;
    using UnityEngine;
    using UnityEngine.UI;

    public class WeaponSagecraftCtrl : BaseCtrl
    {
        /// <summary>
        /// Taken from base.Panel in Init; every handler below writes its UI through it.
        /// </summary>
        private WeaponSagecraftPanel m_panel;
        /// <summary>
        /// Weapon being shown. RequestPanelData and OnPanelShow set it from the panel data, and
        /// OnWeaponsUpdate refreshes it from WeaponsModel.
        /// </summary>
        private msg.DWeapon m_dWeapon;
        /// <summary>
        /// Cached server reply. RequestPanelData sets it to null so the next reply replaces it
        /// whole instead of being merged by level.
        /// </summary>
        private msg.SCGetWeaponSagecraft m_msgWeaponSagecraft;
        /// <summary>
        /// Level entry whose holes fill the hole items and the right-hand view; OnPanelHide sets it
        /// to null.
        /// </summary>
        private msg.DWeaponSagecraft m_SelectedSagecraft;
        /// <summary>
        /// Returned by IsPanelDataReady. It becomes true when a data reply arrives and false when
        /// the panel hides.
        /// </summary>
        private bool m_IsPanelDataReady;
        /// <summary>
        /// When true, the next data reply scrolls the list to the top and selects the default
        /// level. OnPanelHide and OnGoNextClick set it, and the reply clears it once used.
        /// </summary>
        private bool m_resetToggles = true;
        /// <summary>
        /// Hole last rendered on the right side. The selection handlers compare against it to stop
        /// a switch while its valueNew is pending.
        /// </summary>
        private msg.DWeaponHole m_curHole;

        public override void Init()
        {
            base.Init();
            this.m_panel = base.Panel as WeaponSagecraftPanel;
            this.m_panel.Layer = PanelLayer.SubWindow;
            // Each registration here has a matching removal in DeInit with the same id and handler
            // method.
            MsgHandler.Reg(0x964, new MessengerCallback<object>(this.OnSCGetWeaponSagecraft));
            MsgHandler.Reg(0x96c, new MessengerCallback<object>(this.OnSCWeaponSagecraftAddLv));
            Messenger<msg.DWeaponSagecraft>.AddListener(0x837, new MessengerCallback<msg.DWeaponSagecraft>(this.OnWeaponsSagecraftItemSelected));
            Messenger<int>.AddListener(0x836, new MessengerCallback<int>(this.OnWeaponsUpdate));
            Messenger.AddListener(0x83a, new MessengerCallback(this.OnSagecraftHoleSelected));
            MsgHandler.Reg(0x968, new MessengerCallback<object>(this.OnSCWeaponSagecraft));
            Messenger.AddListener(0x5e1, new MessengerCallback(this.OnModRedChange));
        }

        public override void DeInit()
        {
            base.DeInit();
            MsgHandler.UnReg(0x964, new MessengerCallback<object>(this.OnSCGetWeaponSagecraft));
            MsgHandler.UnReg(0x96c, new MessengerCallback<object>(this.OnSCWeaponSagecraftAddLv));
            Messenger<msg.DWeaponSagecraft>.RemoveListener(0x837, new MessengerCallback<msg.DWeaponSagecraft>(this.OnWeaponsSagecraftItemSelected));
            Messenger<int>.RemoveListener(0x836, new MessengerCallback<int>(this.OnWeaponsUpdate));
            Messenger.RemoveListener(0x83a, new MessengerCallback(this.OnSagecraftHoleSelected));
            MsgHandler.UnReg(0x968, new MessengerCallback<object>(this.OnSCWeaponSagecraft));
            Messenger.RemoveListener(0x5e1, new MessengerCallback(this.OnModRedChange));
        }

        private void OnModRedChange()
        {
            // Red-dot list for the weapon module; the go-next marker is shown only when the list
            // exists and contains this weapon's type.
            List<int> list = PlayerModel.Instance.ModHasRed(msg.EMod.ModWeapon);
            this.m_panel.goGoNextRed.SetActive((list != null) && list.Contains(this.m_dWeapon.type));
        }

        /// <summary>
        /// Maps the toggled hole item to a hole of the selected level: item index i gives holeType
        /// i+1. If several items are on, the last one wins; for example, only the third item on
        /// gives num 3, and the hole with holeType 3 is returned. Returns null when no item is on
        /// or the level has no hole of that type.
        /// </summary>
        private msg.DWeaponHole GetSelectedHole()
        {
            int num = 0;
            for (int i = 0; i < this.m_panel.AllHoleItems.Length; i++)
            {
                WeaponSagecraftHoleItem item = this.m_panel.AllHoleItems[i];
                if (item.btnItem.isOn)
                {
                    num = i + 1;
                }
            }
            if (num == 0)
            {
                return null;
            }
            for (int j = 0; j < this.m_SelectedSagecraft.hole.Count; j++)
            {
                msg.DWeaponHole hole = this.m_SelectedSagecraft.hole[j];
                if (hole.holeType == num)
                {
                    return hole;
                }
            }
            return null;
        }

        public void OnCloseClick()
        {
            msg.DWeaponHole selectedHole = this.GetSelectedHole();
            // A pending new value must be kept or discarded first, so closing is refused with a
            // tip.
            if ((selectedHole != null) && (selectedHole.valueNew > 0))
            {
                PopupManager.ShowTips(0x3ebf);
            }
            else
            {
                this.ClosePanel();
            }
        }

        /// <summary>
        /// Renders the selected hole's current value on the left against its pending valueNew on
        /// the right. num is the weaponExpParam factor for HpMax, Atk or Def and stays 0 for any
        /// other property, which makes the bonus texts read +0.
        /// </summary>
        private void ShowSelectedHole(msg.DWeaponHole hole)
        {
            int num = 0;
            if (hole.prop.type == msg.EProp.HpMax)
            {
                num = GlobalParamConfig.weaponExpParam[0];
            }
            else if (hole.prop.type == msg.EProp.Atk)
            {
                num = GlobalParamConfig.weaponExpParam[1];
            }
            else if (hole.prop.type == msg.EProp.Def)
            {
                num = GlobalParamConfig.weaponExpParam[2];
            }
            // The left effect marks the current value as not worse and the right effect marks the
            // new one as better; both stay hidden while no value is pending.
            this.m_panel.goLeftEffect.SetActive((hole.valueNew > 0) && (hole.prop.value >= hole.valueNew));
            this.m_panel.goRightEffect.SetActive((hole.valueNew > 0) && (hole.prop.value < hole.valueNew));
            // Only one action shows at a time: the request button when nothing is pending, the
            // accept button when a value is pending.
            this.m_panel.btnSagecraft.gameObject.SetActive(hole.valueNew == 0);
            this.m_panel.btnRight.gameObject.SetActive(hole.valueNew > 0);
            ConfProp prop = ConfProp.Get(hole.prop.type.ToString());
            this.m_panel.txtTips.text = string.Format(SysMsgManager.GetMsg(0x3ec0), prop.name);
            this.m_panel.txtLeftType1.text = prop.name;
            ImageLoader.LoadSprite(prop.icon, this.m_panel.imgLeftType, false);
            this.m_panel.txtLeftVal1.text = hole.prop.value.ToString();
            // Bonus is value * factor / 10000 in integer division; value 500 with factor 2000
            // gives +100.
            this.m_panel.txtLeftVal2.text = "+" + ((hole.prop.value * num) / 0x2710);
            ConfWeaponHole hole2 = ConfWeaponHole.Get(this.m_dWeapon.type, this.m_SelectedSagecraft.level, hole.holeType);
            // Bars are filled relative to propValue, the configured maximum for this weapon type,
            // level and hole.
            this.m_panel.imgLeftPro.fillAmount = (1f * hole.prop.value) / hole2.propValue;
            this.m_panel.imgRightPro.fillAmount = (1f * hole.valueNew) / hole2.propValue;
            // Quality tier is the first i where percent+1 is at most SagecraftQuality[i], giving
            // index i+1, and it stays 1 if no tier matches. For example, value 45 of max 100 gives
            // 46; with tiers 30, 60, 90, 100 this stops at i=1, so index is 2.
            int index = 1;
            for (int i = 0; i < GlobalParamConfig.SagecraftQuality.Length; i++)
            {
                int num4 = ((hole.prop.value * 100) / hole2.propValue) + 1;
                if (num4 <= GlobalParamConfig.SagecraftQuality[i])
                {
                    index = i + 1;
                    break;
                }
            }
            // D3 pads the tier to three digits, so tier 2 loads "btn_weapon_Att002".
            string frameId = "btn_weapon_Att" + string.Format("{0:D3}", index);
            ImageLoader.LoadSprite(frameId, this.m_panel.imgLeftQuality, false);
            this.m_panel.goLeftMax.SetActive(hole.prop.value >= hole2.propValue);
            this.m_panel.goRightMax.SetActive(hole.valueNew >= hole2.propValue);
            this.m_panel.txtRightType1.text = prop.name;
            ImageLoader.LoadSprite(prop.icon, this.m_panel.imgRightType, false);
            this.m_panel.txtRightVal1.text = hole.valueNew.ToString();
            this.m_panel.txtRightVal2.text = "+" + ((hole.valueNew * num) / 0x2710);
            this.m_panel.imgUp.gameObject.SetActive(hole.valueNew > hole.prop.value);
            this.m_panel.imgDown.gameObject.SetActive(hole.valueNew < hole.prop.value);
            Text text = this.m_panel.txtLeftType2;
            this.m_panel.txtRightType2.text = text.text = SysMsgManager.GetMsg(180);
            // Same tier search as for the left side, now applied to the pending value.
            index = 1;
            for (int j = 0; j < GlobalParamConfig.SagecraftQuality.Length; j++)
            {
                int num7 = ((hole.valueNew * 100) / hole2.propValue) + 1;
                if (num7 <= GlobalParamConfig.SagecraftQuality[j])
                {
                    index = j + 1;
                    break;
                }
            }
            frameId = "btn_weapon_Att" + string.Format("{0:D3}", index);
            ImageLoader.LoadSprite(frameId, this.m_panel.imgRightQuality, false);
            // Cost comes from the level config. The cost item sn is cast to a money type to read
            // the balance, and the cost text turns to the error color when the balance is short.
            ConfWeaponSagecraft sagecraft2 = ConfWeaponSagecraft.Get(this.m_dWeapon.type, this.m_SelectedSagecraft.level);
            ConfItem item2 = ConfItem.Get(sagecraft2.costItemSn);
            ImageLoader.LoadSprite(item2.icon, this.m_panel.imgCostItem, false);
            long money = CommonUtils.GetMoney((msg.EMoney) sagecraft2.costItemSn);
            this.m_panel.txtCost.text = sagecraft2.costItemNum.ToString();
            if (money < sagecraft2.costItemNum)
            {
                this.m_panel.txtCost.color = ColorConst.error;
            }
            else
            {
                this.m_panel.txtCost.color = ColorConst.text;
            }
        }

        /// <summary>
        /// Runs on a hole toggle change. ShowRight comes first so a hole can no longer be switched
        /// off. Moving to another hole while m_curHole has a pending value shows a tip and turns
        /// the previous hole's toggle (index holeType-1) back on, leaving m_curHole unchanged.
        /// Otherwise the selection is adopted and rendered; a null selection leaves the view as it
        /// was.
        /// </summary>
        private void OnSagecraftHoleSelected()
        {
            this.ShowRight();
            msg.DWeaponHole selectedHole = this.GetSelectedHole();
            if (((this.m_curHole != null) && (selectedHole != null) && (selectedHole.holeType != this.m_curHole.holeType)) && (this.m_curHole.valueNew > 0))
            {
                PopupManager.ShowTips(0x3ebf);
                for (int i = 0; i < this.m_panel.AllHoleItems.Length; i++)
                {
                    if (this.m_curHole.holeType == (i + 1))
                    {
                        WeaponSagecraftHoleItem item = this.m_panel.AllHoleItems[i];
                        item.btnItem.isOn = true;
                        break;
                    }
                }
            }
            else
            {
                this.m_curHole = selectedHole;
                if (this.m_curHole != null)
                {
                    this.ShowSelectedHole(this.m_curHole);
                }
            }
        }

        private void OnWeaponsUpdate(int type)
        {
            // Reacts only while visible and only for this weapon's type. The cache is not cleared,
            // so a reply with a single entry is merged into it.
            if (this.m_panel.Visible && (type == this.m_dWeapon.type))
            {
                this.m_dWeapon = WeaponsModel.Instance.GetWeapon(type);
                this.RequestData();
            }
        }

        /// <summary>
        /// Level selection, guarded like hole selection. Moving to another level while a hole has a
        /// pending value shows a tip and turns the previous level's list item (child index level-1)
        /// back on.
        /// </summary>
        private void OnWeaponsSagecraftItemSelected(msg.DWeaponSagecraft data)
        {
            if (((this.m_SelectedSagecraft != null) && (this.m_SelectedSagecraft.level != data.level)) && ((this.m_curHole != null) && (this.m_curHole.valueNew > 0)))
            {
                PopupManager.ShowTips(0x3ebf);
                for (int i = 0; i < this.m_panel.lstAllAdv.Count(); i++)
                {
                    if (this.m_SelectedSagecraft.level == (i + 1))
                    {
                        WeaponSagecraftItem item = this.m_panel.lstAllAdv.GetChild<WeaponSagecraftItem>(i);
                        item.tglSelect.isOn = true;
                        break;
                    }
                }
            }
            else
            {
                // The right side is hidden only on a real level change, so reselecting the same
                // level after a refresh keeps the hole view.
                if ((this.m_SelectedSagecraft == null) || (this.m_SelectedSagecraft.level != data.level))
                {
                    this.HideRight();
                }
                this.m_SelectedSagecraft = data;
                // Hole items beyond the panel's item count are skipped.
                for (int j = 0; j < data.hole.Count; j++)
                {
                    msg.DWeaponHole hole = data.hole[j];
                    if (j >= this.m_panel.AllHoleItems.Length)
                    {
                        break;
                    }
                    WeaponSagecraftHoleItem item2 = this.m_panel.AllHoleItems[j];
                    item2.Init(hole, this.m_dWeapon, data);
                }
                // Maximum exp is the sum over holes 1 to 4 of propValue * factor / 10000 at this
                // level; for example, four holes of 1000 with factor 2000 give 800.
                ConfWeaponSagecraft sagecraft = ConfWeaponSagecraft.Get(this.m_dWeapon.type, this.m_SelectedSagecraft.level);
                int max = 0;
                for (int k = 0; k < 4; k++)
                {
                    ConfWeaponHole hole2 = ConfWeaponHole.Get(this.m_dWeapon.type, this.m_SelectedSagecraft.level, k + 1);
                    int num5 = 0;
                    if (hole2.propType == msg.EProp.HpMax.ToString())
                    {
                        num5 = GlobalParamConfig.weaponExpParam[0];
                    }
                    else if (hole2.propType == msg.EProp.Atk.ToString())
                    {
                        num5 = GlobalParamConfig.weaponExpParam[1];
                    }
                    else if (hole2.propType == msg.EProp.Def.ToString())
                    {
                        num5 = GlobalParamConfig.weaponExpParam[2];
                    }
                    max += (hole2.propValue * num5) / 0x2710;
                }
                this.m_panel.txtExp.text = this.m_SelectedSagecraft.sagecraftExp + "/" + max;
                this.m_panel.imgPro.fillAmount = (1f * this.m_SelectedSagecraft.sagecraftExp) / max;
                // The next level's config decides the footer. If there is none, a fixed message is
                // shown. If this level's exp requirement is met, the go-next button appears only
                // on the last reply entry, the highest level held. Otherwise the remaining exp is
                // shown.
                ConfWeaponSagecraft sagecraft2 = ConfWeaponSagecraft.Get(this.m_dWeapon.type, this.m_SelectedSagecraft.level + 1);
                if (sagecraft2 != null)
                {
                    if (this.m_SelectedSagecraft.sagecraftExp >= sagecraft.exp)
                    {
                        msg.DWeaponSagecraft item = this.m_msgWeaponSagecraft.info[this.m_msgWeaponSagecraft.info.Count - 1];
                        this.m_panel.btnGoNext.gameObject.SetActive(this.m_SelectedSagecraft == item);
                        this.m_panel.txtNext.text = string.Empty;
                    }
                    else
                    {
                        this.m_panel.btnGoNext.gameObject.SetActive(false);
                        this.m_panel.txtNext.text = SysMsgManager.GetMsg(0x3ecf, new object[] { sagecraft.exp - this.m_SelectedSagecraft.sagecraftExp });
                    }
                }
                else
                {
                    this.m_panel.btnGoNext.gameObject.SetActive(false);
                    this.m_panel.txtNext.text = SysMsgManager.GetMsg(0x4078);
                }
            }
        }

        /// <summary>
        /// Loads the weapon icon and, from the config at the weapon's advanceLv, the cost currency,
        /// skill icon and level text; the text message id is offset by the level. A missing config
        /// only logs an error.
        /// </summary>
        public override void OnPanelShow(object data)
        {
            base.OnPanelShow(data);
            this.m_dWeapon = data as msg.DWeapon;
            ConfWeaponBasic basic = ConfWeaponBasic.Get(this.m_dWeapon.sn);
            if (basic != null)
            {
                ImageLoader.LoadSprite(basic.icon, this.m_panel.imgIcon, false);
                ConfWeaponSagecraft sagecraft = ConfWeaponSagecraft.Get(this.m_dWeapon.type, this.m_dWeapon.advanceLv);
                if (sagecraft == null)
                {
                    GameLog.ElviVo.Error("找不到附魔表：ConfWeaponSagecraft sn:{0},{1}", new object[] { this.m_dWeapon.sn, this.m_dWeapon.advanceLv });
                }
                else
                {
                    this.m_panel.costCurrency.moneyType = (msg.EMoney) sagecraft.costItemSn;
                    this.m_panel.costCurrency.Reset();
                    this.OnModRedChange();
                    ImageLoader.LoadSprite(sagecraft.icon, this.m_panel.imgSkill, false);
                    this.m_panel.txtLv.text = SysMsgManager.GetMsg(0x4010 + sagecraft.level);
                }
            }
        }

        /// <summary>
        /// Disallowing switch-off keeps exactly one hole selected while the right side is open.
        /// </summary>
        private void ShowRight()
        {
            this.m_panel.goRight.SetActive(true);
            this.m_panel.tlgHoles.allowSwitchOff = false;
        }

        /// <summary>
        /// Switch-off must be allowed before every hole toggle can be cleared.
        /// </summary>
        private void HideRight()
        {
            this.m_panel.goRight.SetActive(false);
            this.m_panel.tlgHoles.allowSwitchOff = true;
            for (int i = 0; i < this.m_panel.AllHoleItems.Length; i++)
            {
                WeaponSagecraftHoleItem item = this.m_panel.AllHoleItems[i];
                item.btnItem.isOn = false;
            }
        }

        /// <summary>
        /// Clearing the cache makes the coming reply replace it. Readiness is reported later
        /// through IsPanelDataReady.
        /// </summary>
        public override bool RequestPanelData(object data)
        {
            this.m_msgWeaponSagecraft = null;
            this.m_dWeapon = data as msg.DWeapon;
            this.RequestData();
            return true;
        }

        private void RequestData()
        {
            msg.CSGetWeaponSagecraft connect = new msg.CSGetWeaponSagecraft();
            connect.type = this.m_dWeapon.type;
            ConnectAPI.QueuePacket(connect);
            // The wait popup is hidden by OnSCGetWeaponSagecraft.
            PopupManager.ShowWait(true, string.Empty);
        }

        public override bool IsPanelDataReady()
        {
            return this.m_IsPanelDataReady;
        }

        /// <summary>
        /// Resets selection state so the next open starts with default toggles and a cleared right
        /// side.
        /// </summary>
        public override void OnPanelHide()
        {
            base.OnPanelHide();
            this.m_resetToggles = true;
            this.m_IsPanelDataReady = false;
            this.m_SelectedSagecraft = null;
            this.HideRight();
        }

        private void OnSCGetWeaponSagecraft(object data)
        {
            PopupManager.ShowWait(false, string.Empty);
            this.m_IsPanelDataReady = true;
            msg.SCGetWeaponSagecraft sagecraft = data as msg.SCGetWeaponSagecraft;
            // A reply with more than one entry, or one arriving with an empty cache, replaces the
            // cache. A reply with zero or one entry instead overwrites the cached entries with
            // matching levels, and entries whose level is not cached are dropped.
            if ((this.m_msgWeaponSagecraft == null) || (sagecraft.info.Count > 1))
            {
                this.m_msgWeaponSagecraft = sagecraft;
            }
            else
            {
                for (int j = 0; j < sagecraft.info.Count; j++)
                {
                    for (int k = 0; k < this.m_msgWeaponSagecraft.info.Count; k++)
                    {
                        if (sagecraft.info[j].level == this.m_msgWeaponSagecraft.info[k].level)
                        {
                            this.m_msgWeaponSagecraft.info[k] = sagecraft.info[j];
                            break;
                        }
                    }
                }
            }
            if (this.m_msgWeaponSagecraft != null)
            {
                // A cached reply for another weapon type is ignored.
                if (this.m_msgWeaponSagecraft.type == this.m_dWeapon.type)
                {
                    // Finds the first level in list order that has a hole with a pending valueNew.
                    // num is that level's index and item is the hole toggle at holeType-1.
                    int num = -1;
                    msg.DWeaponSagecraft sagecraft2 = null;
                    WeaponSagecraftHoleItem item = null;
                    for (int i = 0; i < this.m_msgWeaponSagecraft.info.Count; i++)
                    {
                        if (num >= 0)
                        {
                            break;
                        }
                        msg.DWeaponSagecraft sagecraft3 = this.m_msgWeaponSagecraft.info[i];
                        int index = 0;
                        while (index < sagecraft3.hole.Count)
                        {
                            if (num >= 0)
                            {
                                break;
                            }
                            msg.DWeaponHole hole = sagecraft3.hole[index];
                            if (hole.valueNew > 0)
                            {
                                item = this.m_panel.AllHoleItems[hole.holeType - 1];
                                num = i;
                            }
                            index++;
                        }
                    }
                    // Builds list data and also finds the entry matching the previously selected
                    // level, so a refresh keeps that selection.
                    List<WeaponSagecraftItemData> items = new List<WeaponSagecraftItemData>();
                    for (int j = 0; j < this.m_msgWeaponSagecraft.info.Count; j++)
                    {
                        WeaponSagecraftItemData data3 = new WeaponSagecraftItemData();
                        data3.weaponSn = this.m_dWeapon.sn;
                        data3.msgData = this.m_msgWeaponSagecraft.info[j];
                        items.Add(data3);
                        if ((this.m_SelectedSagecraft != null) && (this.m_SelectedSagecraft.level == data3.msgData.level))
                        {
                            sagecraft2 = data3.msgData;
                        }
                    }
                    // With nothing pending, the default is the last entry.
                    if (num == -1)
                    {
                        num = this.m_msgWeaponSagecraft.info.Count - 1;
                    }
                    msg.DWeaponSagecraft sagecraft4 = this.m_msgWeaponSagecraft.info[this.m_msgWeaponSagecraft.info.Count - 1];
                    // If the config has a level after the last entry, a placeholder with
                    // sagecraftExp -1 is appended for it.
                    if (ConfWeaponSagecraft.Get(this.m_dWeapon.type, sagecraft4.level + 1) != null)
                    {
                        msg.DWeaponSagecraft sagecraft5 = new msg.DWeaponSagecraft {
                            sagecraftExp = -1,
                            level = sagecraft4.level + 1
                        };
                        WeaponSagecraftItemData data4 = new WeaponSagecraftItemData();
                        data4.weaponSn = this.m_dWeapon.sn;
                        data4.msgData = sagecraft5;
                        items.Add(data4);
                    }
                    // Switch-off is allowed while the list is rebuilt and cleared, then disallowed
                    // so one level stays selected.
                    this.m_panel.tlgAllSagecraft.allowSwitchOff = true;
                    this.m_panel.lstAllAdv.UpdateData(items, null);
                    this.m_panel.tlgAllSagecraft.SetAllTogglesOff();
                    // On reset, the list scrolls to the top after 0.1 seconds and the default
                    // level replaces any kept selection.
                    if (this.m_resetToggles)
                    {
                        this.m_resetToggles = false;
                        ApplicationMgr.Get().ScheduleCallback(0.1f, false, a => this.m_panel.slvSagecraft.verticalNormalizedPosition = 1f, null);
                        sagecraft2 = this.m_msgWeaponSagecraft.info[num];
                    }
                    this.m_panel.tlgAllSagecraft.allowSwitchOff = false;
                    if (sagecraft2 != null)
                    {
                        // Relies on list position matching level-1. The selection handler is
                        // called directly so the holes and footer update now.
                        WeaponSagecraftItem child = this.m_panel.lstAllAdv.GetChild<WeaponSagecraftItem>(sagecraft2.level - 1);
                        child.tglSelect.isOn = true;
                        this.OnWeaponsSagecraftItemSelected(sagecraft2);
                        // A pending hole is made the only hole toggled on, so it opens on the
                        // right.
                        if (item != null)
                        {
                            for (int j = 0; j < this.m_panel.AllHoleItems.Length; j++)
                            {
                                this.m_panel.AllHoleItems[j].btnItem.isOn = false;
                            }
                            item.btnItem.isOn = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The selected level may advance only while it is below the cloak section's
        /// weaponSagecraft value; at or above it, MedalModel shows its tips. A missing section logs
        /// an error.
        /// </summary>
        public void OnGoNextClick()
        {
            msg.DCloakInfo cloakInfo = MedalModel.Instance.CloakInfo;
            ConfCloakSection section = ConfCloakSection.Get(cloakInfo.sn, cloakInfo.section);
            if (section == null)
            {
                GameLog.ElviVo.Error("找不到披风进阶表：{0},{1}", new object[] { cloakInfo.sn, cloakInfo.section });
            }
            else
            {
                if (this.m_SelectedSagecraft.level >= section.weaponSagecraft)
                {
                    MedalModel.Instance.ShowNextWeaponSagecraftTips();
                }
                else
                {
                    // Set before sending so the refresh after a level-up selects the default level
                    // again.
                    this.m_resetToggles = true;
                    msg.CSWeaponSagecraftAddLv connect = new msg.CSWeaponSagecraftAddLv {
                        type = this.m_dWeapon.type,
                        level = this.m_SelectedSagecraft.level
                    };
                    ConnectAPI.QueuePacket(connect);
                }
            }
        }

        private void OnSCWeaponSagecraftAddLv(object data)
        {
            msg.SCWeaponSagecraftAddLv res = data as msg.SCWeaponSagecraftAddLv;
            // Only a successful result opens the level-up panel, which receives the whole
            // response.
            if (res.result)
            {
                Singleton<PanelManager>.Instance.Open<WeapontSagecraftLvUpPanel>(res);
            }
        }

        public void OnSagecraftClick()
        {
            // Advances the guide step when a guide is running.
            if (Singleton<GuideManager>.Instance.isInGuide)
            {
                Singleton<GuideManager>.Instance.PlayNext(0x12, 4);
            }
            msg.DWeaponHole selectedHole = this.GetSelectedHole();
            ConfWeaponHole hole2 = ConfWeaponHole.Get(this.m_dWeapon.type, this.m_SelectedSagecraft.level, selectedHole.holeType);
            // A hole already at its configured maximum gets a tip instead of a request.
            if (selectedHole.prop.value >= hole2.propValue)
            {
                PopupManager.ShowTips(0x3ed4);
            }
            else
            {
                ConfWeaponSagecraft sagecraft = ConfWeaponSagecraft.Get(this.m_dWeapon.type, this.m_SelectedSagecraft.level);
                long money = CommonUtils.GetMoney((msg.EMoney) sagecraft.costItemSn);
                // A short balance opens the resource panel for the cost item instead of sending.
                if (money < sagecraft.costItemNum)
                {
                    Singleton<PanelManager>.Instance.Open<ResourceGetPanel>(sagecraft.costItemSn);
                }
                else
                {
                    msg.CSWeaponSagecraft connect = new msg.CSWeaponSagecraft {
                        type = this.m_dWeapon.type,
                        level = this.m_SelectedSagecraft.level,
                        hole = selectedHole.holeType
                    };
                    ConnectAPI.QueuePacket(connect);
                    PopupManager.ShowWait(true, string.Empty);
                }
            }
        }

        private void OnSCWeaponSagecraft(object data)
        {
            PopupManager.ShowWait(false, string.Empty);
            msg.SCWeaponSagecraft sagecraft = data as msg.SCWeaponSagecraft;
            // On success, the returned hole becomes m_curHole and replaces the same holeType in
            // the selected level. GetSelectedHole then sees the pending valueNew that blocks
            // switching.
            if (sagecraft.result)
            {
                this.m_curHole = sagecraft.hole;
                for (int i = 0; i < this.m_SelectedSagecraft.hole.Count; i++)
                {
                    msg.DWeaponHole hole = this.m_SelectedSagecraft.hole[i];
                    if (hole.holeType == this.m_curHole.holeType)
                    {
                        this.m_SelectedSagecraft.hole[i] = this.m_curHole;
                    }
                }
                this.ShowSelectedHole(sagecraft.hole);
            }
        }

        public void OnLeftClick()
        {
            // Keeps the current value (isNew false); OnRightClick takes the new one.
            this.SendChangeProp(false);
        }

        public void OnRightClick()
        {
            if (Singleton<GuideManager>.Instance.isInGuide)
            {
                Singleton<GuideManager>.Instance.PlayNext(0x12, 5);
            }
            this.SendChangeProp(true);
        }

        /// <summary>
        /// Sends the keep-or-accept choice for the selected hole, but only when a value is pending.
        /// </summary>
        private void SendChangeProp(bool isNew)
        {
            msg.DWeaponHole selectedHole = this.GetSelectedHole();
            if (selectedHole.valueNew > 0)
            {
                msg.CSWeaponSagecraftProp connect = new msg.CSWeaponSagecraftProp {
                    type = this.m_dWeapon.type,
                    level = this.m_SelectedSagecraft.level,
                    hole = selectedHole.holeType,
                    isNew = isNew
                };
                ConnectAPI.QueuePacket(connect);
            }
        }
    }
}
