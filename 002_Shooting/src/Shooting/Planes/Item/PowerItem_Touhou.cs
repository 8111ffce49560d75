using UnityEngine;

namespace Shooting.Planes.Item
{
    /// <summary>
    /// Small power item: +5 Power (a level is 100). Returns to the Cathe_RedItem pool.
    /// </summary>
    public class PowerItem_Touhou : BaseItem_Touhou
    {
        public PowerItem_Touhou()
        { }

        public override void Init()
        {
            base.Init();
            TxtureObject = SpriteManager.Instance.GetSprite("RedPoint");
            Region = 3;
            HiRes = true;
        }

        public override void HitCheckAll()
        {
            base.HitCheckAll();

            if (HitCheck(MyPlane))
            {
                Dispose();
                MyPlane.Power += 5;
                SoundManager.Instance.SoundPlay("se_item00.wav", GamePosition.x / BoundRect.width);
            }
        }

        public override void Dispose(int Index = -1)
        {
            if (Disposed) return;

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

            ObjectManager.Instance.Cathe_RedItem.Enqueue(this);
            transform.position = new Vector3(0, -10, 0);
            CtrlCall = null;

            Inited = false;
            Disposed = true;
        }
    }
}
