/*
 * Maps an event's integer changename to a property of the object, chosen by the mode of its group.
 * Emitter names read ResultEmitter on a BaseEmitter_CS, Affecter names read ResultAffecter on a
 * BaseCover_CS, and any other mode reads ResultBullet on any BaseObject_CS. EventExecution calls
 * Get once when a change starts and Set on every tick after that, so each Get and Set pair must
 * agree on which property a name means. Texture names bypass both and go through IsTexture and
 * SetTexture, and special events go through Special.
 */
using BarrageData;
using Shooting;
using Shooting.Planes.CS;
using UnityEngine;

namespace Barrage
{
    /// <summary>
    /// The values an event can change, one per member of ResultEmitter, ResultBullet and
    /// ResultAffecter. Angles are read and written in degrees, as the pattern data gives them.
    /// </summary>
    public static class EventResult
    {
        /// <summary>
        /// A texture name carries a string rather than a number, so it cannot be eased.
        /// EventExecution tests for it first and sets the texture only when the change ends.
        /// Affecters have no texture name.
        /// </summary>
        public static bool IsTexture(EventType Mode, int Name)
        {
            return (Mode == EventType.Emitter && Name == (int)ResultEmitter.TextureName)
                || (Mode == EventType.Bullet && Name == (int)ResultBullet.TextureName);
        }

        /// <summary>
        /// An emitter's texture is that of the bullets it fires; any other object shows it.
        /// </summary>
        public static void SetTexture(BaseObject_CS Target, string TextureName)
        {
            // An emitter only keeps the name as given. Any other object gets its sprite from
            // SpriteManager at once.
            BaseEmitter_CS emitter = Target as BaseEmitter_CS;
            if (emitter != null)
            {
                emitter.TextureName = TextureName;
            }
            else
            {
                Target.TxtureObject = SpriteManager.Instance.GetSprite(TextureName);
            }
        }

        public static void Special(BaseObject_CS Target, EventType Mode, EventSpecial Special)
        {
            if (Special == EventSpecial.Emit)
            {
                BaseEmitter_CS emitter = Target as BaseEmitter_CS;
                // Emit fires only for an emitter whose Data is EmitterBullet. Non-emitters and
                // other emitter data ignore the event.
                if (emitter != null && emitter.Data is EmitterBullet)
                {
                    emitter.Emit();
                }
            }
            else if (Special == EventSpecial.Remove)
            {
                // Only objects in bullet mode get GiveEndEffect before Dispose. Once
                // Target.Disposed is set, EventGroup.Update stops going through its events.
                if (Mode == EventType.Bullet)
                {
                    Target.GiveEndEffect();
                }
                Target.Dispose();
            }
        }

        public static float Get(BaseObject_CS Target, EventType Mode, int Name)
        {
            // The casts throw InvalidCastException when Mode says Emitter or Affecter but the
            // object is of another type, so Mode has to come from the group built for that object.
            // Any other mode, Bullet included, uses the bullet table, which takes any
            // BaseObject_CS.
            switch (Mode)
            {
                case EventType.Emitter: return Get((BaseEmitter_CS)Target, (ResultEmitter)Name);
                case EventType.Affecter: return Get((BaseCover_CS)Target, (ResultAffecter)Name);
                default: return Get(Target, (ResultBullet)Name);
            }
        }

        public static void Set(BaseObject_CS Target, EventType Mode, int Name, float Value)
        {
            // This must get the same Mode and Name as the Get that gave From, or the eased value
            // lands on a different property.
            switch (Mode)
            {
                case EventType.Emitter: Set((BaseEmitter_CS)Target, (ResultEmitter)Name, Value); break;
                case EventType.Affecter: Set((BaseCover_CS)Target, (ResultAffecter)Name, Value); break;
                default: Set(Target, (ResultBullet)Name, Value); break;
            }
        }

