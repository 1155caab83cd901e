/*
 * Fires the skill again and again while the pointer is held. StartPress sets the press flag and
 * makes the player entity keep attacking. Update then calls UseSkill every frame the button is
 * usable. Releasing the pointer or disabling the object runs CancelPress, which clears both flags,
 * cancels the joystick and stops the keep-attack. m_showJoystick makes sure the joystick touch
 * opens only once per press.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using DG.Tweening;

namespace SoltaDor
{
    //拖拽持续发射
    public class HoldSkillButton : SkillButton, IPointerUpHandler
    {
        protected bool m_isPress;
        protected bool m_showJoystick;

        public override void SetSkill(UnitSkill skill)
        {
            base.SetSkill(skill);
            // The new skill is passed to the area effect only while a press has already opened the
            // joystick.
            if (m_showJoystick)
            {
                SkillAreaEffect.Instance.Skill = skill;
            }
        }

        /// <summary>
        /// Replaces the base handler and drops its usability check. A press is recorded even during
        /// cooldown, and firing starts once Update finds the button usable.
        /// </summary>
        public override void OnPointerDown(PointerEventData eventData)
        {
            StartPress();
        }
        public void OnPointerUp(PointerEventData eventData)
        {
            CancelPress();
        }

        /// <summary>
        /// Replaces the base OnDisable, so CancelPress cancels the joystick here whether or not
        /// m_isDown was set.
        /// </summary>
        protected override void OnDisable()
        {
            CancelPress();
        }

        protected override void Update()
        {
            base.Update();
            if (m_isPress&&IsButtonUsable)
            {
                UseSkill();
            }
        }

        protected void UseSkill()
        {
            if (!m_showJoystick)
            {
                m_showJoystick = true;
                SkillJoystick.Get().TouchStart(OnUseSkill, transform.position, m_skill);
            }
            // With no drag there is no aimed target yet.
            if (!SkillAreaEffect.Instance.DragBegin)
            {
                //使用最近目标
                SkillAreaEffect.Instance.InitSelectTarget();
            }
            // Passes false as isCancel, and the base method checks usability again before raising
            // the click.
            OnUseSkill(false);
        }

        protected void StartPress()
        {
            m_isPress = true;
            SkillAreaEffect.Instance.HideSkillArea = true;
            //设置英雄持续攻击
            var player = BattlePresentModule.Instance.GetEntity<PlayerEntity>(PlayerModel.Instance.BattleID);
            if (player != null)
            {
                player.SetKeepAttack(true);
            }
        }
        protected void CancelPress()
        {
            m_isPress = false;
            m_showJoystick = false;
            SkillJoystick.Get().Cancel();
            SkillAreaEffect.Instance.HideSkillArea = false;

            var player = BattlePresentModule.Instance.GetEntity<PlayerEntity>(PlayerModel.Instance.BattleID);
            if (player != null)
            {
                player.SetKeepAttack(false);
            }
        }

        //模拟点击事件
        public void SimulatePointerDown()
        {
            // Null event data works because neither pointer handler reads its argument.
            OnPointerDown(null);
        }
        public void SimulatePointerUp()
        {
            OnPointerUp(null);
        }
    }
}
