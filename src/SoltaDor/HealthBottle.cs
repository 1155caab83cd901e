//--------------------------------------------------------------------------------
// 游戏中回复药瓶按钮
//--------------------------------------------------------------------------------
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    /// <summary>
    /// A potion button that tracks remaining uses and a cooldown. It raises OnClick when pressed
    /// only if it is usable and the player is alive.
    /// </summary>
    public class HealthBottle : MonoBehaviour {

        public delegate void ClickHandler();
        public event ClickHandler OnClick;

        bool m_isBtnEnable = true;

        public Image imgIcon;
        public Text txtTime;
        public Text txtCount;

        private Button m_button;
        //当前cd
        private float m_coolTime;
        //次数
        private int m_count;
        //时间倒计时小数点后几位
        private int m_cooldowntextpoint;
        private int m_maxCount;
        private PlayerObject m_playerObj;
        
        //按钮缩动效果脚本
        private ButtonScale m_btnscale;

        /// <summary>
        /// The setter refreshes the display immediately instead of waiting for the next Update.
        /// </summary>
        public bool IsButtonEnable
        {
            get
            {
                return m_isBtnEnable;
            }
            set
            {
                m_isBtnEnable = value;
                ResetButtonStatus();
            }
        }

        /// <summary>
        /// Usable requires all three conditions: enabled, at least one use left, and no cooldown
        /// remaining.
        /// </summary>
        public bool IsButtonUsable
        {
            get { return m_isBtnEnable && Count > 0 && CoolTime <= 0f; }
        }

        /// <summary>
        /// The stored value is never negative. The label shows one decimal place below one second
        /// and none from one second up, so 0.42 uses precision 1 and 3.7 uses precision 0. The
        /// label is hidden at 0.
        /// </summary>
        private float CoolTime
        {
            get
            {
                return m_coolTime;
            }
            set
            {
                m_coolTime = Mathf.Max(value, 0f);

                if (txtTime)
                {
                    if (m_coolTime < 1)
                    {
                        m_cooldowntextpoint = 1;
                    }
                    else
                    {
                        m_cooldowntextpoint = 0;
                    }

                    txtTime.text = StringUtils.ToCeilString(m_coolTime, m_cooldowntextpoint);
                    txtTime.gameObject.SetActive(m_coolTime > 0f);
                }
            }
        }

        /// <summary>
        /// Clamped to [0, m_maxCount]. m_maxCount is 0 until InitMaxCount runs, so any earlier
        /// assignment stores 0.
        /// </summary>
        private int Count
        {
            get
            {
                return m_count;
            }
            set
            {
                m_count = Mathf.Clamp(value, 0, m_maxCount);

                if (txtCount)
                {
                    txtCount.text = m_count.ToString();
                    txtCount.gameObject.SetActive(m_count > 0);
                }
            }
        }

        /// <summary>
        /// Deactivates the whole GameObject when no uses remain. While it is inactive, Update stops
        /// and OnDisable removes the click listener, so only a later InitMaxCount or
        /// OnHealthRecovered call with a count above 0 shows it again. The icon is tinted blue
        /// whenever the button is not usable.
        /// </summary>
        private void ResetButtonStatus()
        {
            gameObject.SetActive(Count > 0);

            if (m_button)
            {
                m_button.interactable = IsButtonUsable;
            }

            if (imgIcon)
            {
                imgIcon.color = IsButtonUsable ? Color.white : Color.blue;
            }

            if (txtTime)
            {
                txtTime.gameObject.SetActive(CoolTime > 0f);
            }

            if (txtCount)
            {
                txtCount.gameObject.SetActive(Count > 0);
            }

            //血量满了无法使用
            if (m_btnscale != null && m_playerObj != null && m_playerObj.Prop != null)
            {
                // The press-scale effect is enabled only while current HP is below HpMax.
                if (m_playerObj.Prop.m_hpCur < m_playerObj.Prop.GetProp("HpMax"))
                {
                    m_btnscale.enabled = true;
                }
                else
                {
                    m_btnscale.enabled = false;
                }
            }
        }

        /// <summary>
        /// Awake runs before the first OnEnable, so m_button is set before the click listener is
        /// added.
        /// </summary>
        void Awake()
        {
            m_button = GetComponent<Button>();
            m_btnscale = GetComponent<ButtonScale>();
        }

        /// <summary>
        /// Counts the cooldown down by frame time and refreshes the status every frame.
        /// </summary>
        void Update()
        {
            if (CoolTime > 0f)
            {
                CoolTime -= Time.deltaTime;
            }

            ResetButtonStatus();
        }

        void OnEnable()
        {
            if (m_button)
            {
                m_button.onClick.AddListener(OnButtonClick);
            }

            // The player object is looked up again on every enable, so the reference follows the
            // current BattleID.
            m_playerObj = StageObject.Instance.GetWorldObject(PlayerModel.Instance.BattleID) as PlayerObject;
        }

        void OnDisable()
        {
            if (m_button)
            {
                m_button.onClick.RemoveListener(OnButtonClick);
            }
        }

        public void OnButtonClick()
        {
            // Also refuses the press while the player's HP is zero or below, even when the button
            // looks usable.
            if (!IsButtonUsable || m_playerObj.Prop.m_hpCur <= 0)
            {
                return;
            }

            if (OnClick != null)
            {
                OnClick();
            }
        }

        public void InitMaxCount(int maxCount)
        {
            this.m_maxCount = maxCount;
            this.Count = this.m_maxCount;

            ResetButtonStatus();
        }

        /// <summary>
        /// Restarts the full cooldown from healthBottleTime and takes the caller's remaining count,
        /// clamped to the maximum.
        /// </summary>
        public void OnHealthRecovered(int count)
        {
            CoolTime = GlobalParamConfig.healthBottleTime;
            Count = count;

            ResetButtonStatus();
        }
    }
}
