using System.Collections.Generic;
using msg;
using UnityEngine;

namespace SoltaDor
{
    /// <summary>
    /// Client state of the cloak (勋章/披风): the current cloak sn, its section and that section's
    /// points, cached points of other sections, and the points being flipped after an unlock.
    /// MedalModule fills it from the SC replies. Instance points at the last model whose Init ran.
    /// </summary>
    public class MedalModel : BaseModel
    {
        /// <summary>
        /// One point opened by the last unlock: its slot in the section grid and its data.
        /// </summary>
        public class OpenPoint
        {
            public int pointDistr;
            public DCloakPoint point;
        }

        public static MedalModel Instance;

        private DCloakInfo m_cloakInfo = new DCloakInfo();

        /// <summary>
        /// State that arrived while points were still flipping; ReplaceInfo applies it.
        /// </summary>
        private DCloakInfo m_pendingInfo;

        /// <summary>
        /// Set when the pending state ends the section, so ReplaceInfo shows MedalGetPanel.
        /// </summary>
        private bool m_sectionEnd;

        /// <summary>
        /// All points of the last section are lit and a next cloak may be bought (升阶).
        /// </summary>
        public bool canUpgrand;

        /// <summary>
        /// A request is out; MedalMainCtrl does not rebuild its list until the reply.
        /// </summary>
        public bool CanFresh;

        /// <summary>
        /// Points were opened while MedalPointPanel was up, so closing it refreshes the icons.
        /// </summary>
        public bool hasClick;

        public List<OpenPoint> OpenPoints = new List<OpenPoint>();

        /// <summary>
        /// Number labels of MedalPointPanel in use by flipping points.
        /// </summary>
        public List<Transform> index = new List<Transform>();

        /// <summary>
        /// Points of sections other than the current one, by section (MedalModule.RequestCloakPoints).
        /// </summary>
        public Dictionary<int, DCloakInfo> cloaks = new Dictionary<int, DCloakInfo>();

        public override void Init()
        {
            base.Init();
            Instance = this;
        }

        public override void Reset()
        {
            base.Reset();
            m_cloakInfo = new DCloakInfo();
            m_pendingInfo = null;
            m_sectionEnd = false;
            canUpgrand = false;
            CanFresh = false;
            hasClick = false;
            OpenPoints.Clear();
            index.Clear();
            cloaks.Clear();
        }

        /// <summary>
        /// Setting it recomputes canUpgrand and tells the town HUD.
        /// </summary>
        public DCloakInfo CloakInfo
        {
            get { return m_cloakInfo; }
            set
            {
                m_cloakInfo = value;
                ConfCloakTransform conf = ConfCloakTransform.Get(value.sn);
                canUpgrand = conf != null && value.section >= conf.sectionMax
                    && value.dCloakPoint.Count > 0 && GetUnLockPointCount() == value.dCloakPoint.Count;
                Messenger.Broadcast(EventName.MedalInfoChange);
            }
        }

        /// <summary>
        /// Config of the current section; null before the first cloak info.
        /// </summary>
        public ConfCloakSection CloakConf
        {
            get { return ConfCloakSection.Get(m_cloakInfo.sn, m_cloakInfo.section); }
        }

