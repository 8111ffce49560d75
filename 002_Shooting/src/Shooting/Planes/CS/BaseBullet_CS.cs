using UnityEngine;

namespace Shooting.Planes.CS
{
    /// <summary>
    /// A bullet fired by a pattern. It comes from ObjectManager.Cathe_Bullet and goes back there
    /// when disposed, hidden and parked, instead of being destroyed.
    /// </summary>
    public class BaseBullet_CS : BaseBullet_Touhou
    {
        /// <summary>
        /// Slot number given by ObjectManager.GenerateCathe.
        /// </summary>
        public int catheIndex;
        /// <summary>
        /// Whether affecters act on it.
        /// </summary>
        public bool Affect = true;
        /// <summary>
        /// ID of the emitter that fired it, for affecters working on one emitter.
        /// </summary>
        public int EmitterID = -1;

        public BaseBullet_CS()
        {

        }

        /// <summary>
        /// Pooled bullets return to Cathe_Bullet; others are destroyed.
        /// </summary>
        protected virtual bool Pooled
        {
            get { return true; }
        }

        public override void Dispose(int Index = -1)
        {
            if (Disposed) return;
            if (!Pooled)
            {
                base.Dispose(Index);
                return;
            }
            if (Index >= 0)
            {
                BulletList.RemoveAt(Index);
            }
            else
            {
                BulletList.Remove(this);
            }
            if (BindingObj != null)
            {
                SetBinding(null, true);
            }
            for (int i = ChildList.Count - 1; i >= 0; i--)
            {
                ChildList[i].SetBinding(null, true);
            }
            EventGroupList.Clear();
            EventsExecutionList.Clear();
            CtrlCall = null;
            // Back to the state of a new bullet for the next emitter that takes it.
            Time = 0;
            Accelerate = 0;
            AngularVelocity = 0;
            ScaleVelocity = 0;
            TransparentVelocity = 0;
            Scale = 1;
            Region = 0;
            Affect = true;
            SetEnable(false);
            transform.position = new Vector3(0, -20, 0);
            Inited = false;
            Disposed = true;
            ObjectManager.Instance.Cathe_Bullet.Enqueue(this);
        }
    }
}
