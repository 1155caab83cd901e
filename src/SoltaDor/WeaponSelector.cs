using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    /// <summary>
    /// Battle HUD weapon switch: one button per carried weapon. A click on a weapon other than the
    /// selected one raises OnWeaponSwitch with its index; the selection itself changes only when
    /// the player object reports it through SelectWeapon.
    /// </summary>
    public class WeaponSelector : MonoBehaviour
    {
        public Button[] m_weaponBtns;
        public Image[] m_weaponIcons;
        public GameObject[] m_selected;
        public Text[] m_useNums;

        public event Action<int> OnWeaponSwitch;

        private List<PlayerObject.WeaponInfo> m_weaponList;
        private int m_selectIndex = -1;
        private int[] m_useNumLimit;

        public void Init(List<PlayerObject.WeaponInfo> weaponList)
        {
            m_weaponList = weaponList;
            m_selectIndex = -1;
            m_useNumLimit = new int[m_weaponBtns.Length];
            for (int i = 0; i < m_weaponBtns.Length; i++)
            {
                bool has = i < weaponList.Count;
                m_weaponBtns[i].gameObject.SetActive(has);
                m_weaponBtns[i].onClick.RemoveAllListeners();
                if (!has)
                {
                    continue;
                }
                int index = i;
                m_weaponBtns[i].onClick.AddListener(() => OnWeaponClick(index));
                ConfWeaponBasic cfg = ConfWeaponBasic.Get(weaponList[i].weapon.sn);
                if (cfg != null && i < m_weaponIcons.Length)
                {
                    ImageLoader.LoadSprite(cfg.icon, m_weaponIcons[i]);
                }
                SetUseNumLimit(i, weaponList[i].useNumLimit);
            }
        }

        public void SelectWeapon(int index)
        {
            m_selectIndex = index;
            for (int i = 0; i < m_selected.Length; i++)
            {
                m_selected[i].SetActive(i == index);
            }
        }

        /// <summary>
        /// num is the uses left; a weapon at 0 can no longer be switched to. A negative num means
        /// no limit, and its count is hidden.
        /// </summary>
        public void SetUseNumLimit(int index, int num)
        {
            if (m_useNumLimit == null || index < 0 || index >= m_useNumLimit.Length)
            {
                return;
            }
            m_useNumLimit[index] = num;
            if (index < m_useNums.Length)
            {
                m_useNums[index].gameObject.SetActive(num >= 0);
                m_useNums[index].text = num.ToString();
            }
        }

        private void OnWeaponClick(int index)
        {
            if (index == m_selectIndex || m_useNumLimit[index] == 0)
            {
                return;
            }
            if (OnWeaponSwitch != null)
            {
                OnWeaponSwitch(index);
            }
        }
    }
}
