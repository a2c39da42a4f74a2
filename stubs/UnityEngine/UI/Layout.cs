// Stand-in for Unity's uGUI layout groups and CanvasScaler: they keep the settings the game sets; children are not laid out.
using System;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    /// <summary>
    /// Unity's RectOffset also has right, top, bottom, horizontal and vertical; this stub keeps
    /// only left.
    /// </summary>
    [Serializable]
    public class RectOffset
    {
        [SerializeField] private int m_Left;

        public RectOffset()
        {
        }

        public int left
        {
            get { return m_Left; }
            set { m_Left = value; }
        }
    }
}

namespace UnityEngine.UI
{
    public abstract class LayoutGroup : UIBehaviour
    {
        [SerializeField] protected RectOffset m_Padding = new RectOffset();

        protected LayoutGroup()
        {
        }

        public RectOffset padding
        {
            get { return m_Padding; }
            set { m_Padding = value; }
        }
    }

    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
    }

    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
        protected HorizontalLayoutGroup()
        {
        }
    }

    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
        protected VerticalLayoutGroup()
        {
        }
    }

    public class CanvasScaler : UIBehaviour
    {
        [SerializeField] protected Vector2 m_ReferenceResolution = new Vector2(800f, 600f);

        protected CanvasScaler()
        {
        }

        public Vector2 referenceResolution
        {
            get { return m_ReferenceResolution; }
            set { m_ReferenceResolution = value; }
        }
    }
}
