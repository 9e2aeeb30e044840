// Stand-in for UnityEngine.UI layout components (HorizontalLayoutGroup, CanvasScaler) as state; no layout is computed.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class LayoutGroup : UIBehaviour
    {
        [SerializeField]
        private TextAnchor m_ChildAlignment;

        public TextAnchor childAlignment
        {
            get { return m_ChildAlignment; }
            set { m_ChildAlignment = value; }
        }
    }

    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
        [SerializeField]
        private float m_Spacing;

        public float spacing
        {
            get { return m_Spacing; }
            set { m_Spacing = value; }
        }
    }

    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
    }

    /// <summary>
    /// Empty here: unlike Unity's CanvasScaler, it sets no canvas scale factor.
    /// </summary>
    public class CanvasScaler : UIBehaviour
    {
    }
}
