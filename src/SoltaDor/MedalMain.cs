/*
 * The main medal screen. The panel wires its close, upgrade and browse buttons to the controller
 * and unwires them on de-init. The controller subscribes to money, cloak, upgrade and OnPlayIng
 * messages in Init and removes the same handlers in DeInit. On show it refreshes the section list,
 * the upgrade area, the cost icons and the next-medal preview, and loads a rotatable player model
 * into the panel's scene. UpGrandMedal sends the request and sets CanFresh, which makes SetUilist
 * skip rebuilding while it stays true.
 */
using msg;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;
namespace SoltaDor
{
    /// <summary>
    /// 勋章界面
    /// </summary>
    [PanelCtrlType(typeof(MedalMainCtrl))]
    [PrefabName("MedalMain")]
    public class MedalMainPanel : BasePanel
    {
        public Button m_closeBtn;
        public Button m_Upgrand;
        public Button m_browse;
        public UIList m_medalList;
        public UIModel m_uimodel;
        public Text m_costmat;
        public Text costCoin;
        public Image m_matCostImg;
        public Image m_coinCostImg;
        //有升级按钮
        public GameObject m_MidInfo;
        public DragRotate m_rotate;

        //有解锁的东西;有一个解锁的图标和文本
        public GameObject m_unLockmedal;
        public Text m_newMedalName;
        public Image m_newimg;
        public Image m_newSkill; //new添加技能是new技能，故这样使用
        public Button m_newSkillBtn;


        [PanelTextAttr((int)DescId.m_playDesc)]
        public Text m_playDesc;

        public Text m_title;

        /// <summary>
        /// 浏览
        /// </summary>
        public Text m_totalBrowse;

        /// <summary>
        /// 升阶
        /// </summary>
        public Text m_upgrandTxt;

        protected override void OnInit()
        {
            base.OnInit();
            var ctrl = m_ctrl as MedalMainCtrl;
            // Each button is optional, and the Unity null check skips binding when it is absent.
            if (m_closeBtn)
            {
                m_closeBtn.onClick.AddListener(ctrl.OnCloseClick);

            }
            if (m_Upgrand)
            {
                m_Upgrand.onClick.AddListener(ctrl.UpGrandMedal);
            }
            if (m_browse)
            {
                m_browse.onClick.AddListener(ShowBrowse);
            }
            m_sceneName = GlobalParamConfig.medalSceneName;

        }

        /// <summary>
        /// The same method groups are removed as were added. Delegates to the same method on the
        /// same target compare equal, so the removal matches.
        /// </summary>
        protected override void OnDeInit()
        {
            base.OnDeInit();
            var ctrl = m_ctrl as MedalMainCtrl;
            if (m_closeBtn)
            {
                m_closeBtn.onClick.RemoveListener(ctrl.OnCloseClick);

            }
            if (m_Upgrand)
            {
                m_Upgrand.onClick.RemoveListener(ctrl.UpGrandMedal);
            }
            if (m_browse)
            {
                m_browse.onClick.RemoveListener(ShowBrowse);
            }
        }

        private void ShowBrowse()
        {
            Singleton<PanelManager>.Instance.Open<MedalBrowsePanel>();
        }

        public override void OnSetText()
        {
            base.OnSetText();
            SysMsgManager.SetText(m_title, 18000);
            SysMsgManager.SetText(m_totalBrowse, 18002);
            SysMsgManager.SetText(m_upgrandTxt, 18005);
        }
    }
    public class MedalMainCtrl : BaseCtrl
    {
        MedalMainPanel m_panel;
        ConfSkill CfgSkill;
        Transform m_positionInfoTrans; //玩家出生点

        PlayerShowEntity m_playerEntity;

        public MedalMainCtrl()
        {

        }

