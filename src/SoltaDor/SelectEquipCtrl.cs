/*
 * Lists bag equipment that qualifies as material for intensifying a given item, in a paged view.
 * OnPanelShow receives the target DItem, looks up the intensify config for its next level and
 * rebuilds the list. OnBagUpdate also reruns on message 1600, so the list tracks bag changes, and
 * message 1602 closes the panel. Clicking an entry opens EquipDetailPanel with that entry's data.
 */
using System;
using System.Collections.Generic;
using msg;
using UniCore;
using UnityEngine;
using UnityEngine.EventSystems;
using XLua;
namespace SoltaDor
{
	public class SelectEquipCtrl : BaseCtrl
	{
		private static DelegateBridge _c__Hotfix0_ctor;
		private static DelegateBridge __Hotfix0_Init;
		private static DelegateBridge __Hotfix0_DeInit;
		private static DelegateBridge __Hotfix0_OnAddItem;
		private static DelegateBridge __Hotfix0_OnPanelShow;
		private static DelegateBridge __Hotfix0_OnBagUpdate;
		private static DelegateBridge __Hotfix0_GetItem;
		private static DelegateBridge __Hotfix0_OnEquipItemClick;
		private SelectEquipPanel m_panel;

		/// <summary>
		/// The item being intensified and its configs; m_cfgInstensify supplies the quality and
		/// level thresholds that candidates must meet.
		/// </summary>
		private DItem m_intensifyItem;

		private ConfItem m_cfgIntensifyItem;

		private ConfEquipIntensify m_cfgInstensify;

		public SelectEquipCtrl()
		{
			DelegateBridge hotfix0_ctor = _c__Hotfix0_ctor;
			if (hotfix0_ctor != null)
			{
				hotfix0_ctor.__Gen_Delegate_Imp5(this);
			}
		}

		public override void Init()
		{
			DelegateBridge hotfix0_Init = __Hotfix0_Init;
			if (hotfix0_Init != null)
			{
				hotfix0_Init.__Gen_Delegate_Imp5(this);
			}
			else
			{
				base.Init();
				m_panel = (Panel as SelectEquipPanel);
				m_panel.Layer = PanelLayer.SecWindow;
				// Registered here and removed in DeInit with the same ids and handlers, so the two
				// calls must stay paired.
				Messenger<DItem>.AddListener(1602, OnAddItem);
				Messenger.AddListener(1600, OnBagUpdate);
			}
		}

		public override void DeInit()
		{
			DelegateBridge hotfix0_DeInit = __Hotfix0_DeInit;
			if (hotfix0_DeInit != null)
			{
				hotfix0_DeInit.__Gen_Delegate_Imp5(this);
			}
			else
			{
				base.DeInit();
				Messenger<DItem>.RemoveListener(1602, OnAddItem);
				Messenger.RemoveListener(1600, OnBagUpdate);
			}
		}

		private void OnAddItem(DItem item)
		{
			DelegateBridge hotfix0_OnAddItem = __Hotfix0_OnAddItem;
			if (hotfix0_OnAddItem != null)
			{
				hotfix0_OnAddItem.__Gen_Delegate_Imp89(this, item);
			}
			else
			{
				ClosePanel();
			}
		}

		public override void OnPanelShow(object data)
		{
			DelegateBridge hotfix0_OnPanelShow = __Hotfix0_OnPanelShow;
			if (hotfix0_OnPanelShow != null)
			{
				hotfix0_OnPanelShow.__Gen_Delegate_Imp89(this, data);
			}
			else
			{
				base.OnPanelShow(data);
				m_intensifyItem = (data as DItem);
				m_cfgIntensifyItem = ConfItem.Get(m_intensifyItem.itemSn);
				// Requirements come from the next level: an item at intensifyLv 3 reads
				// ConfEquipIntensify entry 4.
				m_cfgInstensify = ConfEquipIntensify.Get(m_intensifyItem.dEquip.intensifyLv + 1);
				// Starts on the first page and fills at once, without waiting for a bag message.
				m_panel.pageLayer.GoToPage(0);
				OnBagUpdate();
			}
		}

