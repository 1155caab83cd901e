/*
 * Shows the end-of-instance reward screen. RepOverPanel holds the UI references and timing values,
 * and wires its confirm button to the controller's close. On show, RepOverCtrl disables the
 * button, hides the list entries and schedules SetSuqingPos; Update can also trigger it once
 * RepModel reports the instance ended, and the shared m_didit flag keeps the two paths from both
 * scheduling it. ShowItem gathers rewards either from RepModel (main and extra instances) or from
 * the random-instance server info. It builds summary rows and detail entries, gives the entries
 * staggered delay indices, sorts both lists, fills two UILists on timed callbacks and re-enables
 * the button after a delay that grows with the number of rewards.
 */
using UnityEngine;
using UnityEngine.UI;
using UniCore;
using System;
using System.Collections.Generic;
using DG.Tweening;
using msg;

namespace SoltaDor
{
	/// <summary>
	/// Adds ctrl.ClosePanel to the confirm button in OnInit and removes it in OnDeInit; both calls
	/// cast the same m_ctrl, so the removed delegate matches the added one.
	/// </summary>
	[PanelCtrlType(typeof(RepOverCtrl))]
	[PrefabName("RepOver")]
	public class RepOverPanel : BasePanel
	{
		public Button m_ensureBtn;
		/// <summary>
		/// Receives the Itemdata summary rows; m_detailItem receives the AwardData entries and is
		/// reparented under this list once they are filled.
		/// </summary>
		public UIList m_uiList;
		public UIList m_detailItem;

		/// <summary>
		/// Its CanvasGroup alpha is reset to 0 on every show and faded in only for random instances
		/// that have decompose entries.
		/// </summary>
		public GameObject autoDecompose;
		public Text labAutoDecompose;
		public Text labShell;
		public Text labEquipChip;
		public Image sunStoneImg;
		public Image ShellImg;

		[HeaderAttribute("标题展示时间")]
		public float m_delaytime;
		[HeaderAttribute("标题缩进时间")]
		public float m_scaletime;
		[HeaderAttribute("UI消失时间")]
		public float m_destime;
		public Vector3 m_v3;
		public Vector3 m_pos3;
		[HideInInspector]
		public CanvasGroup m_cg;

		protected override void OnInit()
		{
			base.OnInit();

			RepOverCtrl ctrl = m_ctrl as RepOverCtrl;
			Layer = PanelLayer.SubWindow;
			if (m_ensureBtn)
				m_ensureBtn.onClick.AddListener(ctrl.ClosePanel);
			
		}
		/// <summary>
		/// Uses MonoBehaviour.Invoke by method name, so renaming CloseBtn breaks this without a
		/// compile error; the button comes back 1.2 seconds after the call.
		/// </summary>
		public void OnClickEnable()
		{
			Invoke("CloseBtn", 1.2f);
		}
		private void CloseBtn()
		{
			// Undoes the enabled = false set in OnPanelShow, making the button clickable again.
			m_ensureBtn.enabled = true;
			GameLog.LandaVel.Debug("可关闭");
		}
		protected override void OnDeInit()
		{
			base.OnDeInit();

			RepOverCtrl ctrl = m_ctrl as RepOverCtrl;
			if (m_ensureBtn)
				m_ensureBtn.onClick.RemoveListener(ctrl.ClosePanel);
		}
	}
	public class RepOverCtrl : BaseCtrl
	{
		RepOverPanel m_panel;
		/// <summary>
		/// True while a SetSuqingPos call is pending or done; Update schedules one only while it is
		/// false.
		/// </summary>
		private bool m_didit = false;
		public override void Init()
		{
			base.Init();
			m_panel = Panel as RepOverPanel;
			//d监听副本结束,去掉npc
			Messenger<int>.AddListener(1408, RemoveNpc);
		}

		public override void DeInit()
		{
			base.DeInit();
			Messenger<int>.RemoveListener(1408, RemoveNpc);
		}

