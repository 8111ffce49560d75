// Stand-in for Unity's UnityEngine.EventSystems.UIBehaviour (UI package), which can't be had here.
namespace UnityEngine.EventSystems
{
    /// <summary>
    /// Base of the UI components: the messages are virtual so UI classes and game subclasses can
    /// override them (XButton overrides Awake).
    /// </summary>
    public abstract class UIBehaviour : MonoBehaviour
    {
        protected virtual void Awake()
        {
        }

        protected virtual void OnEnable()
        {
        }

        protected virtual void Start()
        {
        }

        protected virtual void OnDisable()
        {
        }

        protected virtual void OnDestroy()
        {
        }

        public virtual bool IsActive()
        {
            return isActiveAndEnabled;
        }
    }
}
