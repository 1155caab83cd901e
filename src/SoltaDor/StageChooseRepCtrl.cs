/*
 * Drives the stage-choice panel. It filters the ConfRep entries by the search text and pauses game
 * time while the panel is open. Pressing Enter activates the first listed item.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
namespace  SoltaDor
{
	public class StageChooseRepCtrl : BaseCtrl
	{
		private StageChooseRepPanel m_panel;

		/// <summary>
		/// Time scale saved at show, restored at hide; zero means there is nothing to restore.
		/// </summary>
		private float m_timeScale;

		public override void Init()
		{
			base.Init();
			m_timeScale = 0f;
			m_panel = base.Panel as StageChooseRepPanel;
			if (!(m_panel == null))
			{
				m_panel.m_uiList.InitTemplete<StageChooseRepItem>(null);
			}
		}

		public override void DeInit()
		{
			base.DeInit();
		}

		public override void OnPanelShow(object data)
		{
			base.OnPanelShow(data);
			// Runs the current search text so the list is filled on open; empty text lists every
			// ConfRep.
			OnSearchChange(m_panel.m_searchInput.text);
			m_panel.m_searchInput.ActivateInputField();
			// Skipping a zero value keeps a scale saved earlier, so a show while already paused
			// does not lose it. For example, scale 1 is saved, set to 0, and restored to 1 on
			// hide.
			if (Time.timeScale != 0f)
			{
				m_timeScale = Time.timeScale;
			}
			Time.timeScale = 0f;
		}

		public override void OnPanelHide()
		{
			base.OnPanelHide();
			if (m_timeScale != 0f)
			{
				Time.timeScale = m_timeScale;
			}
		}

		public void OnSearchChange(string value)
		{
			if (string.IsNullOrEmpty(value))
			{
				m_panel.m_uiList.UpdateData(ConfRep.array, null);
				return;
			}
			System.Collections.Generic.List<ConfRep> list = new System.Collections.Generic.List<ConfRep>();
			System.Collections.Generic.List<ConfRep> array = ConfRep.array;
			foreach (ConfRep confRep in array)
			{
				if (confRep.name.Contains(value))
				{
					list.Add(confRep);
				}
			}
			// Text that parses as an integer also adds entries whose sn equals it. "12" lists
			// names containing "12", then sn 12, so an entry can appear twice. Non-numeric or
			// overflowing text throws and is ignored.
			int num = 0;
			try
			{
				num = Convert.ToInt32(value);
				System.Collections.Generic.List<ConfRep> array2 = ConfRep.array;
				foreach (ConfRep confRep2 in array2)
				{
					if (confRep2.sn == num)
					{
						list.Add(confRep2);
					}
				}
			}
			catch (Exception)
			{
			}
			m_panel.m_uiList.UpdateData(list, null);
		}

		public override void Update()
		{
			base.Update();
			// Enter or keypad Enter acts like clicking the first item; the Count check keeps
			// GetItem(0) valid.
			if ((Input.GetKeyUp(KeyCode.Return) || Input.GetKeyUp(KeyCode.KeypadEnter)) && m_panel.m_uiList.Count() > 0)
			{
				(m_panel.m_uiList.GetItem(0) as StageChooseRepItem).OnButtonClick();
			}
		}
	}
}