        public override void Init()
        {
            base.Init();
            // Each of these four subscriptions must be removed in DeInit with the identical
            // handler, or messages would keep reaching a de-initialized controller.
            Messenger.AddListener(MessageName.RoleChangeMoney, OnMoneyChange);
            Messenger.AddListener(MessageName.CLoakChange, OnCloakTrans);//称号变化
            Messenger.AddListener(MessageName.UpGrand, SetUpGrandBtn);//升级成功
            Messenger.AddListener(MessageName.OnPlayIng, RefreshInfo);
            this.m_panel = base.Panel as MedalMainPanel;
        }

        public override void DeInit()
        {
            base.DeInit();
            Messenger.RemoveListener(MessageName.RoleChangeMoney, OnMoneyChange);
            Messenger.RemoveListener(MessageName.CLoakChange, OnCloakTrans);//称号变化
            Messenger.RemoveListener(MessageName.UpGrand, SetUpGrandBtn);//升级成功
            Messenger.RemoveListener(MessageName.OnPlayIng, RefreshInfo);
        }

        public void OnCloseClick()
        {
            if (Singleton<GuideManager>.Instance.isInGuide)
            {
				Singleton<GuideManager>.Instance.PlayNext(4,(int)SoltaDor.GuideTrigger.CloseMedal);
            }
            ClosePanel();
        }

        /// <summary>
        /// This runs on OnPlayIng, which MedalGetCtrl broadcasts after closing the point panel. It
        /// clears hasClick and redraws everything except the 3D model.
        /// </summary>
        private void RefreshInfo()
        {
            MedalModel.Instance.hasClick = false;
            SetUilist();
            SetUpGrandBtn();
            SetMatImg();
            FreshNewMedalInfo();
        }

        public override void OnPanelShow(object data)
        {
            base.OnPanelShow(data);
            // OnMoneyChange itself rebuilds the section list when the panel is visible. The calls
            // after it load the model, then lay out the list, upgrade area, cost icons and
            // preview.
            OnMoneyChange();
            LoadUiModel();
            SetUilist();
            SetUpGrandBtn();
            SetMatImg();
            FreshNewMedalInfo();
        }

        /// <summary>
        /// The show entity is de-initialized and dropped, so the next show builds a fresh one in
        /// LoadUiModel.
        /// </summary>
        public override void OnPanelHide()
        {
            base.OnPanelHide();
            Messenger.Broadcast(MessageName.OnGetPointStop);
            if (m_playerEntity != null)
            {
                m_playerEntity.DeInit();
                m_playerEntity = null;
            }
            Messenger.Broadcast(MessageName.BlastOutput);
        }


        /// <summary>
        /// 设置界面的升级按钮或双倍按钮
        /// </summary>
        void SetUpGrandBtn()
        {
            //称号全部升级完成
            if (MedalModel.Instance.HasTheEnd())
            {
                // At the final stage the upgrade area is hidden and point gathering is stopped.
                // The method returns before touching the rotation or the list.
                m_panel.m_MidInfo.SetActive(false);
                GameLog.LinYe.Debug(SysMsgManager.GetMsg(18007));
                Messenger.Broadcast(MessageName.OnGetPointStop);
                return;
            }
            // Dragging the model is allowed only while no upgrade is pending, and the upgrade info
            // is shown only when one is.
            m_panel.m_rotate.enabled = !MedalModel.Instance.canUpgrand;
            m_panel.m_MidInfo.SetActive(MedalModel.Instance.canUpgrand);
            if (MedalModel.Instance.canUpgrand)
            {
                // While an upgrade is available, the section rows are cleared and only the cost
                // area is shown.
                m_panel.m_medalList.Clear();
                // Cost entry 0 feeds the material text and entry 1 the coin text, so the
                // configuration must hold at least two entries. When the player owns fewer than
                // needed, for example 40 of 50, the number turns the error color.
                var _cost = ConfCloakTransform.Get(MedalModel.Instance.CloakInfo.sn).confCloakTransformsub;//消耗物品
                m_panel.m_costmat.text = _cost[0].costItemNum.ToString();
                m_panel.m_costmat.color = CommonUtils.GetMoney(_cost[0].costItemSn) < _cost[0].costItemNum ? ColorConst.error : ColorConst.text;
                m_panel.costCoin.text = _cost[1].costItemNum.ToString();
                m_panel.costCoin.color = CommonUtils.GetMoney(_cost[1].costItemSn) < _cost[1].costItemNum ? ColorConst.error : ColorConst.text;
                if (m_playerEntity != null)
                {
                    m_playerEntity.ResetRotation();
                }
            }
        }

