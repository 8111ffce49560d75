// Stand-in for Unity's UnityEngine.EventSystems.EventSystem with its StandaloneInputModule (UI package),
// which can't be had here. Keyboard/pad only: there is no pointer.
using System;
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    /// <summary>
    /// Holds the selected object and, as Unity's input module does each Update, turns the
    /// Horizontal/Vertical axes into move events and Submit/Cancel into submit/cancel events sent to
    /// the selected object's handlers.
    /// </summary>
    public class EventSystem : UIBehaviour
    {
        private static readonly List<EventSystem> m_EventSystems = new List<EventSystem>();

        static EventSystem()
        {
            Engine.Resetting += () => m_EventSystems.Clear();
        }

        public static EventSystem current
        {
            get
            {
                m_EventSystems.RemoveAll(es => es == null);
                return m_EventSystems.Count > 0 ? m_EventSystems[0] : null;
            }
            set
            {
                int index = m_EventSystems.IndexOf(value);
                if (index >= 0)
                {
                    m_EventSystems.RemoveAt(index);
                    m_EventSystems.Insert(0, value);
                }
            }
        }

        // The input module's settings (StandaloneInputModule): axis and button names, and the
        // repeat of a held direction, counted in frames (0.5 s delay and 10 per second at 60 fps).
        private const string HorizontalAxis = "Horizontal";
        private const string VerticalAxis = "Vertical";
        private const string SubmitButton = "Submit";
        private const string CancelButton = "Cancel";
        private const int RepeatDelayFrames = 30;
        private const int RepeatIntervalFrames = 6;
        private const float MoveDeadZone = 0.6f;

        private GameObject m_FirstSelected;

        private GameObject m_CurrentSelected;
        private bool m_SelectionGuard;
        private bool m_ModuleActivated;
        private MoveDirection m_HeldDirection = MoveDirection.None;
        private int m_HeldFrames;

        public GameObject firstSelectedGameObject
        {
            get { return m_FirstSelected; }
            set { m_FirstSelected = value; }
        }

        public GameObject currentSelectedGameObject
        {
            get { return m_CurrentSelected; }
        }

        public bool alreadySelecting
        {
            get { return m_SelectionGuard; }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            // The most recently enabled one is current.
            m_EventSystems.Remove(this);
            m_EventSystems.Insert(0, this);
        }

        protected override void OnDisable()
        {
            m_EventSystems.Remove(this);
            base.OnDisable();
        }

        public void SetSelectedGameObject(GameObject selected)
        {
            SetSelectedGameObject(selected, new BaseEventData(this));
        }

        public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
        {
            if (m_SelectionGuard)
            {
                Debug.LogError("Attempting to select " + selected + " while already selecting an object.");
                return;
            }
            m_SelectionGuard = true;
            if (selected == m_CurrentSelected)
            {
                m_SelectionGuard = false;
                return;
            }
            ExecuteEvents.Execute<IDeselectHandler>(m_CurrentSelected, h => h.OnDeselect(pointer));
            m_CurrentSelected = selected;
            ExecuteEvents.Execute<ISelectHandler>(m_CurrentSelected, h => h.OnSelect(pointer));
            m_SelectionGuard = false;
        }

        /// <summary>
        /// There is no pointer here, so it is over nothing.
        /// </summary>
        public bool IsPointerOverGameObject()
        {
            return false;
        }

        protected virtual void Update()
        {
            if (current != this)
            {
                return;
            }
            if (!m_ModuleActivated)
            {
                // As the input module does when it activates: keep the selection, or take the first one.
                m_ModuleActivated = true;
                GameObject toSelect = m_CurrentSelected;
                if (toSelect == null)
                {
                    toSelect = m_FirstSelected;
                }
                SetSelectedGameObject(toSelect);
            }
            bool usedEvent = SendMoveEventToSelectedObject();
            if (!usedEvent)
            {
                SendSubmitEventToSelectedObject();
            }
        }

        private bool SendMoveEventToSelectedObject()
        {
            float x = Input.GetAxisRaw(HorizontalAxis);
            float y = Input.GetAxisRaw(VerticalAxis);
            MoveDirection dir = DetermineMoveDirection(x, y);
            if (dir == MoveDirection.None)
            {
                m_HeldDirection = MoveDirection.None;
                m_HeldFrames = 0;
                return false;
            }
            bool allow;
            if (dir != m_HeldDirection)
            {
                // The press edge (or a change of direction) moves at once.
                allow = true;
                m_HeldDirection = dir;
                m_HeldFrames = 0;
            }
            else
            {
                m_HeldFrames++;
                allow = m_HeldFrames >= RepeatDelayFrames && (m_HeldFrames - RepeatDelayFrames) % RepeatIntervalFrames == 0;
            }
            if (!allow)
            {
                return false;
            }
            AxisEventData axisEventData = new AxisEventData(this);
            axisEventData.moveVector = new Vector2(x, y);
            axisEventData.moveDir = dir;
            ExecuteEvents.Execute<IMoveHandler>(m_CurrentSelected, h => h.OnMove(axisEventData));
            return axisEventData.used;
        }

        private bool SendSubmitEventToSelectedObject()
        {
            if (m_CurrentSelected == null)
            {
                return false;
            }
            BaseEventData data = new BaseEventData(this);
            if (Input.GetButtonDown(SubmitButton))
            {
                ExecuteEvents.Execute<ISubmitHandler>(m_CurrentSelected, h => h.OnSubmit(data));
            }
            if (Input.GetButtonDown(CancelButton))
            {
                ExecuteEvents.Execute<ICancelHandler>(m_CurrentSelected, h => h.OnCancel(data));
            }
            return data.used;
        }

        private static MoveDirection DetermineMoveDirection(float x, float y)
        {
            if (Mathf.Abs(x) < MoveDeadZone && Mathf.Abs(y) < MoveDeadZone)
            {
                return MoveDirection.None;
            }
            if (Mathf.Abs(x) > Mathf.Abs(y))
            {
                return x > 0 ? MoveDirection.Right : MoveDirection.Left;
            }
            return y > 0 ? MoveDirection.Up : MoveDirection.Down;
        }
    }

    /// <summary>
    /// Sends an event to every component of the object that implements the handler, skipping
    /// behaviours that are disabled or on an inactive object (as Unity's ExecuteEvents does).
    /// A handler's exception is logged and passed over, like the exceptions of messages.
    /// </summary>
    internal static class ExecuteEvents
    {
        public static bool Execute<T>(GameObject target, Action<T> functor) where T : class, IEventSystemHandler
        {
            if (target == null)
            {
                return false;
            }
            List<T> handlers = new List<T>();
            foreach (Component component in target.GetComponents<Component>())
            {
                T handler = component as T;
                if (handler == null)
                {
                    continue;
                }
                Behaviour behaviour = component as Behaviour;
                if (behaviour != null && !behaviour.isActiveAndEnabled)
                {
                    continue;
                }
                handlers.Add(handler);
            }
            foreach (T handler in handlers)
            {
                try
                {
                    functor(handler);
                }
                catch (Exception e)
                {
                    // Logged and passed over, so the other handlers still run.
                    Engine.LogException(e);
                }
            }
            return handlers.Count > 0;
        }
    }
}