		public override void OnPanelShow(object data)
		{
			base.OnPanelShow(data);
			// Blocks closing until ShowItem's delayed OnClickEnable turns the button back on.
			m_panel.m_ensureBtn.enabled = false;

			List<RepEnd> child = m_panel.m_uiList.GetAllChild<RepEnd>();
			foreach (RepEnd item in child)
			{
				if (item != null)
				{
					item.Hide();
				}
			}
			// Assumes autoDecompose carries a CanvasGroup; GetComponent returning null here would
			// throw.
			m_panel.autoDecompose.GetComponent<CanvasGroup>().alpha = 0f;
			OnDone();
		}

		public override void OnPanelHide()
		{
			base.OnPanelHide();
			if (Singleton<PanelManager>.Instance.IsPanelOpen<GameplayPanel>())
			{
				Singleton<PanelManager>.Instance.Close<GameplayPanel>();
			}
			Messenger.Broadcast(1163);
		}

		public void OnDone()
		{
			// Set before scheduling so Update does not add its own zero-delay call in the
			// meantime. If IsInstEnd is still false when the callback runs, SetSuqingPos clears
			// the flag and Update takes over.
			m_didit = true;
			ApplicationMgr.Get().ScheduleCallback(m_panel.m_delaytime, true, (date) => { this.SetSuqingPos(RepModel.Instance.IsInstEnd); });
		}
		public override void Update()
		{
			// Polls every frame and reacts only on the first frame after the instance is reported
			// ended while no call is pending.
			if (!m_didit && RepModel.Instance.IsInstEnd)
			{
				m_didit = true;
				ApplicationMgr.Get().ScheduleCallback(0, true, (date) => { this.SetSuqingPos(RepModel.Instance.IsInstEnd); });
			}

		}

		private void ShowTip()
		{
			m_panel.m_cg.DOFade(1, 0.5f);
		}

