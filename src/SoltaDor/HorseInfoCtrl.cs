/*
 * Drives the detail panel for one horse. OnPanelShow takes the msg.DHorse to display, and ShowInfo
 * fills in its level, score, unlock progress, ride state and equipment slots from HorseModel and
 * the config tables. Button handlers open other panels, broadcast Messenger events, or queue
 * activate and ride requests; the server replies come back through the handlers registered in Init
 * and update the view. An upgrade event for the shown horse calls ShowInfo(true), which only
 * records a target score. The ride-succeeded event then starts the level bar tween and sets the
 * flag that lets Update count the score text up frame by frame.
 */
using UnityEngine;
using System;
using System.Linq;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;

namespace SoltaDor
{
    public class HorseInfoCtrl : BaseCtrl
    {
        /// <summary>
        /// Typed view this controller writes into; set in Init from the base Panel.
        /// </summary>
        private HorseInfoPanel m_panel = null;

        /// <summary>
        /// Horse currently displayed, replaced in OnPanelShow and after an upgrade of the same
        /// horse; most handlers assume it is set.
        /// </summary>
        private msg.DHorse m_horse;
        private ConfHorse m_cfgHorse;

        /// <summary>
        /// Level the progress bar and txtLv are showing; it trails the model level until
        /// ShowHorseScoreAni's last tween callback catches it up.
        /// </summary>
        private int m_curSkillLv;
        /// <summary>
        /// m_curScore is the score on screen, m_finalScore the target, and m_addScore the per-frame
        /// step Update adds between them.
        /// </summary>
        private int m_curScore;
        private int m_addScore;
        private int m_finalScore;

        /// <summary>
        /// Seconds the bar animation lasts; ShowInfo also multiplies it by 30 to get the number of
        /// score steps, so 0.5 gives 15.
        /// </summary>
        private float m_showScoreTimes = 0.5f;
        /// <summary>
        /// While true, Update advances the score text; ShowHorseScoreAni sets it and Update clears
        /// it once the target is reached.
        /// </summary>
        private bool m_showScoreAni = false;

        public override void Init()
        {
            // Every handler added here is removed one-for-one in DeInit, so the two lists must
            // stay in step.
            base.Init();
            m_panel = Panel as HorseInfoPanel;

            MsgHandler.Reg(msg.MsgDef.SCHorseActivate, OnSCHorseActivate);
            MsgHandler.Reg(msg.MsgDef.SCHorseRide, OnSCHorseRide);
            Messenger<int>.AddListener((uint)MSG.HORSE_UPGRADED, OnHorseInfoChange);
            Messenger<ShowEntity>.AddListener((uint)MSG.HORSE_SHOW_UPDATED, OnChangeShowHorse);
            Messenger.AddListener((uint)MSG.HORSE_RIDE_SUCCEED, ShowHorseScoreAni);
        }

        public override void DeInit()
        {
            base.DeInit();

            MsgHandler.UnReg(msg.MsgDef.SCHorseActivate, OnSCHorseActivate);
            MsgHandler.UnReg(msg.MsgDef.SCHorseRide, OnSCHorseRide);
            Messenger<int>.RemoveListener((uint)MSG.HORSE_UPGRADED, OnHorseInfoChange);
            Messenger<ShowEntity>.RemoveListener((uint)MSG.HORSE_SHOW_UPDATED, OnChangeShowHorse);
            Messenger.RemoveListener((uint)MSG.HORSE_RIDE_SUCCEED, ShowHorseScoreAni);
        }

