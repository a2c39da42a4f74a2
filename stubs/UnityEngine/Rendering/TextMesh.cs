// Stand-in for Unity's TextMesh (3D text): keeps the text and colour; draws nothing.
namespace UnityEngine
{
    public sealed class TextMesh : Component
    {
        [SerializeField] private string m_Text = "Hello World";
        [SerializeField] private Color m_Color = Color.white;

        public string text
        {
            get { return m_Text; }
            set { m_Text = value; }
        }

        public Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }
    }
}