		private void OnBagUpdate()
		{
			DelegateBridge hotfix0_OnBagUpdate = __Hotfix0_OnBagUpdate;
			if (hotfix0_OnBagUpdate != null)
			{
				hotfix0_OnBagUpdate.__Gen_Delegate_Imp5(this);
				return;
			}
			// Every existing slot is reset with nulls first, so slots beyond the new candidate
			// count show empty.
			for (int i = 0; i < m_panel.pageLayer.scorllRect.content.childCount; i++)
			{
				EquipItem item = GetItem(i);
				if (item != null)
				{
					item.Init(null, null, null, null);
				}
			}
			List<DItem> bagEquips = EquipModel.Instance.bagEquips;
			int num = 0;
			List<DItem> list = new List<DItem>();
			for (int j = 0; j < bagEquips.Count; j++)
			{
				DItem dItem = bagEquips[j];
				ConfItem confItem = ConfItem.Get(dItem.itemSn);
				// A candidate needs a config, quality of at least costQuality and lvNeed of at
				// least costEquipLevel, and must not be locked.
				if (confItem != null && confItem.quality >= m_cfgInstensify.costQuality && confItem.lvNeed >= m_cfgInstensify.costEquipLevel && !dItem.dEquip.isLock)
				{
					list.Add(dItem);
				}
			}
			// Ascending order on quality, then equipPart, intensifyLv, plus-prop count, the first
			// basic prop value and finally EquipModel.GetDegree, so lower entries come first.
			// basicProp[0] must exist on every candidate.
			list.Sort((DItem a, DItem b) => {
				ConfItem confItem = ConfItem.Get(a.itemSn);
				ConfItem confItem2 = ConfItem.Get(b.itemSn);
				return (confItem.quality != confItem2.quality) ? (confItem.quality - confItem2.quality) : ((confItem.equipPart != confItem2.equipPart) ? (confItem.equipPart - confItem2.equipPart) : ((a.dEquip.intensifyLv != b.dEquip.intensifyLv) ? (a.dEquip.intensifyLv - b.dEquip.intensifyLv) : ((a.dEquip.plusPropList.Count != b.dEquip.plusPropList.Count) ? (a.dEquip.plusPropList.Count - b.dEquip.plusPropList.Count) : ((a.dEquip.basicProp[0].value != b.dEquip.basicProp[0].value) ? (a.dEquip.basicProp[0].value - b.dEquip.basicProp[0].value) : (EquipModel.GetDegree(a) - EquipModel.GetDegree(b))))));
			});
			// num counts filled slots, which are assigned in sorted order starting at slot 0.
			for (int k = 0; k < list.Count; k++)
			{
				DItem dItem = list[k];
				ConfItem confItem = ConfItem.Get(dItem.itemSn);
				if (confItem != null)
				{
					EquipItem item = GetItem(num++);
					if (item != null)
					{
						item.Init(confItem, OnEquipItemClick, new EquipShowData(dItem, 2, m_cfgInstensify, null), dItem);
					}
				}
			}
		}

		private EquipItem GetItem(int idx)
		{
			DelegateBridge hotfix0_GetItem = __Hotfix0_GetItem;
			if (hotfix0_GetItem != null)
			{
				return hotfix0_GetItem.__Gen_Delegate_Imp638(this, idx);
			}
			// Returns null when the slot has no EquipItem component; callers skip such slots.
			Transform item = m_panel.pageLayer.GetItem(idx);
			return item.GetComponent<EquipItem>();
		}

		private void OnEquipItemClick(object data)
		{
			DelegateBridge hotfix0_OnEquipItemClick = __Hotfix0_OnEquipItemClick;
			if (hotfix0_OnEquipItemClick != null)
			{
				hotfix0_OnEquipItemClick.__Gen_Delegate_Imp89(this, data);
			}
			else
			{
				Singleton<PanelManager>.Instance.Open<EquipDetailPanel>(data);
			}
		}
	}
}