        private void ShowHorseScoreAni()
        {
            // Lets Update count txtScore toward the m_finalScore that ShowInfo(true) stored.
            m_showScoreAni = true;
            
            int skillLv = HorseModel.Instance.GetHorseSkillLv(m_horse.horseSn);
            int score = HorseModel.Instance.GetHorseScore(m_horse.horseSn);
            ConfHorseGradeLevel cfg = ConfHorseGradeLevel.Get(skillLv);
            // The bar shows progress inside the current level: both the level's span and the score
            // are taken relative to the previous level's grade. With grade 200 at lv 2, 300 at lv
            // 3 and score 250, the bar fills to 50/100 = 0.5.
            int ttlScore = cfg.grade;
            if (skillLv > 1)
            {
                ConfHorseGradeLevel preCfg = ConfHorseGradeLevel.Get(skillLv - 1);
                ttlScore -= preCfg.grade;
                score -= preCfg.grade;
            }
            if (m_curSkillLv == skillLv)
                m_panel.proLv.DOFillAmount((score * 1.0f) / ttlScore, m_showScoreTimes);
            else {
                int startLv = m_curSkillLv;
                // The duration is split evenly over each level crossed plus the final partial
                // fill; going from lv 2 to lv 4 gives 0.5 / 3 ≈ 0.167 s per segment.
                float aniTimes = m_showScoreTimes / (skillLv - m_curSkillLv + 1);
                var tween = m_panel.proLv.DOFillAmount(1.0f, aniTimes);
                // The skill block pulses to 1.2 and back within one segment.
                m_panel.goSkillInfo.transform.DOScale(1.2f, aniTimes / 2).OnComplete(() => {
                    m_panel.goSkillInfo.transform.DOScale(1, aniTimes / 2);
                });
                for (; startLv < skillLv; startLv++)
                {
                    // Declared inside the loop, so each closure captures its own level number
                    // rather than the shared loop counter.
                    int curLv = startLv + 1;
                    tween.OnComplete(() => {
                        m_panel.txtLv.text = "lv." + curLv;
                        m_panel.proLv.fillAmount = 0;
                        float fillAmount = 1.0f;
                        // Only the callback for the target level syncs m_curSkillLv and stops at
                        // the partial fraction; the others refill to 1.
                        if (curLv == skillLv)
                        {
                            m_curSkillLv = skillLv;
                            fillAmount = (score * 1.0f) / ttlScore;
                        }
                        tween = m_panel.proLv.DOFillAmount(fillAmount, aniTimes);
                    });
                }
            }
        }

        // 神马升级
        private void OnHorseInfoChange(int horseSn)
        {
            // Upgrades of other horses, or an upgrade arriving before any horse is shown, are
            // ignored.
            if (m_horse == null || m_horse.horseSn != horseSn)
                return;

            m_horse = HorseModel.Instance.GetHorse(horseSn);
            ShowInfo(true);
        }

        void OnSCHorseRide(object data)
        {
            msg.SCHorseRide msg = data as msg.SCHorseRide;
            // A sysMsg of 0 means success: the ride button and the "ridden" marker are swapped
            // based on HorseModel.curHorse. Any other value is shown as a tip.
            if (msg.sysMsg == 0)
            {
                m_panel.btnRide.gameObject.SetActive(m_horse.isActivate && HorseModel.Instance.curHorse != m_horse.horseSn);
                m_panel.goRided.gameObject.SetActive(m_horse.isActivate && HorseModel.Instance.curHorse == m_horse.horseSn);
            }
            else
                PopupManager.ShowTips(msg.sysMsg);
        }

        public void OnCloseClick()
        {
            // During the guide, two guide steps are advanced before closing.
            if (Singleton<GuideManager>.Instance.isInGuide)
            {
                Singleton<GuideManager>.Instance.PlayNext(11, 13);
                Singleton<GuideManager>.Instance.PlayNext(10, 8);
            }

            ClosePanel();
            Messenger.Broadcast((uint)MSG.HORSE_INFO_CLOSE);
        }

        public override void OnPanelShow(object data)
        {
            base.OnPanelShow(data);

            m_horse = data as msg.DHorse;
            // Config is looked up by the horse's serial number, so data must be a msg.DHorse.
            m_cfgHorse = ConfHorse.Get(m_horse.horseSn);

            // The horse list panel is hidden while this panel is open and shown again in
            // OnPanelHide.
            var panel = Singleton<PanelManager>.Instance.FindOpenedPanel<HorsePanel>();
            if (panel != null)
                ((HorsePanel)panel).SetVisible(false);

            ShowInfo();

            // Attaches the currently displayed 3D horse model to the drag-rotate control.
            OnChangeShowHorse(HorseModel.Instance.CurShowHorse);
        }

        public void OnHorseClick()
        {
            Singleton<PanelManager>.Instance.Open<HorseDescPanel>(m_horse);
        }

        public void OnPreClick()
        {
            Messenger.Broadcast((uint)MSG.HORSE_INFO_PRE);
        }

        public void OnNextClick()
        {
            Messenger.Broadcast((uint)MSG.HORSE_INFO_NEXT);
        }