        public void OnSkillClick()
        {
            if (CfgSkill == null)
            {
                return;
            }
            CommonDescData data = new CommonDescData();
            data.maxWidth = 500;
            data.title = CfgSkill.name;
            data.desc = CfgSkill.desc;
            Singleton<PanelManager>.Instance.Open<CommonDescPanel>(data);
        }

        /// <summary>
        /// A money change re-runs only the list, because rows read model state. Hidden panels are
        /// skipped.
        /// </summary>
        private void OnMoneyChange()
        {
            if (!m_panel.Visible)
                return;
            SetUilist();
        }
        //获取角色挂点，剩余代码抄的试炼场添加外装
        void LoadUiModel()
        {
            // The spawn point is looked up once and cached. If the scene has no PlayerPositionInfo
            // yet, it stays null and is retried on the next call.
            if (m_positionInfoTrans == null)
            {
                PlayerPositionInfo playerPosInfo = SceneModule.Instance.GetSceneComponent<PlayerPositionInfo>(m_panel.SceneName);
                if (playerPosInfo != null)
                {
                    m_positionInfoTrans = playerPosInfo.transform;
                }
            }
            ConfCloakTransform cfgCloak = ConfCloakTransform.Get(MedalModel.Instance.CloakInfo.sn);
            if (cfgCloak == null)
                return;
            // One entity is reused while the panel is shown, and each cloak change re-inits it
            // with the current cloak's animation.
            if (m_playerEntity == null)
            {
                m_playerEntity = new PlayerShowEntity();
            }
            m_playerEntity.ShowAnimName = cfgCloak.showAnim;
            // The callback runs once the model exists. It hands the model to DragRotate, enlarges
            // it threefold and then attaches the cloak's adornments.
            m_playerEntity.Init(PlayerModel.Instance.humanInfo.playerSn, 0, MedalModel.Instance.CloakInfo.sn, m_positionInfoTrans, (model) =>
            {
                m_panel.m_rotate.model = model;
                model.transform.localScale *= 3f;
                AddPlayerAdorning(cfgCloak);
            });
        }

        /// <summary>
        /// Each showAdorning entry reads as "slot;name;name…". For example, "2;a;b" adds a and b at
        /// slot 2. Entries with fewer than two parts are skipped, and a non-numeric slot makes
        /// Convert.ToInt32 throw. Old adornments are cleared first so reloads do not stack them,
        /// and the cloak's body_p skin part is hidden whenever any entry exists.
        /// </summary>
        void AddPlayerAdorning(ConfCloakTransform cfgCloak)
        {
            if (cfgCloak.showAdorning.Length > 0)
            {
                m_playerEntity.HideSkinPart(PlayerSkinType.Cloak, "body_p");
            }
            m_playerEntity.ClearAdorning();
            foreach (string str in cfgCloak.showAdorning)
            {
                string[] strArray = str.Split(';');
                if (strArray.Length >= 2)
                {
                    int index = Convert.ToInt32(strArray[0]);
                    for (int i = 1; i < strArray.Length; i++)
                    {
                        m_playerEntity.AddAdorning(index, strArray[i]);
                    }
                }
            }
        }