        /// <summary>
        /// Unknown names read as 0, so a change on one starts from 0, and the matching Set then
        /// does nothing.
        /// </summary>
        static float Get(BaseEmitter_CS e, ResultEmitter Name)
        {
            switch (Name)
            {
                case ResultEmitter.X: return e.GamePosition.x;
                case ResultEmitter.Y: return e.GamePosition.y;
                case ResultEmitter.Velocity: return e.Velocity;
                case ResultEmitter.Direction: return e.DirectionDegree;
                case ResultEmitter.Accelerate: return e.AccelerateCS;
                case ResultEmitter.AccDirection: return e.AccDirection;
                case ResultEmitter.EmitPointX: return e.EmitPointX;
                case ResultEmitter.EmitPointY: return e.EmitPointY;
                case ResultEmitter.EmitRadius: return e.EmitRadius;
                case ResultEmitter.RadiusDirection: return e.RadiusDirection;
                case ResultEmitter.Way: return e.Way;
                case ResultEmitter.Circle: return e.Circle;
                case ResultEmitter.EmitDirection: return e.EmitDirection;
                case ResultEmitter.Range: return e.Range;
                case ResultEmitter.Count: return e.Count;
                case ResultEmitter.DeltaV: return e.DeltaV;
                case ResultEmitter.DeltaA: return e.DeltaA;
                case ResultEmitter.LifeTime: return e.BulletLifeTime;
                case ResultEmitter.ScaleWidth: return e.BulletScaleWidth;
                case ResultEmitter.ScaleHeight: return e.BulletScaleHeight;
                case ResultEmitter.ColorR: return e.BulletColor.R;
                case ResultEmitter.ColorG: return e.BulletColor.G;
                case ResultEmitter.ColorB: return e.BulletColor.B;
                case ResultEmitter.Transparent: return e.BulletTransparent;
                case ResultEmitter.Angle: return e.BulletAngle;
                case ResultEmitter.BulletVelocity: return e.BulletVelocity;
                case ResultEmitter.BulletDirection: return e.BulletDirection;
                case ResultEmitter.BulletAccelerate: return e.BulletAccelerate;
                case ResultEmitter.BulletAccDirection: return e.BulletAccDirection;
                case ResultEmitter.ScaleX: return e.BulletScaleX;
                case ResultEmitter.ScaleY: return e.BulletScaleY;
                case ResultEmitter.Reflect: return e.BulletReflect;
                default: return 0;
            }
        }