        public void OnEquipsClick()
        {
            ConfSysMsg cfgMsg = ConfSysMsg.Get(20001);
            CommonDescData descData = new CommonDescData();
            descData.title = cfgMsg.title;
            int quality = GetNextQuality();
            // The tier-name message id is 194 plus the next quality, and the bonus is read from
            // horseEquipAddGarde with a zero-based index. For example, quality 1 gives message 195
            // and index 0.
            int qualityMsgSn = 194 + quality;
            descData.desc = string.Format(cfgMsg.data, SysMsgManager.GetMsg(qualityMsgSn), GlobalParamConfig.horseEquipAddGarde[quality - 1]);
            descData.maxWidth = cfgMsg.maxWidth;
            Singleton<PanelManager>.Instance.Open<CommonDescPanel>(descData);
        }

        int GetNextQuality()
        {
            // Returns 1 while any equip point is still empty; once all are filled, it returns one
            // above the lowest equipped quality.
            if (m_horse.equip.Count < m_cfgHorse.pointLimit)
                return 1;

            int quality = 999;
            for (int i = 0; i < m_horse.equip.Count; i++)
            {
                msg.DHorseEquip equip = m_horse.equip[i];
                ConfItem cfg = ConfItem.Get(equip.itemSn);
                if (cfg.quality < quality) { quality = cfg.quality; }
            }
            return quality + 1;
        }

        public override void OnPanelHide()
        {
            base.OnPanelHide();

            var panel = Singleton<PanelManager>.Instance.FindOpenedPanel<HorsePanel>();
            if (panel != null) {
                ((HorsePanel)panel).SetVisible(true);
            }
        }

        public void OnSkillClick()
        {
            var panelManager = Singleton<PanelManager>.Instance;
            HorseSkillShowData data = new HorseSkillShowData();
            data.horse = m_horse;
            data.showNext = true;
            panelManager.Open<HorseSkillDescPanel>(data);
        }

        public void OnInfoClick()
        {
            CommonDescData data = new CommonDescData();
            data.msgSn = 20000;
            Singleton<PanelManager>.Instance.Open<CommonDescPanel>(data);
        }

        public override void Update()
        {
            base.Update();
            if (m_showScoreAni)
            {
                // The score is stepped and clamped so it never overshoots. The flag stays set only
                // while the displayed value is still below the target.
                m_curScore += m_addScore;
                if (m_curScore > m_finalScore)
                    m_curScore = m_finalScore;
                m_panel.txtScore.text = m_curScore.ToString();
                m_showScoreAni = m_curScore < m_finalScore;
            }    
        }

