using UnityEngine;
namespace Shooting
{
    /// <summary>
    /// A pickup. Init puts it in ItemList; once Obtain is set it flies to the player's plane. The
    /// plane calls HitCheckAll every tick, where each item decides whether it is taken.
    /// </summary>
    public class BaseItem : BaseObject
    {
        /// <summary>
        /// Drawn to the plane.
        /// </summary>
        public bool Obtain;
        /// <summary>
        /// Collected from above the item line, for the full value.
        /// </summary>
        public bool Doubled;

        public override void Init()
        {
            base.Init();
            Obtain = false;
            Doubled = false;
            ItemList.Add(this);
        }

        public override void Ctrl()
        {
            if (!Enabled) return;
            base.Ctrl();
            if (Obtain)
            {
                Direction = GetDirection(MyPlane);
                Accelerate = 1f;
                MaxVelocity = 10f;
            }
            if (OutBoundary())
            {
                Dispose(IndexOfList);
            }
        }

        public virtual void HitCheckAll()
        {

        }

        /// <summary>
        /// Items above the field come down again; only falling off the bottom ends them.
        /// </summary>
        public override bool OutBoundary()
        {
            return GamePosition.y > BoundRect.yMax + 32;
        }

        /// <summary>
        /// Ends a pooled item without destroying it: out of ItemList and its bindings, parked off
        /// screen. The caller puts it back in its pool.
        /// </summary>
        protected void Park(int Index)
        {
            if (Index >= 0)
            {
                ItemList.RemoveAt(Index);
            }
            else
            {
                ItemList.Remove(this);
            }
            if (MotionLinked)
            {
                SetBinding(null, true);
            }
            for (int i = ChildList.Count - 1; i >= 0; i--)
            {
                ChildList[i].SetBinding(null, true);
            }
            transform.position = new Vector3(0, -10, 0);
            CtrlCall = null;
            Inited = false;
            Disposed = true;
        }

        public override void Dispose(int Index = -1)
        {
            if (Disposed) return;
            base.Dispose();
            if (Index >= 0)
            {
                ItemList.RemoveAt(Index);
            }
            else
            {
                ItemList.Remove(this);
            }
        }
    }
}