        static void Set(BaseEmitter_CS e, ResultEmitter Name, float Value)
        {
            switch (Name)
            {
                // Emitter position goes through SetPosition, while the bullet and affecter tables
                // assign GamePosition directly. Each axis keeps the other axis's current value.
                case ResultEmitter.X: e.SetPosition(new Vector2(Value, e.GamePosition.y)); break;
                case ResultEmitter.Y: e.SetPosition(new Vector2(e.GamePosition.x, Value)); break;
                case ResultEmitter.Velocity: e.Velocity = Value; break;
                case ResultEmitter.Direction: e.DirectionDegree = Value; break;
                case ResultEmitter.Accelerate: e.AccelerateCS = Value; break;
                case ResultEmitter.AccDirection: e.AccDirection = Value; break;
                case ResultEmitter.EmitPointX: e.EmitPointX = Value; break;
                case ResultEmitter.EmitPointY: e.EmitPointY = Value; break;
                case ResultEmitter.EmitRadius: e.EmitRadius = Value; break;
                case ResultEmitter.RadiusDirection: e.RadiusDirection = Value; break;
                // Integer fields are rounded on every tick, with halves going to even. A linear
                // change of Way from 1 to 4 over 6 ticks computes 1.5, 2, 2.5, 3, 3.5 and 4, and
                // writes 2, 2, 2, 3, 4 and 4.
                case ResultEmitter.Way: e.Way = Mathf.RoundToInt(Value); break;
                case ResultEmitter.Circle: e.Circle = Mathf.RoundToInt(Value); break;
                case ResultEmitter.EmitDirection: e.EmitDirection = Value; break;
                case ResultEmitter.Range: e.Range = Value; break;
                case ResultEmitter.Count: e.Count = Mathf.RoundToInt(Value); break;
                case ResultEmitter.DeltaV: e.DeltaV = Value; break;
                case ResultEmitter.DeltaA: e.DeltaA = Value; break;
                case ResultEmitter.LifeTime: e.BulletLifeTime = Mathf.RoundToInt(Value); break;
                case ResultEmitter.ScaleWidth: e.BulletScaleWidth = Value; break;
                case ResultEmitter.ScaleHeight: e.BulletScaleHeight = Value; break;
                // Each color channel is rounded to an integer, and nothing here clamps it to a
                // range.
                case ResultEmitter.ColorR: e.BulletColor.R = Mathf.RoundToInt(Value); break;
                case ResultEmitter.ColorG: e.BulletColor.G = Mathf.RoundToInt(Value); break;
                case ResultEmitter.ColorB: e.BulletColor.B = Mathf.RoundToInt(Value); break;
                case ResultEmitter.Transparent: e.BulletTransparent = Value; break;
                case ResultEmitter.Angle: e.BulletAngle = Value; break;
                case ResultEmitter.BulletVelocity: e.BulletVelocity = Value; break;
                case ResultEmitter.BulletDirection: e.BulletDirection = Value; break;
                case ResultEmitter.BulletAccelerate: e.BulletAccelerate = Value; break;
                case ResultEmitter.BulletAccDirection: e.BulletAccDirection = Value; break;
                case ResultEmitter.ScaleX: e.BulletScaleX = Value; break;
                case ResultEmitter.ScaleY: e.BulletScaleY = Value; break;
                case ResultEmitter.Reflect: e.BulletReflect = Mathf.RoundToInt(Value); break;
            }
        }

        /// <summary>
        /// Bullet results apply to every object an emitter fires: bullets, lasers, enemies and
        /// effects.
        /// </summary>
        static float Get(BaseObject_CS b, ResultBullet Name)
        {
            // bullet is null for objects that are not BaseBullet_Touhou. Their UnRemoveable and
            // Reflect read as 0, and Set leaves those values unchanged.
            BaseBullet_Touhou bullet = b as BaseBullet_Touhou;
            switch (Name)
            {
                case ResultBullet.X: return b.GamePosition.x;
                case ResultBullet.Y: return b.GamePosition.y;
                case ResultBullet.Velocity: return b.Velocity;
                case ResultBullet.Direction: return b.DirectionDegree;
                case ResultBullet.Accelerate: return b.AccelerateCS;
                case ResultBullet.AccDirection: return b.AccDirection;
                case ResultBullet.LifeTime: return b.LifeTime;
                case ResultBullet.ScaleWidth: return b.ScaleWidth;
                // In this table ScaleHeight maps to ScaleLength, whereas the emitter table maps it
                // to BulletScaleHeight.
                case ResultBullet.ScaleHeight: return b.ScaleLength;
                case ResultBullet.ColorR: return b.ColorValue.R;
                case ResultBullet.ColorG: return b.ColorValue.G;
                case ResultBullet.ColorB: return b.ColorValue.B;
                case ResultBullet.Transparent: return b.Transparent;
                case ResultBullet.Angle: return b.AngleDegree;
                case ResultBullet.ScaleX: return b.ScaleX;
                case ResultBullet.ScaleY: return b.ScaleY;
                // Flags read as 1 or 0 so they can pass through the float path. Set treats any
                // nonzero value as true, so a linear change from 0 to 1 turns the flag on at the
                // first tick, because 1/ChangeTime is already nonzero. A Fixed change turns it on
                // only at the end.
                case ResultBullet.OutBound: return b.OutBound ? 1 : 0;
                case ResultBullet.UnRemoveable: return bullet != null && bullet.UnRemoveable ? 1 : 0;
                // Affect is read through BaseCover_CS.Affected, but Set writes the Affect field,
                // and only on a BaseBullet_CS.
                case ResultBullet.Affect: return BaseCover_CS.Affected(b) ? 1 : 0;
                case ResultBullet.Reflect: return bullet != null ? bullet.Reflect : 0;
                default: return 0;
            }
        }