        void ShowInfo(bool showScoreAmi = false)
        {
            int level = HorseModel.Instance.GetHorseSkillLv(m_horse.horseSn);
            // Without animation, the bar level is synced at once. With animation, m_curSkillLv is
            // kept so ShowHorseScoreAni can tell how many levels were crossed.
            if (!showScoreAmi)
                m_curSkillLv = level;
            ConfHorseGradeLevel cfg = ConfHorseGradeLevel.Get(level);

            int score = HorseModel.Instance.GetHorseScore(m_horse.horseSn);
            if (score > 0 && showScoreAmi != false)
            {
                m_finalScore = score;
                var inc = m_finalScore - m_curScore;
                // The gap is spread over 15 frames (0.5 × 30) with a minimum step of 1. For 100 →
                // 400 the step is 20.
                m_addScore = inc / (int)(m_showScoreTimes * 30);
                if (m_addScore < 1)
                    m_addScore = 1;
            } 
            else {
                // A zero score, or a non-animated refresh, jumps straight to the value.
                m_finalScore = m_curScore = score;
                m_panel.txtScore.text = score.ToString();
            }

            // Uses the total score before the per-level adjustment below: with grade 300 and score
            // 250 it shows 50.
            m_panel.txtNextLvScore.text = SysMsgManager.GetMsg(19006, cfg.grade - score);
            if (!showScoreAmi)
            {
                m_panel.txtLv.text = "lv." + level;
                int ttlScore = cfg.grade;
                if (level > 1)
                {
                    ConfHorseGradeLevel preCfg = ConfHorseGradeLevel.Get(level - 1);
                    ttlScore -= preCfg.grade;
                    score -= preCfg.grade;
                }
                m_panel.proLv.fillAmount = (score * 1.0f) / ttlScore;
            }
            
            m_panel.goUnlock.SetActive(!m_horse.isActivate);
            m_panel.goEquips.SetActive(m_horse.isActivate);
            m_panel.goEquipInfo.SetActive(m_horse.isActivate);

            m_panel.btnRide.gameObject.SetActive(m_horse.isActivate && HorseModel.Instance.curHorse != m_horse.horseSn);
            m_panel.goRided.gameObject.SetActive(m_horse.isActivate && HorseModel.Instance.curHorse == m_horse.horseSn);

            ImageLoader.LoadSpriteAsync(string.Concat("btn_public_element_", m_cfgHorse.elementType), m_panel.imgHorseIcon);

            ConfSkill skillCfg = ConfSkill.Get(m_cfgHorse.horseSkill);
            m_panel.txtName.text = m_cfgHorse.name;
            if (null != skillCfg)
                ImageLoader.LoadSpriteAsync(skillCfg.icon, m_panel.imgSkillIcon);


            // Locked horses show unlock progress and the coin cost. The cost turns to the error
            // color when the player's coins are short.
            if (!m_horse.isActivate)
            {
                SetUnlockInfo();

                m_panel.feedTxt.text = m_cfgHorse.desc1;

                m_panel.txtCost.text = m_cfgHorse.costCoin.ToString();
                long curCoinNum = CommonUtils.GetMoney(msg.EMoney.Coin);
                Text cost = m_panel.txtCost;
                if (curCoinNum >= m_cfgHorse.costCoin)
                {
                    cost.color = ColorConst.text;
                }
                else
                {
                    cost.color = ColorConst.error;
                }
            }
            else
            {
                // minQuality is 0 until every point is filled. The background bar shows the tier
                // already reached (colors[minQuality - 1]), and the foreground shows the next
                // tier, counting items at or above it. When the horse's quality cap is reached,
                // the index is stepped back so the foreground stays on the top tier. For example,
                // all points filled with a lowest quality of 2 gives a green background, a blue
                // foreground, and a count of items with quality ≥ 3.
                int minQuality = GetMinQuality();
                List<Color> qualityColors = new List<Color>();
                qualityColors.Add(QualityConst.gray);
                qualityColors.Add(QualityConst.green);
                qualityColors.Add(QualityConst.blue);
                qualityColors.Add(QualityConst.purple);
                qualityColors.Add(QualityConst.golden);
                qualityColors.Add(QualityConst.orange);
                qualityColors.Add(QualityConst.red);
                m_panel.proEquipBG.gameObject.SetActive(minQuality > 0);
                if (minQuality > 0)
                    m_panel.proEquipBG.color = qualityColors[minQuality - 1];
                if (minQuality >= m_cfgHorse.equipQualityLimit)
                    minQuality -= 1;
                m_panel.proEquip.color = qualityColors[minQuality];
                int curCount = GetQualityCount(minQuality + 1);
                m_panel.txtEquip.text = curCount + "/" + m_cfgHorse.pointLimit;
                m_panel.proEquip.fillAmount = (curCount * 1.0f) / m_cfgHorse.pointLimit;

                // Points 1–10 go in the first list and points 11 and up in the second, which is
                // shown only when the horse has more than 10 points.
                m_panel.lstEquips2.gameObject.SetActive(m_cfgHorse.pointLimit > 10);

                List<HorseEquipItemData> itemList1 = new List<HorseEquipItemData>();
                List<HorseEquipItemData> itemList2 = new List<HorseEquipItemData>();
                for (int i = 0; i < m_cfgHorse.pointLimit; i++) {
                    List<HorseEquipItemData> list = null; 
                    if (i < 10)
                    { list = itemList1; }
                    else
                    { list = itemList2; }

                    HorseEquipItemData data = new HorseEquipItemData();
                    data.horse = m_horse;
                    data.point = i + 1;
                    data.ShowType = HorseEquipShowType.HorseEquip;

                    // A slot receives the equip whose element matches the horse and whose part
                    // equals the point number; if several match, the last one wins.
                    for (int j = 0; j < m_horse.equip.Count; j++) {
                        msg.DHorseEquip equip = m_horse.equip[j];
                        ConfItem cfgEquip = ConfItem.Get(equip.itemSn);
                        if (cfgEquip.element == m_cfgHorse.elementType && cfgEquip.horseEquipPart == data.point) {
                            data.item = equip;
                        }
                    }

                    list.Add(data);
                }
                m_panel.lstEquips1.UpdateData(itemList1);
                m_panel.lstEquips2.UpdateData(itemList2);
            }
        }

        int GetMinQuality()
        {
            // 0 means "not all points filled", which ShowInfo treats as no tier reached. The 999
            // start lets the first item set the minimum.
            if (m_horse.equip.Count < m_cfgHorse.pointLimit)
                return 0;
            
            int quality = 999;
            for (int i = 0; i < m_horse.equip.Count; i++)
            {
                msg.DHorseEquip equip = m_horse.equip[i];
                ConfItem cfg = ConfItem.Get(equip.itemSn);
                if (cfg.quality < quality) { quality = cfg.quality; }
            }
            return quality;
        }

