/*
 * Drives the horse picker. OnPanelShow reads an int array of deploy index, slot index and weapon
 * type. It wraps every activated horse in HorseModel as a SelectHorseItemData carrying those
 * values and hands the list to the panel. Picking happens in SelectHorseItem, whose
 * SelectHorseSelect broadcast reaches OnHorseSelectClick here and closes the panel.
 */
using msg;
using System.Collections.Generic;

namespace SoltaDor
{
    /// <summary>
    /// 选择武将
    /// </summary>
    public class SelectHorseCtrl: BaseCtrl
    {
        SelectHorsePanel m_panel;
        int m_deployIdx;
        int m_horseIdx;
        int m_weaponType;
        public override void Init()
        {
            base.Init();
            m_panel = Panel as SelectHorsePanel;
            m_panel.Layer = PanelLayer.SubWindow;
            // Added in Init and removed in DeInit. The pair must stay matched, or a torn-down
            // controller would still react to selections.
            Messenger<int, int, int, int>.AddListener((int)MM.SelectHorseSelect, OnHorseSelectClick);
        }

        public override void DeInit()
        {
            base.DeInit();
            Messenger<int, int, int, int>.RemoveListener((int)MM.SelectHorseSelect, OnHorseSelectClick);
        }

        private void OnHorseSelectClick(int deployIdx, int weaponType, int horseIdx, int horseSn)
        {
            ClosePanel();
        }

        public override void OnPanelShow(object data)
        {
            base.OnPanelShow(data);
            int[] _nums = data as int[];
            // A non-array or an array with fewer than three values returns early and leaves the
            // list as it was.
            if (null == _nums || _nums.Length < 3)
                return;
            m_deployIdx = _nums[0];
            m_horseIdx = _nums[1];
            m_weaponType = _nums[2];

            List<DHorse> _horses = HorseModel.Instance.AllHorse;
            List<SelectHorseItemData> _lst = new List<SelectHorseItemData>();
            for (int i = 0; i < _horses.Count; i++)
            {
                DHorse _horse = _horses[i];
                ConfHorse cfg = ConfHorse.Get(_horse.horseSn);
                // Horses that are not activated are left out of the picker.
                if (!_horse.isActivate)
                    continue;
                SelectHorseItemData _data = new SelectHorseItemData();
                _data.deployIdx = m_deployIdx;
                _data.horseIdx = m_horseIdx;
                _data.horseSn = _horse.horseSn;
                _data.weaponType = m_weaponType;
                _lst.Add(_data);
            }
            m_panel.lstAllHorses.UpdateData(_lst);
        }
    }
}
