/*
 * An area that moves like an emitter and runs its own events each tick, then hands its sub events
 * to bullets inside it. Bullets are filtered by their Affect flag and, in ByID mode, by the
 * emitter that fired them. The affected set makes each bullet get the events once, and entries for
 * disposed bullets are dropped every tick.
 */
using System.Collections.Generic;
using UnityEngine;
using BarrageData;
using Barrage;

namespace Shooting.Planes.CS
{
    /// <summary>
    /// The affecter: an area (rectangle or ellipse of HalfWidth by HalfHeight around it) that
    /// moves like an emitter, runs its own events, and gives its bullet events to every bullet
    /// that enters it, once per bullet.
    /// </summary>
    public class BaseCover_CS : BaseEmitter_CS
    {
        public float HalfWidth;
        public float HalfHeight;
        /// <summary>
        /// Bullets already given the sub events, so they are not added again on later ticks while
        /// they stay inside.
        /// </summary>
        HashSet<BaseBullet_Touhou> affected = new HashSet<BaseBullet_Touhou>();

        public BaseCover_CS()
        {

        }

        /// <summary>
        /// Whether affecters act on the bullet: CS bullets say so themselves, others always.
        /// </summary>
        public static bool Affected(BaseObject_CS Bullet)
        {
            BaseBullet_CS cs = Bullet as BaseBullet_CS;
            return cs == null || cs.Affect;
        }

        public override void SetData(CSEmitterController Controller, CS_Data CSData, BaseClass Data, BaseObject Carrier, int Delay, int Duration)
        {
            base.SetData(Controller, CSData, Data, Carrier, Delay, Duration);
            Affecter a = (Affecter)Data;
            HalfWidth = a.HalfWidth;
            HalfHeight = a.HalfHeight;
            EventGroupList = EventGroup.Create(a.EventGroupList);
        }

        public override void Shoot()
        {
            EventCtrl();
            // EventCtrl can dispose the affecter itself; nothing more is done then.
            if (Disposed)
            {
                return;
            }
            Affecter a = (Affecter)Data;
            affected.RemoveWhere(b => b.Disposed);
            for (int i = BulletList.Count - 1; i >= 0; i--)
            {
                BaseBullet_Touhou bullet = BulletList[i];
                if (!Affected(bullet) || !Inside(bullet.GamePosition, a.AreaShape))
                {
                    continue;
                }
                // In ByID mode only CS bullets whose EmitterID equals CtrlID are taken; other
                // bullets are skipped.
                if (a.AffectType == AffectMode.ByID)
                {
                    BaseBullet_CS cs = bullet as BaseBullet_CS;
                    if (cs == null || cs.EmitterID != a.CtrlID)
                    {
                        continue;
                    }
                }
                if (affected.Add(bullet))
                {
                    bullet.EventGroupList.AddRange(EventGroup.Create(a.SubEventGroupList));
                }
            }
        }

        bool Inside(Vector2 Point, Shape AreaShape)
        {
            float dx = Point.x - GamePosition.x;
            float dy = Point.y - GamePosition.y;
            if (AreaShape == Shape.Ellipse)
            {
                // A zero half-axis would divide by zero, so such an ellipse contains nothing.
                if (HalfWidth <= 0 || HalfHeight <= 0)
                {
                    return false;
                }
                // Example: HalfWidth 20, HalfHeight 10, dx 10, dy 5 gives 0.25 + 0.25 = 0.5,
                // inside.
                return (dx * dx) / (HalfWidth * HalfWidth) + (dy * dy) / (HalfHeight * HalfHeight) <= 1;
            }
            // Rectangle edges count as inside.
            return Mathf.Abs(dx) <= HalfWidth && Mathf.Abs(dy) <= HalfHeight;
        }
    }
}
