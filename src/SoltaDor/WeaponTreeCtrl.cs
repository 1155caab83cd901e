/*
 * Controller for the weapon tree panel. Each time the panel is shown, it walks advance levels 1,
 * 2, … of the weapon advance config for the missile and decay weapon types until a lookup returns
 * null. It collects every weaponBasicSn in level order, hands each list to one of the panel's
 * UILists, and hides the connector line on the last item of each list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using msg;
using UniCore;

namespace SoltaDor
{
    public class WeaponTreeCtrl : BaseCtrl
    {
        WeaponTreePanel m_panel;

        public override void Init()
        {
            base.Init();

            // The cast relies on the panel attribute that binds WeaponTreePanel to this
            // controller.
            m_panel = Panel as WeaponTreePanel;
        }

        public override void DeInit()
        {
            base.DeInit();
        }

        public override void OnPanelShow(object data)
        {
            base.OnPanelShow(data);

            List<int> lstWeaponType1 = new List<int>();
            int index = 1;
            var confWeaponAdvance = ConfWeaponAdvance.Get((int)EWeaponType.WT_Missile, index);
            // Levels must be numbered without gaps, because the first missing index ends the walk
            // and later levels are never read.
            while (confWeaponAdvance != null)
            {
                for (int i = 0; i < confWeaponAdvance.confWeaponAdvancesub.Length; i++)
                {
                    lstWeaponType1.Add(confWeaponAdvance.confWeaponAdvancesub[i].weaponBasicSn);
                }

                index++;
                confWeaponAdvance = ConfWeaponAdvance.Get((int)EWeaponType.WT_Missile, index);
            }
            m_panel.lstWeaponType1.UpdateData(lstWeaponType1);
            // The last weapon has nothing after it in the tree, so its connector line is turned
            // off after the list has built its items.
            m_panel.lstWeaponType1.GetChild<WeaponTreeItem>(lstWeaponType1.Count - 1).goLine.SetActive(false);

            List<int> lstWeaponType2 = new List<int>();
            index = 1;
            confWeaponAdvance = ConfWeaponAdvance.Get((int)EWeaponType.WT_Decay, index);
            while (confWeaponAdvance != null)
            {
                for (int i = 0; i < confWeaponAdvance.confWeaponAdvancesub.Length; i++)
                {
                    lstWeaponType2.Add(confWeaponAdvance.confWeaponAdvancesub[i].weaponBasicSn);
                }

                index++;
                confWeaponAdvance = ConfWeaponAdvance.Get((int)EWeaponType.WT_Decay, index);
            }
            m_panel.lstWeaponType2.UpdateData(lstWeaponType2);
            m_panel.lstWeaponType2.GetChild<WeaponTreeItem>(lstWeaponType2.Count - 1).goLine.SetActive(false);
        }
    }
}