        public int GetUnLockPointCount()
        {
            int count = 0;
            for (int i = 0; i < m_cloakInfo.dCloakPoint.Count; i++)
            {
                if (m_cloakInfo.dCloakPoint[i].unlock)
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// The last cloak is complete: nothing left to light or to buy.
        /// </summary>
        public bool HasTheEnd()
        {
            return canUpgrand && ConfCloakTransform.Get(m_cloakInfo.sn + 1) == null;
        }

        /// <summary>
        /// Marks whether the state waiting in ReplaceInfo ends the section.
        /// </summary>
        public void HasEnd(bool end)
        {
            m_sectionEnd = end;
        }

        /// <summary>
        /// Red point: some point of the current section is still dark and its cost is owned.
        /// </summary>
        public bool HasPoint()
        {
            return GetUnLockPointCount() < m_cloakInfo.dCloakPoint.Count && HasMatEnough(false);
        }

        /// <summary>
        /// Cost of lighting points: entry 0 material, entry 1 coin. showTips names the first
        /// missing item.
        /// </summary>
        public bool HasMatEnough(bool showTips)
        {
            ConfCloakSection conf = CloakConf;
            if (conf == null)
            {
                return false;
            }
            for (int i = 0; i < conf.confCloakSectionsub.Length; i++)
            {
                var cost = conf.confCloakSectionsub[i];
                if (CommonUtils.GetMoney(cost.costItemSn) < cost.costItemNum)
                {
                    if (showTips)
                    {
                        ShowNotEnough(cost.costItemSn);
                    }
                    return false;
                }
            }
            return true;
        }

        public bool HasMatsEnough()
        {
            return HasSectionCost(0);
        }

        public bool HasMoneyEnough()
        {
            return HasSectionCost(1);
        }

        private bool HasSectionCost(int idx)
        {
            ConfCloakSection conf = CloakConf;
            if (conf == null || idx >= conf.confCloakSectionsub.Length)
            {
                return false;
            }
            var cost = conf.confCloakSectionsub[idx];
            return CommonUtils.GetMoney(cost.costItemSn) >= cost.costItemNum;
        }

        /// <summary>
        /// 升阶: allowed when canUpgrand, a next cloak exists and the ConfCloakTransform cost of the
        /// current cloak is owned.
        /// </summary>
        public bool CanToUpGrand(bool showTips)
        {
            if (!canUpgrand || HasTheEnd())
            {
                return false;
            }
            ConfCloakTransform conf = ConfCloakTransform.Get(m_cloakInfo.sn);
            if (conf == null)
            {
                return false;
            }
            for (int i = 0; i < conf.confCloakTransformsub.Length; i++)
            {
                var cost = conf.confCloakTransformsub[i];
                if (CommonUtils.GetMoney(cost.costItemSn) < cost.costItemNum)
                {
                    if (showTips)
                    {
                        ShowNotEnough(cost.costItemSn);
                    }
                    return false;
                }
            }
            return true;
        }

        private void ShowNotEnough(int itemSn)
        {
            ConfItem item = ConfItem.Get(itemSn);
            PopupManager.ShowTips(string.Format(SysMsgManager.GetMsg(18006), item != null ? item.name : string.Empty));
        }

        /// <summary>
        /// The point in grid slot index: the section's pointDistr lists the slots in the order of
        /// data.dCloakPoint. Null for an empty slot.
        /// </summary>
        public DCloakPoint IdGetConf(int index, DCloakInfo data)
        {
            ConfCloakSection conf = ConfCloakSection.Get(data.sn, data.section);
            if (conf == null)
            {
                return null;
            }
            int k = System.Array.IndexOf(conf.pointDistr, index);
            if (k < 0 || k >= data.dCloakPoint.Count)
            {
                return null;
            }
            return data.dCloakPoint[k];
        }

        /// <summary>
        /// Unlock reply: keeps the new state until the flips end (ReplaceInfo), or applies it at
        /// once when nothing was opened.
        /// </summary>
        public void SetOpenPoints(List<int> pointDistr, DCloakInfo info)
        {
            OpenPoints.Clear();
            for (int i = 0; i < pointDistr.Count; i++)
            {
                OpenPoint open = new OpenPoint();
                open.pointDistr = pointDistr[i];
                open.point = IdGetConf(pointDistr[i], info);
                OpenPoints.Add(open);
            }
            m_pendingInfo = info;
            if (OpenPoints.Count == 0)
            {
                ReplaceInfo();
            }
        }

        /// <summary>
        /// A new section or cloak state. While points flip it waits for ReplaceInfo.
        /// </summary>
        public void SetSectionInfo(DCloakInfo info)
        {
            m_pendingInfo = info;
            m_sectionEnd = true;
            if (OpenPoints.Count == 0)
            {
                ReplaceInfo();
            }
        }

        /// <summary>
        /// Called when the last flip ends: applies the waiting state and tells MedalPointPanel
        /// whether the section is over.
        /// </summary>
        public void ReplaceInfo()
        {
            OpenPoints.Clear();
            if (m_pendingInfo != null)
            {
                CloakInfo = m_pendingInfo;
                m_pendingInfo = null;
            }
            if (canUpgrand)
            {
                m_sectionEnd = true;
            }
            Messenger.Broadcast(UiEvent.UI_MEDAL_COSTCOLOR);
            if (m_sectionEnd)
            {
                m_sectionEnd = false;
                CanFresh = false;
                Messenger.Broadcast(UiEvent.UI_MEDAL_SHOWOVER);
            }
            else
            {
                Messenger.Broadcast(UiEvent.UI_MEDAL_NORMAL);
            }
        }

        public List<ConfCloakTransform> GetAllCloak()
        {
            List<ConfCloakTransform> all = new List<ConfCloakTransform>(ConfCloakTransform.array);
            all.Sort((a, b) => a.sn - b.sn);
            return all;
        }

        /// <summary>
        /// The cloak that grants skillSn.
        /// </summary>
        public ConfCloakTransform GetCfgCloakT(int skillSn)
        {
            List<ConfCloakTransform> all = ConfCloakTransform.array;
            for (int i = 0; i < all.Count; i++)
            {
                if (all[i].skillSn == skillSn)
                {
                    return all[i];
                }
            }
            return null;
        }

        public void ShowSkillTips(int skillSn)
        {
            ConfSkill skill = ConfSkill.Get(skillSn);
            if (skill == null)
            {
                return;
            }
            CommonDescData data = new CommonDescData();
            data.maxWidth = 500;
            data.title = skill.name;
            data.desc = skill.desc;
            Singleton<PanelManager>.Instance.Open<CommonDescPanel>(data);
        }

        /// <summary>
        /// Names the first later section whose weapon star cap is above the current one.
        /// </summary>
        public void ShowNextWeaponStarTips()
        {
            ConfCloakSection cur = CloakConf;
            ShowNextSectionTips(conf => cur == null || conf.weaponAdv > cur.weaponAdv
                || (conf.weaponAdv == cur.weaponAdv && conf.weaponStar > cur.weaponStar));
        }

        /// <summary>
        /// Names the first later section whose sagecraft cap is above the current one.
        /// </summary>
        public void ShowNextWeaponSagecraftTips()
        {
            ConfCloakSection cur = CloakConf;
            ShowNextSectionTips(conf => cur == null || conf.weaponSagecraft > cur.weaponSagecraft);
        }

        /// <summary>
        /// Walks the sections after the current one, cloak by cloak, and shows message 18042 with
        /// the cloak and section names of the first match.
        /// </summary>
        private void ShowNextSectionTips(System.Predicate<ConfCloakSection> match)
        {
            for (int sn = m_cloakInfo.sn; ; sn++)
            {
                ConfCloakTransform trans = ConfCloakTransform.Get(sn);
                if (trans == null)
                {
                    return;
                }
                int section = sn == m_cloakInfo.sn ? m_cloakInfo.section + 1 : 0;
                for (; section <= trans.sectionMax; section++)
                {
                    ConfCloakSection conf = ConfCloakSection.Get(sn, section);
                    if (conf != null && match(conf))
                    {
                        PopupManager.ShowTips(18042, trans.name, conf.name);
                        return;
                    }
                }
            }
        }
    }
}
