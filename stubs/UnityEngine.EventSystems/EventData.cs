// Stand-in for Unity's UnityEngine.EventSystems event data classes (UI package), which can't be had here.
namespace UnityEngine.EventSystems
{
    public enum MoveDirection
    {
        Left = 0,
        Up = 1,
        Right = 2,
        Down = 3,
        None = 4,
    }

    public abstract class AbstractEventData
    {
        protected bool m_Used;

        public virtual void Use()
        {
            m_Used = true;
        }

        public virtual bool used
        {
            get { return m_Used; }
        }
    }

    public class BaseEventData : AbstractEventData
    {
        private readonly EventSystem m_EventSystem;

        public BaseEventData(EventSystem eventSystem)
        {
            m_EventSystem = eventSystem;
        }

        public GameObject selectedObject
        {
            get { return m_EventSystem.currentSelectedGameObject; }
            set { m_EventSystem.SetSelectedGameObject(value, this); }
        }
    }

    /// <summary>
    /// No pointer exists here (no mouse), so nothing creates these; they type the handlers.
    /// </summary>
    public class PointerEventData : BaseEventData
    {
        public enum InputButton
        {
            Left = 0,
            Right = 1,
            Middle = 2,
        }

        public PointerEventData(EventSystem eventSystem) : base(eventSystem)
        {
        }

        /// <summary>
        /// Of the pointer data Unity's PointerEventData carries (position, delta, click count and
        /// more), this stub holds only the button, which starts as Left, as it does in Unity.
        /// </summary>
        public InputButton button { get; set; }
    }

    public class AxisEventData : BaseEventData
    {
        public AxisEventData(EventSystem eventSystem) : base(eventSystem)
        {
            moveVector = Vector2.zero;
            moveDir = MoveDirection.None;
        }

        public Vector2 moveVector { get; set; }
        public MoveDirection moveDir { get; set; }
    }
}