        //每一阶段信息设置
        void SetUilist()
        {
            // Rebuilding is skipped while hidden or while an upgrade reply is awaited, as marked
            // by CanFresh.
            if (!m_panel.Visible)
                return;
            if (MedalModel.Instance.CanFresh)//等待回复
                return;
            List<ConfCloakSection> all = new List<ConfCloakSection>();
            // The total count of section entries serves as an upper bound on section indexes.
            // Indexes with no entry for the current sn return null and are left out.
            for (int i = 0; i < ConfCloakSection.array.Count; i++)
            {
                ConfCloakSection conf = ConfCloakSection.Get(MedalModel.Instance.CloakInfo.sn, i);
                if (conf != null)
                {
                    all.Add(conf);
                }
            }
            m_panel.m_medalList.UpdateData(all);
        }


        /// 升级材料;消耗
        void SetMatImg()
        {
            // With no current cloak configuration there is nothing to price, so the icons keep
            // their previous sprites.
            if (MedalModel.Instance.CloakConf == null)
                return;
            var cloak = MedalModel.Instance.CloakConf.confCloakSectionsub;
            var cost = ConfCloakTransform.Get(MedalModel.Instance.CloakInfo.sn).confCloakTransformsub;
            // The icons follow the same cost order as the texts: entry 0 for the material, entry 1
            // for the coin.
            ImageLoader.LoadSprite(ConfItem.Get(cost[0].costItemSn).icon, m_panel.m_matCostImg);
            ImageLoader.LoadSprite(ConfItem.Get(cost[1].costItemSn).icon, m_panel.m_coinCostImg);
        }

        /// <summary>
        /// CanToUpGrand(true) gates the request. Setting CanFresh right after sending freezes list
        /// rebuilds until the flag changes.
        /// </summary>
        public void UpGrandMedal()
        {
            if (MedalModel.Instance.CanToUpGrand(true) == false)
                return;
            MedalModule.Instance.SendUpGrand();
            MedalModel.Instance.CanFresh = true;
        }
        /// <summary>
        /// 称号变化时车换展示模型
        /// </summary>
        private void OnCloakTrans()
        {
            LoadUiModel();
        }

        void FreshNewMedalInfo()
        {
            // The preview shows the cloak whose sn is one above the current one. If none is
            // configured, the whole unlock block is hidden.
            ConfCloakTransform trans = ConfCloakTransform.Get(MedalModel.Instance.CloakInfo.sn + 1);
            m_panel.m_unLockmedal.SetActive(trans != null);
            if (trans == null)
            {
                return;
            }
            m_panel.m_newMedalName.text = trans.name;
            ImageLoader.LoadSprite(trans.cloak, m_panel.m_newimg);
            // Without a skill, the icon is hidden and the button's listeners are left as they
            // were.
            if (trans.skillSn <= 0)
            {
                m_panel.m_newSkill.gameObject.SetActive(false);
                return;
            }
            m_panel.m_newSkill.gameObject.SetActive(true);
            ConfSkill skill = ConfSkill.Get(trans.skillSn);
            ImageLoader.LoadSprite(skill.icon, m_panel.m_newSkill);
            // Listeners are cleared before adding, so repeated refreshes leave exactly one click
            // handler.
            m_panel.m_newSkillBtn.onClick.RemoveAllListeners();
            m_panel.m_newSkillBtn.onClick.AddListener(OnNewSkillClick);
        }

        /// <summary>
        /// The next cloak and its skill are looked up again at click time, so the popup matches the
        /// current cloak even after an upgrade.
        /// </summary>
        void OnNewSkillClick()
        {
            ConfCloakTransform trans = ConfCloakTransform.Get(MedalModel.Instance.CloakInfo.sn + 1);
            if (trans == null)
            {
                return;
            }
            ConfSkill skill = ConfSkill.Get(trans.skillSn);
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

        public override void OnUISceneShow(bool visible)
        {
            base.OnUISceneShow(visible);
            if (m_playerEntity != null)
            {
                // The show entity follows the UI scene's visibility, while the entity itself is
                // kept.
                m_playerEntity.Visible = visible;
            }
        }

        public override void Update()
        {
            base.Update();
            if (m_playerEntity != null)
            {
                // The model advances each frame by the frame's delta time, and only while an
                // entity exists.
                m_playerEntity.Update(Time.deltaTime);
            }
        }
    }
}