		private void SetSuqingPos(bool on)
		{
			// When false, nothing is shown and the flag is reset so the Update path can retry
			// later.
			if (on)
			{
				ShowItem();
				ApplicationMgr.Get().ScheduleCallback(m_panel.m_delaytime, true, (date) => { ShowTip(); });
				m_didit = true;
			}
			else
			{
				m_didit = false;
			}
		}
		/// <summary>
		/// Builds two lists. lstItemData holds summary rows (sn, count, name, icon, order);
		/// awardDatas holds detail entries whose delay field is a running index. Fight types other
		/// than the three checked add no rows or entries, and the button then reopens through the
		/// empty path.
		/// </summary>
		private void ShowItem()
		{
			List<Itemdata> lstItemData = new List<Itemdata>();
			List<AwardData> awardDatas = new List<AwardData>();
			List<AwardData> lstAwardData;
			List<AwardData> lstMaterial = new List<AwardData>();
			List<AwardData> lstDesign = new List<AwardData>();
			List<AwardData> lstEquips = new List<AwardData>();
			AwardData awardexpOld = null;
			AwardData awardShellOld = null;
			AwardData awardstoneOld = null;
			AwardData mat1 = null;
			AwardData mat2 = null;
			AwardData mat3 = null;
			AwardData mat4 = null;
			AwardData mat5 = null;
			AwardData mat6 = null;
			AwardData mat7 = null;
			int delay = 0;
			if (BattleLogicModule.Instance.FightType == EFight.FightMainInst ||
				(BattleLogicModule.Instance.FightType == EFight.FightExtInst))
			{
				// Each accepted row takes the next value, but the ids are renumbered after
				// sorting.
				int id = 0;
				Itemdata expItem = new Itemdata();
				expItem.sn = 4;
				expItem.id = 0;
				expItem.count = ConfRep.Get(SceneModule.Instance.CfgRep.sn).exp;
				expItem.name = ConfItem.Get(4).name;
				expItem.icon = ConfItem.Get(4).icon;
				expItem.order = ConfItem.Get(4).order;
				Itemdata shellItem = new Itemdata();
				shellItem.sn = 1;
				shellItem.id = 0;
				shellItem.count = RepModel.Instance.TotalDropCoinNum;
				shellItem.name = ConfItem.Get(1).name;
				shellItem.icon = ConfItem.Get(1).icon;
				shellItem.order = ConfItem.Get(1).order;
				Itemdata equipitem = new Itemdata();
				equipitem.sn = 6;
				equipitem.id = 0;
				equipitem.count = ConfRep.Get(SceneModule.Instance.CfgRep.sn).weaponPveExp;
				equipitem.name = ConfItem.Get(6).name;
				equipitem.icon = ConfItem.Get(6).icon;
				equipitem.order = ConfItem.Get(6).order;
				// Only positive counts become rows, added in the order exp, equip, shell; the
				// later sort by order decides display.
				if (expItem.count > 0)
				{
					expItem.id = id++;
					lstItemData.Add(expItem);
				}
				if (equipitem.count > 0)
				{
					equipitem.id = id++;
					lstItemData.Add(equipitem);
				}
				if (shellItem.count > 0)
				{
					shellItem.id = id++;
					lstItemData.Add(shellItem);
				}
				// GetItemNum returns a list or null, and only its first entry is kept.
				lstAwardData = RepModel.Instance.GetItemNum(ItemType.Equip, 3);
				if (lstAwardData != null)
				{
					awardShellOld = lstAwardData[0];
				}
				lstAwardData = RepModel.Instance.GetItemNum(ItemType.Equip, 4);
				if (lstAwardData != null)
				{
					awardexpOld = lstAwardData[0];
				}
				lstAwardData = RepModel.Instance.GetItemNum(ItemType.Equip, 5);
				if (lstAwardData != null)
				{
					awardstoneOld = lstAwardData[0];
				}

				lstAwardData = RepModel.Instance.GetItemNum(ItemType.Item, 2);
				if (lstAwardData != null)
				{
					lstMaterial.AddRange(lstAwardData);
				}

				lstAwardData = RepModel.Instance.GetItemNum(ItemType.Design, 2);
				if (lstAwardData != null)
				{
					lstDesign.AddRange(lstAwardData);
				}

				lstAwardData = RepModel.Instance.GetItemNum(ItemType.Material, 2);
				if (lstAwardData != null)
				{
					lstEquips.AddRange(lstAwardData);
				}
			}
			else if (BattleLogicModule.Instance.FightType == EFight.FightRandomRep)
			{
				SCRandomRepInfo info = RepModule.Instance.randomRepInfo;
				List<DProduce> allProduces = info.randomRepProduce.valuableList;
				int shellNum = info.randomRepProduce.decomposeNum;
				string shellStr = shellNum.ToString();
				m_panel.labAutoDecompose.text = string.Format(SysMsgManager.GetMsg(15507), shellStr);
				// Only decompose entries with sn 1 or 5 update a label and icon; any other sn is
				// ignored here.
				for (int i = 0; i < info.randomRepProduce.decomposeList.Count; i++)
				{
					DProduce proce = info.randomRepProduce.decomposeList[i];
					if (proce.sn == 1)
					{
						m_panel.labShell.text = "+" + StringUtils.FormatNumber(proce.num);
						string cion = ConfItem.Get(1).icon;
						ImageLoader.LoadSprite(cion, m_panel.ShellImg);
					}
					else if (proce.sn == 5)
					{
						m_panel.labEquipChip.text = "+" + StringUtils.FormatNumber(proce.num);
						string sunStone = ConfItem.Get(5).icon;
						ImageLoader.LoadSprite(sunStone, m_panel.sunStoneImg);
					}
				}
				// Each count sums the type-2 produces of one quality, and the sn is fixed.
				awardShellOld = new AwardData { awardcount = GetRadomRepItemNum(allProduces, 3), sn = 11001, awardid = 3 };
				awardexpOld = new AwardData { awardcount = GetRadomRepItemNum(allProduces, 4), sn = 11002, awardid = 4 };
				awardstoneOld = new AwardData { awardcount = GetRadomRepItemNum(allProduces, 5), sn = 11003, awardid = 5 };
				// Seven counts, one per quality 1 to 7 of type-6 produces.
				mat1 = new AwardData { awardcount = GetRadomRepHorseMat(allProduces, 1), sn = 12001 };
				mat2 = new AwardData { awardcount = GetRadomRepHorseMat(allProduces, 2), sn = 12002 };
				mat3 = new AwardData { awardcount = GetRadomRepHorseMat(allProduces, 3), sn = 12003 };
				mat4 = new AwardData { awardcount = GetRadomRepHorseMat(allProduces, 4), sn = 12004 };
				mat5 = new AwardData { awardcount = GetRadomRepHorseMat(allProduces, 5), sn = 12005 };
				mat6 = new AwardData { awardcount = GetRadomRepHorseMat(allProduces, 6), sn = 12006 };
				mat7 = new AwardData { awardcount = GetRadomRepHorseMat(allProduces, 7), sn = 12007 };
				// These replace the empty lists created above, and GetType1Num never returns null.
				lstMaterial = GetType1Num(allProduces, ItemType.Item);
				lstDesign = GetType1Num(allProduces, ItemType.Design);
				lstEquips = GetType1Num(allProduces, ItemType.Material);
				lstItemData.AddRange(transToItemData(allProduces));
				if (info.randomRepProduce.decomposeList.Count > 0)
				{
					// Waits half a second per summary row; for example, 4 rows fade the panel in
					// after 2 seconds.
					ApplicationMgr.Get().ScheduleCallback(lstItemData.Count / 2f, true, (data) => { m_panel.autoDecompose.GetComponent<CanvasGroup>().DOFade(1, 0.5f); });
				}

			}
			// Each entry kept takes the next delay index, in the order shell, exp, stone, mat1 to
			// mat7, materials, designs, equips. For example, with only the shell and mat2 present
			// the delays are 0 and 1.
			if (awardShellOld != null && awardShellOld.awardcount > 0)
			{
				awardShellOld.delay = delay++;
				awardShellOld.sn = 11001;
				awardDatas.Add(awardShellOld);
			}
			if (awardexpOld != null && awardexpOld.awardcount > 0)
			{
				awardexpOld.sn = 11002;
				awardexpOld.delay = delay++;
				awardDatas.Add(awardexpOld);
			}
			if (awardstoneOld != null && awardstoneOld.awardcount > 0)
			{
				awardstoneOld.sn = 11003;
				awardstoneOld.delay = delay++;
				awardDatas.Add(awardstoneOld);
			}
			if (mat1 != null && mat1.awardcount > 0)
			{
				mat1.delay = delay++;
				awardDatas.Add(mat1);
			}
			if (mat2 != null && mat2.awardcount > 0)
			{
				mat2.delay = delay++;
				awardDatas.Add(mat2);
			}
			if (mat3 != null && mat3.awardcount > 0)
			{
				mat3.delay = delay++;
				awardDatas.Add(mat3);
			}
			if (mat4 != null && mat4.awardcount > 0)
			{
				mat4.delay = delay++;
				awardDatas.Add(mat4);
			}
			if (mat5 != null && mat5.awardcount > 0)
			{
				mat5.delay = delay++;
				awardDatas.Add(mat5);
			}
			if (mat6 != null && mat6.awardcount > 0)
			{
				mat6.delay = delay++;
				awardDatas.Add(mat6);
			}
			if (mat7 != null && mat7.awardcount > 0)
			{
				mat7.delay = delay++;
				awardDatas.Add(mat7);
			}
			if (lstMaterial != null)
			{
				for (int i = 0; i < lstMaterial.Count; i++)
				{
					lstMaterial[i].delay = delay++;
					awardDatas.Add(lstMaterial[i]);
				}
			}
			if (lstDesign != null)
			{
				for (int i = 0; i < lstDesign.Count; i++)
				{
					lstDesign[i].delay = delay++;
				}
				awardDatas.AddRange(lstDesign);
			}
			if (lstEquips != null)
			{
				for (int i = 0; i < lstEquips.Count; i++)
				{
					lstEquips[i].delay = delay++;
				}
				awardDatas.AddRange(lstEquips);
			}
			// Sorts ascending by config order, then renumbers the ids 0..n-1 so each id matches
			// its display position.
			lstItemData.Sort((Itemdata a, Itemdata b) => { return a.order - b.order; });
			for (int i = 0; i < lstItemData.Count; i++)
			{
				lstItemData[i].id = i;
			}
			// With no awards, the button returns after 1.2 seconds; otherwise the wait is count/4
			// seconds plus 1.2, so 8 awards give 3.2 seconds.
			if (awardDatas.Count <= 0)
			{
				m_panel.OnClickEnable();
			}
			else
			{
				ApplicationMgr.Get().ScheduleCallback(awardDatas.Count / 4f, true, (data) => { m_panel.OnClickEnable(); });
			}
			// Runs after the delays are assigned, so each delay keeps its pre-sort gathering index
			// rather than its display position.
			awardDatas = SortItem(awardDatas);
			// After the summary rows are filled, waits count/2 seconds (1.5 seconds for 3 rows),
			// then fills the detail list, moves it under the summary list and fades it in.
			m_panel.m_uiList.UpdateData(lstItemData, () =>
			{
				ApplicationMgr.Get().ScheduleCallback(lstItemData.Count / 2f, true, (data) =>
				{
					m_panel.m_detailItem.UpdateData(awardDatas);
					m_panel.m_detailItem.gameObject.transform.SetParent(m_panel.m_uiList.transform);
					m_panel.m_detailItem.GetComponent<CanvasGroup>().DOFade(1, 0.5f);
				});
			});
		}

