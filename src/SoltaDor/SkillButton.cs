/*
 * Base skill button. SetSkill stores the skill, loads its icon and sets its cooldown, and Update
 * refreshes the countdown from the skill's CoolTime while it is positive. Pressing a usable button
 * opens the shared SkillJoystick with OnUseSkill as its callback. When the touch ends, OnUseSkill
 * checks for cancel, usability and target armour, then raises OnSkillClick with the skill sn, the
 * selected position and the target id. ResetButtonStatus sets the icon tint and the cooldown mask
 * from IsButtonUsable, which subclasses extend with their own limits.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using DG.Tweening;

namespace SoltaDor
{
	public class SkillButton : MonoBehaviour, IPointerDownHandler
	{ 
		public Button m_btnSkill;
		public Image m_imgIcon;
		public Image m_imgCdMark;
		public Text m_cdLb;
		public delegate void SkillHandler(int skillSn,Vector3 pos,long targetId);
		public event SkillHandler OnSkillClick;
		public delegate void JoystickMoveStartHandler();
		public event JoystickMoveStartHandler OnJoystickMoveStart;
		public delegate void JoystickMoveHandler(float x, float z);
		public event JoystickMoveHandler OnJoystickMove;
		public delegate void JoystickMoveEndHandler();
		public event JoystickMoveEndHandler OnJoystickMoveEnd;

		protected UnitSkill m_skill;
		protected float m_skillCountDown;
		protected float m_maxCoolTime;

		protected bool m_isEnable = true;

		protected bool m_isDown;

		public bool IsButtonEnable
		{
			get
			{
				return m_isEnable;
			}
			set
			{
				m_isEnable = value;
				ResetButtonStatus();
			}
		}
		public virtual bool IsButtonUsable
		{
			get
			{
				// Subclasses AND their extra conditions onto this result.
				return m_isEnable && m_skillCountDown <= 0.0f &&m_skill != null;
			}
		}
		public virtual void OnPointerDown(PointerEventData eventData)
		{
            if (!IsButtonUsable) 
            {
                return;
            }
            // Marks the joystick as opened by this button so OnDisable can cancel it. OnUseSkill
            // clears the mark.
            m_isDown = true;
			SkillJoystick.Get().TouchStart(OnUseSkill, transform.position, m_skill);
		}
		protected virtual void Update()
		{
			// The countdown is taken from the skill's CoolTime rather than counted here. Once the
			// skill reports zero, the stored value becomes 0 and these updates stop.
			if ( m_skillCountDown > 0.0f)
			{
                SetCountDown(m_skill.CoolTime);
			}
		}
		public virtual void SetSkill(UnitSkill skill)
		{
			// A null skill hides the button and keeps the previous m_skill.
			this.gameObject.SetActive(skill != null);
			if(skill == null)
			{
				return;
			}
			m_skill = skill;
			SetupButton();
			// The 0.1 floor keeps the mask fill division away from zero for skills with no
			// cooldown.
			m_maxCoolTime = Math.Max(0.1f, m_skill.CoolTimeTotal);
            SetCountDown(m_skill.CoolTime);
        }
		public UnitSkill GetSkill()
		{
			return m_skill;
		}
		//设置技能图标
		protected void SetupButton()
		{
			SkillData skillData = m_skill.GetSkillData();
			LoadIcon(skillData.m_cfgSkill.icon);

			ResetButtonStatus();
		}
		//刷新技能按钮状态
		protected virtual void ResetButtonStatus()
		{
			if(m_cdLb)
			{
				m_cdLb.gameObject.SetActive(m_skillCountDown > 0.0f);
			}

            if (m_imgIcon)
            {
                m_imgIcon.color = IsButtonUsable ? Color.white : Color.blue;
            }
            if(m_imgCdMark)
            {
                m_imgCdMark.gameObject.SetActive(!IsButtonUsable);
            }
        }
        protected void OnUseSkill(bool isCancel)
		{
            m_isDown = false;
            // Usability is checked again because cooldown or disabling may have started during the
            // drag.
            if (isCancel||!IsButtonUsable)
            {
                return;
            }
			//可以点击按钮执行
			bool canClickBtn = false;
			long targetId = SkillJoystick.Get().TargetId;
			// An active drag fires at the dragged position. Without a drag, a target id above zero
			// is needed; with neither, canClickBtn stays false and nothing is raised.
			if (SkillAreaEffect.Instance.DragBegin)
			{
				canClickBtn = true;
			}
			else if (targetId > 0)
			{
                //拖拽选中目标
				UnitObject targetUnit = StageObject.Instance.GetWorldObject(targetId) as UnitObject;
				// When the target's armour does not match the skill, a battle tip is shown instead
				// of firing.
				if (UnitHelper.IsSkillArmorNotMatch(m_skill, m_skill.Caster, targetUnit))
				{
					canClickBtn = false;
					PopupManager.ShowBattleTips(SysMsgManager.GetMsg(13011));
				}
				else
				{
					canClickBtn = true;
				}
			}
			if (OnSkillClick != null)
			{
				if (canClickBtn)
				{
					this.OnSkillClick(m_skill.CfgSkill.sn, SkillJoystick.Get().SelectPosition, targetId);
				}
			}
		}
		//使用技能
		public virtual void OnSkillUsed()
		{
            SetCountDown(m_skill.CoolTime);
        }
		//设置技能图片
		protected void LoadIcon(string icon)
		{
			ImageLoader.LoadSpriteAsync(icon, m_imgIcon);
        }
		//设置CD倒计时
		public void SetCountDown(float cd)
		{
            m_skillCountDown = Mathf.Max(cd, 0.0f);
            // Values are in milliseconds, as the division by 1000 shows. Example: 450 is passed as
            // 0.45 seconds with one digit, and 2500 as 2.5 seconds with zero digits.
            int digits = m_skillCountDown < 1000.0f ? 1 : 0;//1秒内显示一位小数
            if (m_cdLb)
            {
				m_cdLb.text = StringUtils.ToCeilString(m_skillCountDown / 1000.0f, digits);
            }
            if (m_imgCdMark)
            {
                // The fill goes from 1 at the start of a full cooldown to 0 when ready. Example:
                // 1500 left out of 3000 gives 0.5.
                m_imgCdMark.fillAmount = m_skillCountDown / m_maxCoolTime;
            }
			ResetButtonStatus();
        }
		public void ResetCoolDown()
		{
            // Skips the refresh when the button is already ready.
            if (m_skillCountDown <= 0.0f)
            {
                return;
            }
			SetCountDown(0.0f);
        }
		/// <summary>
		/// Forwards SkillJoystick move events through this button's own events. Calls with true and
		/// false must be paired so handlers do not pile up on the shared joystick.
		/// </summary>
		protected void EnableSkillJoystickEvent(bool enable)
		{
			if(enable)
			{
                SkillJoystick.Get().OnMoveStart += OnSkillJoystickMoveStart;
				SkillJoystick.Get().OnMove+=OnSkillJoystickMove;
				SkillJoystick.Get().OnMoveEnd+=OnSkillJoystickMoveEnd;
			}
			else
			{
                SkillJoystick.Get().OnMoveStart -= OnSkillJoystickMoveStart;
                SkillJoystick.Get().OnMove-=OnSkillJoystickMove;
				SkillJoystick.Get().OnMoveEnd-=OnSkillJoystickMoveEnd;
			}
		}

        protected void OnSkillJoystickMoveStart()
        {
            if (OnJoystickMoveStart != null)
            {
                OnJoystickMoveStart();
            }
        }
        protected void OnSkillJoystickMove(float x,float z)
		{
			if(OnJoystickMove!=null)
			{
				OnJoystickMove(x,z);
			}
		}
		protected void OnSkillJoystickMoveEnd()
		{
			if(OnJoystickMoveEnd!=null)
			{
				OnJoystickMoveEnd();
			}
		}
		public void SimulateUseSkill()
		{
			// Runs the press, picks a target and then ends the touch, so the joystick calls
			// OnUseSkill just as a real release would.
			OnPointerDown(null);
			SkillAreaEffect.Instance.InitSelectTarget();
            SkillJoystick.Get().TouchEnd();
        }
		protected virtual void OnDisable()
		{
			//防止手指按住不放出现SkillJoystick一直显示
			if (m_isDown)
			{
				SkillJoystick.Get().Cancel();
			}
        }
	}
}
