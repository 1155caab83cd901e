/*
 * Fills a tooltip for the equipment suit of one item. It shows the suit name, one row per suit
 * member with the suit level owned in that slot, and the 3-piece and 5-piece bonus texts. The
 * shown item stands in for its own slot, while other slots come from the body equipment in
 * EquipModel. Bonus tiers light up only when enough matching pieces are counted, and their level
 * is capped by the weaker pieces.
 */
using System;
using System.Collections.Generic;
using msg;
using UniCore;
using UnityEngine;
using UnityEngine.UI;
using XLua;
namespace SoltaDor
{
	public class SuitTipsCtrl : BaseCtrl
	{
		private static DelegateBridge _c__Hotfix0_ctor;
		private static DelegateBridge __Hotfix0_Init;
		private static DelegateBridge __Hotfix0_DeInit;
		private static DelegateBridge __Hotfix0_OnPanelShow;
		private static DelegateBridge __Hotfix0_ShowSuit;
		private SuitTipsPanel m_panel;

		private DItem m_item;

		private ConfItem m_cfgItem;

		public SuitTipsCtrl()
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
				m_panel = (Panel as SuitTipsPanel);
				m_panel.Layer = PanelLayer.AboveWindow;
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
				// A null show keeps whatever the tooltip last displayed.
				if (data != null)
				{
					m_item = (data as DItem);
					m_cfgItem = ConfItem.Get(m_item.itemSn);
					ShowSuit();
				}
			}
		}

		private void ShowSuit()
		{
			DelegateBridge hotfix0_ShowSuit = __Hotfix0_ShowSuit;
			if (hotfix0_ShowSuit != null)
			{
				hotfix0_ShowSuit.__Gen_Delegate_Imp5(this);
				return;
			}
			ConfSuitLevel cfg = ConfSuitLevel.Get(m_item.dEquip.suitSn, m_item.dEquip.suitLv);
			// With no suit level config for the item, no field is updated.
			if (cfg != null)
			{
				m_panel.labTitle.text = cfg.suitName;
				List<int[]> list = new List<int[]>();
				for (int i = 0; i < cfg.SuitEquip.Length; i++)
				{
					int suitEquipSn = cfg.SuitEquip[i];
					int num = 0;
					int num2 = 0;
					ConfItem confItem = ConfItem.Get(suitEquipSn);
					if (confItem != null)
					{
						// The row for the shown item's own part takes the shown item's values,
						// even if another item is equipped there.
						if (confItem.equipPart == m_cfgItem.equipPart)
						{
							num = m_item.dEquip.suitSn;
							num2 = m_item.dEquip.suitLv;
						}
						else
						{
							DItem bodyEquip = EquipModel.Instance.GetBodyEquip(confItem.equipPart);
							if (bodyEquip != null)
							{
								num = bodyEquip.dEquip.suitSn;
								num2 = bodyEquip.dEquip.suitLv;
							}
						}
						// A piece whose suit config has a different suitId counts as not owned, so
						// its row gets zeros.
						if (num != 0)
						{
							ConfSuitLevel confSuitLevel = ConfSuitLevel.Get(num, num2);
							if (cfg.suitId != confSuitLevel.suitId)
							{
								num = 0;
								num2 = 0;
							}
						}
					}
					// Each row is {member item sn, owned suitSn, owned suitLv}, with zeros when
					// the slot holds no matching piece.
					list.Add(new int[]
					{
						suitEquipSn,
						num,
						num2
					});
				}
				m_panel.lstEquips.UpdateData(list, null);
				List<DItem> bodyEquips = EquipModel.Instance.bodyEquips;
				// The count starts at 1 for the shown item; equipped items in the shown item's
				// part are skipped so that slot is not counted twice.
				int num3 = 1;
				List<ConfSuitLevel> list2 = new List<ConfSuitLevel>();
				list2.Add(cfg);
				for (int j = 0; j < bodyEquips.Count; j++)
				{
					DItem dItem = bodyEquips[j];
					ConfSuitLevel confSuitLevel = ConfSuitLevel.Get(dItem.dEquip.suitSn, dItem.dEquip.suitLv);
					if (confSuitLevel != null)
					{
						ConfItem confItem = ConfItem.Get(dItem.itemSn);
						if (confItem != null && cfg.suitId == confSuitLevel.suitId && confItem.equipPart != m_cfgItem.equipPart)
						{
							list2.Add(confSuitLevel);
							num3++;
						}
					}
				}
				// Sorted by suitLevel descending, so list2[2] is the third-best piece: with levels
				// 5, 4, 2 and 1, the 3-piece bonus uses level 2.
				list2.Sort((ConfSuitLevel a, ConfSuitLevel b) => b.suitLevel - a.suitLevel);
				// Defaults to the base config's texts, shown in gray unless enough pieces are
				// counted.
				m_panel.labDesc3.text = cfg.SuitPropDesc1;
				m_panel.labDesc5.text = cfg.SuitPropDesc2;
				if (num3 >= 3)
				{
					m_panel.labDesc3.text = list2[2].SuitPropDesc1 + string.Format(SysMsgManager.GetMsg(10532), list2[2].suitLevel);
					m_panel.labDesc3.color = ColorConst.text;
				}
				else
				{
					m_panel.labDesc3.color = ColorConst.gray;
				}
				// The 5-piece tier reads list2[4], the fifth-best piece, and appends its level
				// through message 10532.
				if (num3 >= 5)
				{
					Text labDesc = m_panel.labDesc5;
					labDesc.text = list2[4].SuitPropDesc2 + string.Format(SysMsgManager.GetMsg(10532), list2[4].suitLevel);
					m_panel.labDesc5.color = ColorConst.text;
				}
				else
				{
					m_panel.labDesc5.color = ColorConst.gray;
				}
			}
		}
	}
}
