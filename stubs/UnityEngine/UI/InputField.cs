// Stand-in for UnityEngine.UI.InputField: holds the text and raises its events; a host types with ActivateInputField, text = "...", DeactivateInputField (which raises onEndEdit).
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class InputField : Selectable
    {
        public enum ContentType
        {
            Standard, Autocorrected, IntegerNumber, DecimalNumber, Alphanumeric, Name, EmailAddress, Password, Pin, Custom
        }

        [System.Serializable]
        public class OnChangeEvent : UnityEvent<string> { }

        [System.Serializable]
        public class SubmitEvent : UnityEvent<string> { }

        [SerializeField] private string m_Text = "";
        [SerializeField] private int m_CharacterLimit;
        [SerializeField] private ContentType m_ContentType = ContentType.Standard;
        [SerializeField] private Text m_TextComponent;
        [SerializeField] private Graphic m_Placeholder;
        [System.NonSerialized] private bool m_Focused;

        public OnChangeEvent onValueChanged = new OnChangeEvent();
        public SubmitEvent onEndEdit = new SubmitEvent();

        /// <summary>Filtered by contentType and cut to characterLimit (0 = none); shown in textComponent
        /// (as '*' for passwords and pins), the placeholder shows only while empty; raises onValueChanged
        /// only on a change.</summary>
        public string text
        {
            get { return m_Text; }
            set
            {
                string v = Filter(value ?? "");
                if (m_CharacterLimit > 0 && v.Length > m_CharacterLimit)
                    v = v.Substring(0, m_CharacterLimit);
                if (v == m_Text)
                    return;
                m_Text = v;
                Show();
                onValueChanged.Invoke(m_Text);
            }
        }

        public int characterLimit
        {
            get { return m_CharacterLimit; }
            set { m_CharacterLimit = value; text = m_Text; }
        }

        public ContentType contentType
        {
            get { return m_ContentType; }
            set { m_ContentType = value; text = m_Text; Show(); }
        }

        public Text textComponent
        {
            get { return m_TextComponent; }
            set { m_TextComponent = value; Show(); }
        }

        public Graphic placeholder
        {
            get { return m_Placeholder; }
            set { m_Placeholder = value; Show(); }
        }

        public bool isFocused
        {
            get { return m_Focused; }
        }

        public void ActivateInputField()
        {
            // Focus is taken at once here, unlike Unity, whose ActivateInputField only marks the
            // field so that it is activated on its next update.
            if (IsActive() && IsInteractable())
                m_Focused = true;
        }

        /// <summary>Ends editing: raises onEndEdit with the text if the field was focused.</summary>
        public void DeactivateInputField()
        {
            if (!m_Focused)
                return;
            m_Focused = false;
            onEndEdit.Invoke(m_Text);
        }

        /// <summary>There is no caret to move.</summary>
        public void MoveTextEnd(bool shift)
        {
        }

        protected override void Start()
        {
            Show();
        }

        protected override void OnDisable()
        {
            DeactivateInputField();
        }

        private string Filter(string s)
        {
            if (m_ContentType != ContentType.IntegerNumber && m_ContentType != ContentType.DecimalNumber
                && m_ContentType != ContentType.Pin && m_ContentType != ContentType.Alphanumeric)
                return s;
            var sb = new System.Text.StringBuilder();
            foreach (char c in s)
            {
                bool ok;
                switch (m_ContentType)
                {
                    case ContentType.IntegerNumber: ok = char.IsDigit(c) || (c == '-' && sb.Length == 0); break;
                    case ContentType.DecimalNumber: ok = char.IsDigit(c) || (c == '-' && sb.Length == 0) || (c == '.' && sb.ToString().IndexOf('.') < 0); break;
                    case ContentType.Pin: ok = char.IsDigit(c); break;
                    default: ok = char.IsLetterOrDigit(c); break;
                }
                if (ok)
                    sb.Append(c);
            }
            return sb.ToString();
        }

        private void Show()
        {
            if (m_TextComponent != null)
            {
                bool hidden = m_ContentType == ContentType.Password || m_ContentType == ContentType.Pin;
                m_TextComponent.text = hidden ? new string('*', m_Text.Length) : m_Text;
            }
            if (m_Placeholder != null)
                m_Placeholder.enabled = m_Text.Length == 0;
        }
    }
}
