/*
 * Each row shows one candidate horse: its name, horse skill level, icons, and a status label
 * naming the slot it already fills in the chosen deploy. Clicking the row broadcasts
 * SelectHorseSelect, which closes the picker through SelectHorseCtrl. It then stores the choice
 * with PlayerModel.SetDeployHorse and, while a guide runs, advances it. The skill button opens
 * HorseSkillDescPanel for that horse.
 */
using msg;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
namespace SoltaDor
{
    /// <summary>
    /// 选择武将item ListItemData
    /// </summary>
    public class SelectHorseItemData
    {
        public int deployIdx;
        public int horseSn;
        public int horseIdx;
        public int weaponType;
    }

    /// <summary>
    /// 选择武将List Item
    /// </summary>
    public class SelectHorseItem : UIListItem
    {
        public Image imgStatus;
        public Text txtStatus;

        public Image imgHorseIcon;
        public Image imgSkillIcon;

        public Text txtName;
        public Text txtLv;
        public Button btnSkill;
        public Button btnItem;

        SelectHorseItemData m_Data;
        public override void RegisterEvent()
        {
            base.RegisterEvent();
            btnSkill.onClick.AddListener(OnSkillClick);
            btnItem.onClick.AddListener(OnItemClick);

        }

        private void OnItemClick()
        {
            // Argument order is deployIdx, weaponType, horseIdx, horseSn, which differs from the
            // field order. The listener in SelectHorseCtrl uses the same order.
            Messenger<int, int, int, int>.Broadcast((int)MM.SelectHorseSelect, m_Data.deployIdx, m_Data.weaponType, m_Data.horseIdx, m_Data.horseSn);
            PlayerModel.Instance.SetDeployHorse(m_Data.deployIdx, m_Data.weaponType, m_Data.horseIdx, m_Data.horseSn);
            if (Singleton<GuideManager>.Instance.isInGuide)
            {
                Singleton<GuideManager>.Instance.PlayNext(8, 3);
            }
        }

        private void OnSkillClick()
        {
            DHorse horse = HorseModel.Instance.GetHorse(m_Data.horseSn);
            HorseSkillShowData data = new HorseSkillShowData();
            data.horse = horse;
            data.showNext = false;
            Singleton<PanelManager>.Instance.Open<HorseSkillDescPanel>(data);
        }

        public override void UpdateData(object data)
        {
            // A null or other-typed data object returns before any field is touched, leaving the
            // row's previous content.
            m_Data = data as SelectHorseItemData;
            if (m_Data == null)
                return;
            ConfHorse cfgHorse = ConfHorse.Get(m_Data.horseSn);
            txtName.text = cfgHorse.name;
            txtLv.text = "Lv." + HorseModel.Instance.GetHorseSkillLv(m_Data.horseSn);
            string status = GetStatus();
            txtStatus.text = status;
            // The status badge shows only when GetStatus found the horse somewhere in the deploy.
            imgStatus.gameObject.SetActive(!string.IsNullOrEmpty(status));
            ImageLoader.LoadSpriteAsync(cfgHorse.icon, imgHorseIcon);
            ConfSkill cfgSkill = ConfSkill.Get(cfgHorse.horseSkill);
            ImageLoader.LoadSpriteAsync(cfgSkill.icon, imgSkillIcon);
        }

        /// <summary>
        /// Scans every slot of the deploy. Assists are checked only where the main horse differs. A
        /// later match overwrites an earlier one, so the highest slot wins: main in slot index 0
        /// and assist in index 2 gives message 25006 followed by 3.
        /// </summary>
        private string GetStatus()
        {
            string status = string.Empty;
            DDeploy deploy = PlayerModel.Instance.GetDeploy(m_Data.deployIdx, out bool foundTheCurInstance);
            for (int index = 0; index < deploy.info.Count; index++)
            {
                var info = deploy.info[index];
                if (info.horse != null && info.horse.horseSn == m_Data.horseSn)
                {
                    status = $"{SysMsgManager.GetMsg(25005)}{index + 1}";
                }
                else
                {
                    for (int i = 0; i < info.assist.Count; i++)
                    {
                        var assist = info.assist[i];
                        if (assist.horseSn == m_Data.horseSn)
                        {
                            status = $"{SysMsgManager.GetMsg(25006)}{index + 1}";
                        }
                    }
                }
            }
            return status;
        }
    }
}