		/// <summary>
		/// Keeps only produces whose config exists and has type 0, merging them by icon string. Two
		/// sn values that share an icon add their counts into one row, which keeps the first sn,
		/// name and order.
		/// </summary>
		private List<Itemdata> transToItemData(List<DProduce> allProduces)
		{
			List<Itemdata> items = new List<Itemdata>();
			Dictionary<string, Itemdata> itemIcon = new Dictionary<string, Itemdata>();
			for (int i = 0; i < allProduces.Count; i++)
			{
				DProduce dce = allProduces[i];
				ConfItem conf = ConfItem.Get(dce.sn);
				if (conf == null)
				{
					continue;
				}
				string icon = conf.icon;
				string name = conf.name;
				int order = conf.order;
				if (conf.type != 0)
				{
					continue;
				}
				if (itemIcon.ContainsKey(icon) == false)
				{
					Itemdata item = new Itemdata();
					item.sn = dce.sn;
					item.id = 0;
					item.count = dce.num;
					item.name = name;
					item.icon = icon;
					item.order = order;
					itemIcon.Add(icon, item);
				}
				else
				{
					itemIcon[icon].count = itemIcon[icon].count + dce.num;
				}
			}
			foreach (Itemdata item in itemIcon.Values)
			{
				items.Add(item);
			}
			return items;
		}
		/// <summary>
		/// Makes one AwardData per produce whose config type equals the enum's integer value;
		/// matching entries are not merged.
		/// </summary>
		private List<AwardData> GetType1Num(List<DProduce> allProduces, ItemType type)
		{
			List<AwardData> lstItem1Award = new List<AwardData>();
			for (int i = 0; i < allProduces.Count; i++)
			{
				var dce = allProduces[i];
				ConfItem conf = ConfItem.Get(dce.sn);
				if (conf.type != (int)type)
				{
					continue;
				}
				AwardData award = new AwardData { sn = dce.sn, awardcount = dce.num };
				lstItem1Award.Add(award);
			}
			return lstItem1Award;
		}

