// Stand-in for UnityEngine.UI's Selectable controls (Button, Toggle, ToggleGroup, Slider, Dropdown): hold their state and raise their events; a host taps them through ExecuteEvents (a Button or Toggle acts on the click, a Dropdown's list is not drawn: the host sets its value).
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        /// <summary>Pressed state is only drawn, so a press and a release change nothing here.</summary>
        public virtual void OnPointerDown(PointerEventData eventData) { }
        public virtual void OnPointerUp(PointerEventData eventData) { }

        [SerializeField] private bool m_Interactable = true;

        public bool interactable
        {
            get { return m_Interactable; }
            set { m_Interactable = value; }
        }

        /// <summary>Interactable, and no CanvasGroup above it turns interaction off.</summary>
        public virtual bool IsInteractable()
        {
            if (!m_Interactable)
                return false;
            foreach (CanvasGroup group in GetComponentsInParent<CanvasGroup>())
            {
                if (!group.interactable)
                    return false;
            }
            return true;
        }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        [System.Serializable]
        public class ButtonClickedEvent : UnityEvent { }

        [SerializeField] private ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick
        {
            get { return m_OnClick; }
            set { m_OnClick = value; }
        }

        /// <summary>A left click raises onClick when the button is active, enabled and interactable.</summary>
        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left)
                return;
            if (!IsActive() || !IsInteractable())
                return;
            m_OnClick.Invoke();
        }
    }

    public class Toggle : Selectable, IPointerClickHandler
    {
        [System.Serializable]
        public class ToggleEvent : UnityEvent<bool> { }

        [SerializeField] private bool m_IsOn;
        [SerializeField] private ToggleGroup m_Group;

        public ToggleEvent onValueChanged = new ToggleEvent();

        /// <summary>Raises onValueChanged only on a change. In a group, turning on turns the others off,
        /// and the last one on stays on unless the group allows switching off.</summary>
        public bool isOn
        {
            get { return m_IsOn; }
            set
            {
                if (m_IsOn == value)
                    return;
                if (!value && m_Group != null && !m_Group.allowSwitchOff && !m_Group.AnyOtherOn(this))
                    return;
                m_IsOn = value;
                if (value && m_Group != null)
                    m_Group.NotifyToggleOn(this);
                onValueChanged.Invoke(m_IsOn);
            }
        }

        /// <summary>A toggle belongs to its group while it is active and enabled.</summary>
        public ToggleGroup group
        {
            get { return m_Group; }
            set
            {
                if (m_Group != null)
                    m_Group.UnregisterToggle(this);
                m_Group = value;
                if (IsActive())
                    Join();
            }
        }

        private void Join()
        {
            if (m_Group == null)
                return;
            m_Group.RegisterToggle(this);
            if (m_IsOn)
                m_Group.NotifyToggleOn(this);
        }

        /// <summary>A left click flips isOn when the toggle is active, enabled and interactable.</summary>
        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left)
                return;
            if (!IsActive() || !IsInteractable())
                return;
            isOn = !isOn;
        }

        protected override void OnEnable()
        {
            Join();
        }

        protected override void OnDisable()
        {
            if (m_Group != null)
                m_Group.UnregisterToggle(this);
        }
    }

    /// <summary>Keeps at most one of its active toggles on.</summary>
    public class ToggleGroup : UIBehaviour
    {
        [SerializeField] private bool m_AllowSwitchOff;
        [System.NonSerialized] private List<Toggle> m_Toggles;

        private List<Toggle> Toggles
        {
            get { return m_Toggles ?? (m_Toggles = new List<Toggle>()); }
        }

        public bool allowSwitchOff
        {
            get { return m_AllowSwitchOff; }
            set { m_AllowSwitchOff = value; }
        }

        internal void RegisterToggle(Toggle toggle)
        {
            if (!Toggles.Contains(toggle))
                Toggles.Add(toggle);
        }

        internal void UnregisterToggle(Toggle toggle)
        {
            Toggles.Remove(toggle);
        }

        internal bool AnyOtherOn(Toggle toggle)
        {
            foreach (Toggle t in Toggles)
            {
                if (t != toggle && t.isOn)
                    return true;
            }
            return false;
        }

        /// <summary>Turns every other toggle off, raising their events.</summary>
        internal void NotifyToggleOn(Toggle toggle)
        {
            foreach (Toggle t in Toggles.ToArray())
            {
                if (t != toggle)
                    t.isOn = false;
            }
        }

        /// <summary>Turns every toggle off, raising their events, whatever allowSwitchOff says.</summary>
        public void SetAllTogglesOff()
        {
            bool allow = m_AllowSwitchOff;
            m_AllowSwitchOff = true;
            foreach (Toggle t in Toggles.ToArray())
                t.isOn = false;
            m_AllowSwitchOff = allow;
        }
    }

    public class Slider : Selectable
    {
        [System.Serializable]
        public class SliderEvent : UnityEvent<float> { }

        [SerializeField] private float m_MinValue = 0f;
        [SerializeField] private float m_MaxValue = 1f;
        [SerializeField] private float m_Value;

        public SliderEvent onValueChanged = new SliderEvent();

        public float minValue
        {
            get { return m_MinValue; }
            set { m_MinValue = value; this.value = m_Value; }
        }

        public float maxValue
        {
            get { return m_MaxValue; }
            set { m_MaxValue = value; this.value = m_Value; }
        }

        /// <summary>Clamped to minValue..maxValue; raises onValueChanged only on a change.</summary>
        public virtual float value
        {
            get { return m_Value; }
            set
            {
                float v = Mathf.Clamp(value, m_MinValue, m_MaxValue);
                if (v == m_Value)
                    return;
                m_Value = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class Dropdown : Selectable, IPointerClickHandler
    {
        /// <summary>A tap would show the option list, which is not drawn.</summary>
        public virtual void OnPointerClick(PointerEventData eventData) { }

        [System.Serializable]
        public class DropdownEvent : UnityEvent<int> { }

        [System.Serializable]
        public class OptionData
        {
            public OptionData(string text)
            {
                this.text = text;
            }

            [field: SerializeField] public string text { get; set; }
        }

        [SerializeField] private Text m_CaptionText;
        [SerializeField] private int m_Value;
        [SerializeField] private List<OptionData> m_Options = new List<OptionData>();

        public DropdownEvent onValueChanged = new DropdownEvent();

        public Text captionText
        {
            get { return m_CaptionText; }
            set { m_CaptionText = value; }
        }

        public List<OptionData> options
        {
            get { return m_Options; }
            set { m_Options = value; }
        }

        /// <summary>Clamped to the options; shows the chosen option's text in captionText and raises
        /// onValueChanged only on a change.</summary>
        public int value
        {
            get { return m_Value; }
            set
            {
                int v = Mathf.Clamp(value, 0, Mathf.Max(0, m_Options.Count - 1));
                if (v < m_Options.Count && m_CaptionText != null)
                    m_CaptionText.text = m_Options[v].text;
                if (v == m_Value)
                    return;
                m_Value = v;
                onValueChanged.Invoke(v);
            }
        }
    }
}
