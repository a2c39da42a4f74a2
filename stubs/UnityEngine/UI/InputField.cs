// Stand-in for Unity's uGUI InputField: text with its content-type rules and limit, focus, typing through Append, onValueChanged and onEndEdit.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class InputField : Selectable, IUpdateSelectedHandler, IPointerClickHandler, ISubmitHandler
    {
        public enum ContentType
        {
            Standard,
            Autocorrected,
            IntegerNumber,
            DecimalNumber,
            Alphanumeric,
            Name,
            EmailAddress,
            Password,
            Pin,
            Custom
        }

        public enum InputType
        {
            Standard,
            AutoCorrect,
            Password
        }

        public enum CharacterValidation
        {
            None,
            Integer,
            Decimal,
            Alphanumeric,
            Name,
            EmailAddress
        }

        public enum LineType
        {
            SingleLine,
            MultiLineNewline = 2
        }

        [Serializable]
        public class SubmitEvent : UnityEvent<string>
        {
        }

        [Serializable]
        public class OnChangeEvent : UnityEvent<string>
        {
        }

        [SerializeField] protected Text m_TextComponent;
        [SerializeField] protected Graphic m_Placeholder;
        [SerializeField] private ContentType m_ContentType = ContentType.Standard;
        [SerializeField] private InputType m_InputType = InputType.Standard;
        [SerializeField] private char m_AsteriskChar = '*';
        [SerializeField] private LineType m_LineType = LineType.SingleLine;
        [SerializeField] private CharacterValidation m_CharacterValidation = CharacterValidation.None;
        [SerializeField] private int m_CharacterLimit;
        [SerializeField] private SubmitEvent m_OnEndEdit = new SubmitEvent();
        [SerializeField] private OnChangeEvent m_OnValueChanged = new OnChangeEvent();
        [SerializeField] protected string m_Text = "";
        [SerializeField] private bool m_ReadOnly;

        [NonSerialized] private bool m_AllowInput;
        // Focusing selects all the text, so that the first character typed replaces it.
        [NonSerialized] private bool m_SelectAll;

        protected InputField()
        {
        }

        public string text
        {
            get { return m_Text; }
            set { SetText(value, true); }
        }

        public bool isFocused
        {
            get { return m_AllowInput; }
        }

        public int characterLimit
        {
            get { return m_CharacterLimit; }
            set
            {
                m_CharacterLimit = Math.Max(0, value);
                UpdateLabel();
            }
        }

        public ContentType contentType
        {
            get { return m_ContentType; }
            set
            {
                m_ContentType = value;
                EnforceContentType();
            }
        }

        public LineType lineType
        {
            get { return m_LineType; }
            set
            {
                m_LineType = value;
                if (m_ContentType != ContentType.Standard && m_ContentType != ContentType.Autocorrected && m_ContentType != ContentType.Custom)
                    m_ContentType = ContentType.Custom;
            }
        }

        public OnChangeEvent onValueChanged
        {
            get { return m_OnValueChanged; }
            set { m_OnValueChanged = value; }
        }

        public SubmitEvent onEndEdit
        {
            get { return m_OnEndEdit; }
            set { m_OnEndEdit = value; }
        }

        void EnforceContentType()
        {
            switch (m_ContentType)
            {
                case ContentType.Standard:
                    m_InputType = InputType.Standard;
                    m_CharacterValidation = CharacterValidation.None;
                    break;
                case ContentType.Autocorrected:
                    m_InputType = InputType.AutoCorrect;
                    m_CharacterValidation = CharacterValidation.None;
                    break;
                case ContentType.IntegerNumber:
                    m_LineType = LineType.SingleLine;
                    m_InputType = InputType.Standard;
                    m_CharacterValidation = CharacterValidation.Integer;
                    break;
                case ContentType.DecimalNumber:
                    m_LineType = LineType.SingleLine;
                    m_InputType = InputType.Standard;
                    m_CharacterValidation = CharacterValidation.Decimal;
                    break;
                case ContentType.Alphanumeric:
                    m_LineType = LineType.SingleLine;
                    m_InputType = InputType.Standard;
                    m_CharacterValidation = CharacterValidation.Alphanumeric;
                    break;
                case ContentType.Name:
                    m_LineType = LineType.SingleLine;
                    m_InputType = InputType.Standard;
                    m_CharacterValidation = CharacterValidation.Name;
                    break;
                case ContentType.EmailAddress:
                    m_LineType = LineType.SingleLine;
                    m_InputType = InputType.Standard;
                    m_CharacterValidation = CharacterValidation.EmailAddress;
                    break;
                case ContentType.Password:
                    m_LineType = LineType.SingleLine;
                    m_InputType = InputType.Password;
                    m_CharacterValidation = CharacterValidation.None;
                    break;
                case ContentType.Pin:
                    m_LineType = LineType.SingleLine;
                    m_InputType = InputType.Password;
                    m_CharacterValidation = CharacterValidation.Integer;
                    break;
            }
        }

        /// <summary>Sets the text through the field's rules: line type, validation and character limit.</summary>
        void SetText(string value, bool sendCallback)
        {
            if (value == null)
                value = "";
            value = value.Replace("\0", string.Empty);
            if (m_LineType == LineType.SingleLine)
                value = value.Replace("\n", "").Replace("\t", "");
            if (m_Text == value)
                return;
            if (m_CharacterValidation != CharacterValidation.None)
            {
                string result = "";
                int limit = m_CharacterLimit > 0 ? Math.Min(m_CharacterLimit, value.Length) : value.Length;
                for (int i = 0; i < limit; i++)
                {
                    char c = Validate(result, result.Length, value[i]);
                    if (c != 0)
                        result += c;
                }
                m_Text = result;
            }
            else
                m_Text = m_CharacterLimit > 0 && value.Length > m_CharacterLimit ? value.Substring(0, m_CharacterLimit) : value;
            if (sendCallback)
                SendOnValueChanged();
            UpdateLabel();
        }

        /// <summary>The character as the content type lets it in at that position, or 0 if refused.</summary>
        protected char Validate(string text, int pos, char ch)
        {
            if (m_CharacterValidation == CharacterValidation.None || !enabled)
                return ch;
            if (m_CharacterValidation == CharacterValidation.Integer || m_CharacterValidation == CharacterValidation.Decimal)
            {
                bool dashOk = pos == 0 && (text.Length == 0 || text[0] != '-');
                if (ch >= '0' && ch <= '9')
                    return pos == 0 && text.Length > 0 && text[0] == '-' ? (char)0 : ch;
                if (ch == '-' && dashOk)
                    return ch;
                if ((ch == '.' || ch == ',') && m_CharacterValidation == CharacterValidation.Decimal && text.IndexOf('.') < 0 && text.IndexOf(',') < 0)
                    return ch;
                return (char)0;
            }
            if (m_CharacterValidation == CharacterValidation.Alphanumeric)
                return char.IsLetterOrDigit(ch) && ch < 128 ? ch : (char)0;
            if (m_CharacterValidation == CharacterValidation.Name)
                return char.IsLetter(ch) || ch == ' ' || ch == '\'' ? ch : (char)0;
            if (m_CharacterValidation == CharacterValidation.EmailAddress)
            {
                if (char.IsLetterOrDigit(ch) && ch < 128)
                    return ch;
                if (ch == '@' && text.IndexOf('@') < 0)
                    return ch;
                return "!#$%&'*+-/=?^_`{|}~.".IndexOf(ch) >= 0 ? ch : (char)0;
            }
            return ch;
        }

        void SendOnValueChanged()
        {
            if (m_OnValueChanged != null)
                m_OnValueChanged.Invoke(m_Text);
        }

        void SendOnSubmit()
        {
            if (m_OnEndEdit != null)
                m_OnEndEdit.Invoke(m_Text);
        }

        /// <summary>Shows the text (masked for passwords) in the text component, and the placeholder while it is empty.</summary>
        protected void UpdateLabel()
        {
            if (m_TextComponent != null)
                m_TextComponent.text = m_InputType == InputType.Password ? new string(m_AsteriskChar, m_Text.Length) : m_Text;
            if (m_Placeholder != null)
                m_Placeholder.enabled = string.IsNullOrEmpty(m_Text);
        }

        /// <summary>Adds a typed character, if the field takes it.</summary>
        protected virtual void Append(char input)
        {
            if (m_ReadOnly)
                return;
            if (m_CharacterValidation != CharacterValidation.None)
                input = Validate(m_SelectAll ? "" : m_Text, m_SelectAll ? 0 : m_Text.Length, input);
            if (input == 0)
                return;
            Insert(input);
        }

        void Insert(char c)
        {
            if (m_ReadOnly)
                return;
            if (m_SelectAll)
            {
                m_Text = "";
                m_SelectAll = false;
            }
            if (m_CharacterLimit > 0 && m_Text.Length >= m_CharacterLimit)
                return;
            m_Text += c;
            SendOnValueChanged();
            UpdateLabel();
        }

        /// <summary>Types one character as the keyboard would (the host's typing goes through here).</summary>
        internal void TypeChar(char c)
        {
            if (c == '\b')
            {
                if (m_ReadOnly)
                    return;
                if (m_SelectAll)
                    m_Text = "";
                else if (m_Text.Length > 0)
                    m_Text = m_Text.Substring(0, m_Text.Length - 1);
                m_SelectAll = false;
                SendOnValueChanged();
                UpdateLabel();
                return;
            }
            Append(c);
        }

        public void ActivateInputField()
        {
            if (!IsActive() || !IsInteractable() || m_AllowInput)
                return;
            m_AllowInput = true;
            m_SelectAll = m_Text.Length > 0;
        }

        /// <summary>Leaves the field; a focused field reports its text through onEndEdit.</summary>
        public void DeactivateInputField()
        {
            if (!m_AllowInput)
                return;
            m_AllowInput = false;
            m_SelectAll = false;
            SendOnSubmit();
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            EnforceContentType();
            UpdateLabel();
        }

        protected override void OnDisable()
        {
            DeactivateInputField();
            base.OnDisable();
        }

        public override void OnSelect(BaseEventData eventData)
        {
            base.OnSelect(eventData);
            ActivateInputField();
        }

        public override void OnDeselect(BaseEventData eventData)
        {
            DeactivateInputField();
            base.OnDeselect(eventData);
        }

        public override void OnPointerDown(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left || !IsActive() || !IsInteractable())
                return;
            EventSystem.current.SetSelectedGameObject(gameObject, eventData);
            base.OnPointerDown(eventData);
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left)
                return;
            ActivateInputField();
        }

        public virtual void OnUpdateSelected(BaseEventData eventData)
        {
        }

        public virtual void OnSubmit(BaseEventData eventData)
        {
            if (!IsActive() || !IsInteractable())
                return;
            if (!isFocused)
                ActivateInputField();
        }
    }
}