        static void Set(BaseObject_CS b, ResultBullet Name, float Value)
        {
            BaseBullet_Touhou bullet = b as BaseBullet_Touhou;
            switch (Name)
            {
                case ResultBullet.X: b.GamePosition = new Vector2(Value, b.GamePosition.y); break;
                case ResultBullet.Y: b.GamePosition = new Vector2(b.GamePosition.x, Value); break;
                case ResultBullet.Velocity: b.Velocity = Value; break;
                case ResultBullet.Direction: b.DirectionDegree = Value; break;
                case ResultBullet.Accelerate: b.AccelerateCS = Value; break;
                case ResultBullet.AccDirection: b.AccDirection = Value; break;
                // LifeTime is stored as an integer, so an eased value is rounded on every tick.
                case ResultBullet.LifeTime: b.LifeTime = Mathf.RoundToInt(Value); break;
                case ResultBullet.ScaleWidth: b.ScaleWidth = Value; break;
                case ResultBullet.ScaleHeight: b.ScaleLength = Value; break;
                case ResultBullet.ColorR: b.ColorValue.R = Mathf.RoundToInt(Value); break;
                case ResultBullet.ColorG: b.ColorValue.G = Mathf.RoundToInt(Value); break;
                case ResultBullet.ColorB: b.ColorValue.B = Mathf.RoundToInt(Value); break;
                case ResultBullet.Transparent: b.Transparent = Value; break;
                case ResultBullet.Angle: b.AngleDegree = Value; break;
                case ResultBullet.ScaleX: b.ScaleX = Value; break;
                case ResultBullet.ScaleY: b.ScaleY = Value; break;
                case ResultBullet.OutBound: b.OutBound = Value != 0; break;
                case ResultBullet.UnRemoveable:
                    if (bullet != null) bullet.UnRemoveable = Value != 0;
                    break;
                case ResultBullet.Affect:
                    // Objects that are not BaseBullet_CS ignore a change to Affect.
                    if (b is BaseBullet_CS) ((BaseBullet_CS)b).Affect = Value != 0;
                    break;
                case ResultBullet.Reflect:
                    if (bullet != null) bullet.Reflect = Mathf.RoundToInt(Value);
                    break;
            }
        }

        /// <summary>
        /// Affecters expose movement and half-size only. Any other name reads as 0, and the Set
        /// below leaves it unchanged.
        /// </summary>
        static float Get(BaseCover_CS c, ResultAffecter Name)
        {
            switch (Name)
            {
                case ResultAffecter.X: return c.GamePosition.x;
                case ResultAffecter.Y: return c.GamePosition.y;
                case ResultAffecter.Velocity: return c.Velocity;
                case ResultAffecter.Direction: return c.DirectionDegree;
                case ResultAffecter.Accelerate: return c.AccelerateCS;
                case ResultAffecter.AccDirection: return c.AccDirection;
                case ResultAffecter.HalfWidth: return c.HalfWidth;
                case ResultAffecter.HalfHeight: return c.HalfHeight;
                default: return 0;
            }
        }

        static void Set(BaseCover_CS c, ResultAffecter Name, float Value)
        {
            switch (Name)
            {
                case ResultAffecter.X: c.GamePosition = new Vector2(Value, c.GamePosition.y); break;
                case ResultAffecter.Y: c.GamePosition = new Vector2(c.GamePosition.x, Value); break;
                case ResultAffecter.Velocity: c.Velocity = Value; break;
                case ResultAffecter.Direction: c.DirectionDegree = Value; break;
                case ResultAffecter.Accelerate: c.AccelerateCS = Value; break;
                case ResultAffecter.AccDirection: c.AccDirection = Value; break;
                case ResultAffecter.HalfWidth: c.HalfWidth = Value; break;
                case ResultAffecter.HalfHeight: c.HalfHeight = Value; break;
            }
        }
    }
}
