// Stand-in for Unity's Camera, Canvas and CanvasGroup (Unity can't run here): components that keep
// their settings; nothing is rendered.
namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity's Camera, this class is empty: no fieldOfView, depth or orthographic settings
    /// exist here.
    /// </summary>
    public class Camera : Behaviour
    {
    }

    public class Canvas : Behaviour
    {
        private Camera m_WorldCamera;
        private int m_SortingOrder;

        public Camera worldCamera
        {
            get { return m_WorldCamera; }
            set { m_WorldCamera = value; }
        }

        public int sortingOrder
        {
            get { return m_SortingOrder; }
            set { m_SortingOrder = value; }
        }
    }

    public class CanvasGroup : Behaviour
    {
        private float m_Alpha = 1f;
        private bool m_Interactable = true;
        private bool m_BlocksRaycasts = true;

        public float alpha
        {
            get { return m_Alpha; }
            set { m_Alpha = Mathf.Clamp01(value); }
        }

        public bool interactable
        {
            get { return m_Interactable; }
            set { m_Interactable = value; }
        }

        public bool blocksRaycasts
        {
            get { return m_BlocksRaycasts; }
            set { m_BlocksRaycasts = value; }
        }
    }
}