        int GetQualityCount(int quality)
        {
            int count = 0;
            for (int i = 0; i < m_horse.equip.Count; i++)
            {
                msg.DHorseEquip equip = m_horse.equip[i];
                ConfItem cfg = ConfItem.Get(equip.itemSn);
                // Counts items at or above the given quality, not exactly at it.
                if (cfg.quality >= quality)
                {
                    count += 1;
                }
            }
            return count;
        }

        public void OnRideClick()
        {
            msg.CSHorseRide request = new msg.CSHorseRide
            {
                horseSn = m_horse.horseSn,
            };
            // The UI is not changed here; OnSCHorseRide updates it when the reply arrives.
            ConnectAPI.QueuePacket(request);
        }

        void SetUnlockInfo()
        {
            m_panel.proUnlock.fillAmount = (m_horse.unlockExp * 1.0f) / m_cfgHorse.unlockExp;

            // The percentage uses integer division, so it truncates: 30/120 shows 25%, and 119/120
            // shows 99%.
            m_panel.txtActivePro.text = (m_horse.unlockExp * 100 /m_cfgHorse.unlockExp) + "%";

            bool active = false;
            // The activate button appears only when a prerequisite horse is set and its skill
            // level has reached unlockScoreLv. Otherwise the text names the prerequisite and the
            // required level. With no prerequisite horse, active stays false.
            if (m_cfgHorse.unlockHorseSn != 0)
            {
                msg.DHorse preHorse = HorseModel.Instance.GetHorse(m_cfgHorse.unlockHorseSn);
                int preLv = HorseModel.Instance.GetHorseSkillLv(preHorse.horseSn);
                if (preLv >= m_cfgHorse.unlockScoreLv)
                    active = true;
                else
                {
                    ConfHorse cfg = ConfHorse.Get(preHorse.horseSn);
                    m_panel.txtActiveDesc.text = SysMsgManager.GetMsg(19526, cfg.name, m_cfgHorse.unlockScoreLv);
                }
                m_panel.txtActiveDesc.gameObject.SetActive(!active);
            }
            m_panel.btnActive.gameObject.SetActive(active);
        }

        public void OnActiveClick()
        {
            int preSn = HorseModel.Instance.GetPreHorse(m_horse.horseSn);
            msg.DHorse preHorse = HorseModel.Instance.GetHorse(preSn);
            // Activation is refused on the client while the preceding horse is still locked.
            if (preHorse != null && !preHorse.isActivate)
            {
                ConfHorse cfg = ConfHorse.Get(preHorse.horseSn);
                PopupManager.ShowTips(19511, cfg.name);
                return;
            }

            msg.CSHorseActivate msg = new msg.CSHorseActivate
            {
                horseSn = m_horse.horseSn,
            };
            ConnectAPI.QueuePacket(msg);
        }

        private void OnSCHorseActivate(object data)
        {
            msg.SCHorseActivate msg = data as msg.SCHorseActivate;
            // Replies for other horses are ignored. On success, the gained exp is added locally
            // and the panel is redrawn before the floating "+exp" text is spawned.
            if (msg.horseSn != m_horse.horseSn) { return; }
            if (msg.sysMsg == 0)
            {
                m_horse.unlockExp += msg.addExp;
                ShowInfo();
                // Crits get an extra label and gold color; normal gains are green.
                if (msg.isCrit)
                {
                    m_panel.txtActiveEffect.text = SysMsgManager.GetMsg(182) + "+" + msg.addExp;
                    m_panel.txtActiveEffect.color = QualityConst.golden;
                }
                else
                {
                    m_panel.txtActiveEffect.text = "+" + msg.addExp;
                    m_panel.txtActiveEffect.color = QualityConst.green;
                }
                // Floats a copy of the effect text that is removed after 0.4 s, leaving the
                // template untouched.
                CommonUtils.CloneObjectAndAutoRemove(m_panel.txtActiveEffect.gameObject, 0.4f);
            }
            else
                PopupManager.ShowTips(msg.sysMsg);
        }

        private void OnChangeShowHorse(ShowEntity go)
        {
            // A null entity is ignored so the rotate control keeps its current model.
            if (go == null)
                return;
            m_panel.m_rotate.model = go.gameObject;
        }
    }
}