		/// <summary>
		/// Sums num over type-2 produces of the given quality, skipping null configs. For example,
		/// produces of quality 3 with nums 2 and 5 return 7 for quality 3.
		/// </summary>
		private int GetRadomRepItemNum(List<DProduce> allProduces, int quatlity)
		{
			int num = 0;
			for (int i = 0; i < allProduces.Count; i++)
			{
				DProduce dce = allProduces[i];
				ConfItem conf = ConfItem.Get(dce.sn);
				if (conf == null || conf.type != 2)
				{
					continue;
				}
				if (conf.quality == quatlity)
				{
					num = num + dce.num;
				}
			}
			return num;
		}

		/// <summary>
		/// Same summing as GetRadomRepItemNum, but over type-6 configs.
		/// </summary>
		private int GetRadomRepHorseMat(List<DProduce> allProduces, int quatlity)
		{
			int num = 0;
			for (int i = 0; i < allProduces.Count; i++)
			{
				DProduce dce = allProduces[i];
				ConfItem conf = ConfItem.Get(dce.sn);
				if (conf == null || conf.type != 6)
				{
					continue;
				}
				if (conf.quality == quatlity)
				{
					num = num + dce.num;
				}
			}
			return num;
		}
		public void RemoveNpc(int questid)
		{
			// A single task whose id is 0 means there is nothing to act on.
			if (PlayerTaskModel.Instance.m_allTaskIds.Count == 1 && PlayerTaskModel.Instance.m_allTaskIds[0].taskid == 0) return;
			for (int i = 0; i < PlayerTaskModel.Instance.m_allTaskIds.Count; i++)
			{
				// Broadcasts once for every task with a nonzero id, so 3 such tasks send the same
				// npc id 3 times.
				if (PlayerTaskModel.Instance.m_allTaskIds[i].taskid != 0 && ConfQuest.Get(questid).type == 2)
				{
					int npcId = ConfQuest.Get(questid).npc;
					Messenger<int>.Broadcast(1508, npcId);
				}
			}
		}
		/// <summary>
		/// Groups entries by config type and outputs them in the order 0, 1, 2, other types, 6.
		/// Each group with more than one entry is ordered by quality, highest first.
		/// </summary>
		private List<AwardData> SortItem(List<AwardData> items)
		{
			List<AwardData> eor = new List<AwardData>();
			List<AwardData> hor = new List<AwardData>();
			List<AwardData> mat = new List<AwardData>();
			List<AwardData> gor = new List<AwardData>();
			List<AwardData> qor = new List<AwardData>();
			List<AwardData> lastListData = new List<AwardData>();
			for (int i = 0; i < items.Count; i++)
			{
				ConfItem info = ConfItem.Get(items[i].sn);
				switch (info.type)
				{
					case 0:
						eor.Add(items[i]);
						break;
					case 6:
						hor.Add(items[i]);
						break;
					case 2:
						gor.Add(items[i]);
						break;
					case 1:
						mat.Add(items[i]);
						break;
					default:
						qor.Add(items[i]);
						break;
				}
			}
			if (eor.Count > 1)
			{
				eor = Sort(eor);
			}
			if (gor.Count > 1)
			{
				gor = Sort(gor);
			}
			if (qor.Count > 1)
			{
				qor = Sort(qor);
			}
			if (mat.Count > 1)
			{
				mat = Sort(mat);
			}
			if (hor.Count > 1)
			{
				hor = Sort(hor);
			}
			lastListData.AddRange(eor);
			lastListData.AddRange(mat);
			lastListData.AddRange(gor);
			lastListData.AddRange(qor);
			lastListData.AddRange(hor);
			return lastListData;
		}
		/// <summary>
		/// Bubble sort in place, highest quality first. It swaps only on strictly lower quality, so
		/// equal qualities keep their order, and it returns the same list instance.
		/// </summary>
		private List<AwardData> Sort(List<AwardData> list)
		{
			for (int i = 0; i < list.Count - 1; i++)
			{
				for (int j = 0; j < (list.Count - 1 - i); j++)
				{
					if (ConfItem.Get(list[j].sn).quality < ConfItem.Get(list[j + 1].sn).quality)
					{
						AwardData temp = list[j + 1];
						list[j + 1] = list[j];
						list[j] = temp;
					}
				}
			}
			return list;
		}
	}
}
