// Stand-in for Unity's uGUI InputField: text with its content-type rules and limit, focus, typing through Append, onValueChanged and onEndEdit.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class InputField : Selectable, IUpdateSelectedHandler, IPointerClickHandler, ISubmitHandler
    {
        /// <summary>
        /// This stub has only three of Unity's content types, with Unity's numbers; Unity also has
        /// Autocorrected, DecimalNumber, Alphanumeric, Name, EmailAddress, Password and Pin, and
        /// more validations and line types, such as Decimal and MultiLineSubmit.
        /// </summary>
        public enum ContentType
        {
            Standard = 0,
            IntegerNumber = 2,
            Custom = 9
        }

        public enum CharacterValidation
        {
            None,
            Integer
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
            set { m_LineType = value; }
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

        // An integer field is single-line and takes digits (and a leading minus) only; a custom one keeps its settings.
        void EnforceContentType()
        {
            if (m_ContentType == ContentType.Custom)
                return;
            if (m_ContentType == ContentType.IntegerNumber)
                m_LineType = LineType.SingleLine;
            m_CharacterValidation = m_ContentType == ContentType.IntegerNumber ? CharacterValidation.Integer : CharacterValidation.None;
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
            bool dashOk = pos == 0 && (text.Length == 0 || text[0] != '-');
            if (ch >= '0' && ch <= '9')
                return pos == 0 && text.Length > 0 && text[0] == '-' ? (char)0 : ch;
            return ch == '-' && dashOk ? ch : (char)0;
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
                m_TextComponent.text = m_Text;
            if (m_Placeholder != null)
                m_Placeholder.enabled = string.IsNullOrEmpty(m_Text);
        }

        /// <summary>Adds a typed character, if the field takes it.</summary>
        protected virtual void Append(char input)
        {
            // Unity inserts at the caret and can replace any selected span; this stub has no
            // caret, so a character always goes at the end, and the only selection is the whole
            // text selected on focus.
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
                // Unlike Unity, this stub reports onValueChanged even when there was nothing to
                // delete.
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
            // Unity puts off focusing until the field's next update and needs a text component
            // with a font; here the field is focused at once, even with no text component.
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

        /// <summary>
        /// This body is empty in the stub; Unity's reads keyboard events each frame while focused,
        /// so here typing reaches the field only through TypeChar.
        /// </summary>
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
