/*
 * Turns one piece of pattern data into a live emitter and fires objects from it. SetData seeds the
 * emitter's motion and firing settings, and places it as Origin plus Offset. Each tick Ctrl
 * refreshes Origin from the carrier or the controller, and holds the emitter in place while Delay
 * counts down or while it waits for its carrier to die. Once it is active, Shoot runs the events
 * and calls Emit on the Circle timer and at listed times. Emit works out the point and the spread,
 * then calls Fire for each object. Fire builds the object for Mode, copies the bullet settings
 * onto it, starts it, and creates the child emitters carried by it through
 * CSEmitterController.Create.
 */
using UnityEngine;
using BarrageData;
using Barrage;
using Shooting.Planes.EnemyPlane;

namespace Shooting.Planes.CS
{
    /// <summary>
    /// One emitter of a pattern. It lives in EnemyPlaneList without a body (so the bullet
    /// removers of a phase change end it), moves relative to its controller or to the object
    /// carrying it, runs its events and every Circle ticks fires Count layers of Way objects
    /// spread over Range degrees: bullets, lasers, enemies or effects. Each object it fires
    /// carries the pattern's emitters bound to this one.
    /// </summary>
    public class BaseEmitter_CS : BaseEnemyPlane
    {
        /// <summary>
        /// When not null, this gives Origin to uncarried emitters and PatternTime to the timing of
        /// child emitters; when null, a root emitter counts its position from zero.
        /// </summary>
        public CSEmitterController Controller;
        /// <summary>
        /// Supplies Beat, the ticks per beat, and the Children list that Fire turns into emitters
        /// on each new object.
        /// </summary>
        public CS_Data CSData;
        /// <summary>
        /// Shoot, Emit and Fire cast this to EmitterBullet and read its random ranges and flags
        /// directly.
        /// </summary>
        public BaseClass Data;
        public EmitterMode Mode;

        /// <summary>
        /// The point the emitter's own motion is counted from: the controller, or the object
        /// carrying it.
        /// </summary>
        protected Vector2 Origin;
        /// <summary>
        /// The displacement that Move adds up; after Move, SetPosition or a held tick, GamePosition
        /// equals Origin plus Offset.
        /// </summary>
        protected Vector2 Offset;
        /// <summary>
        /// Ticks before the emitter starts, and whether it waits for its carrier to die.
        /// </summary>
        public int Delay;
        public bool WaitDeath;
        /// <summary>
        /// True while the emitter rides a carrier; Ctrl clears it on the first tick after
        /// BindingObj turns null.
        /// </summary>
        bool carried;
        /// <summary>
        /// Ticks left until the next timed Emit; Init sets it to zero, so the first active Shoot
        /// fires at once.
        /// </summary>
        int wait;

        /// <summary>
        /// Each is an offset from Origin, or one of the MagicNum values that make Emit use the
        /// player's coordinate or the emitter's own.
        /// </summary>
        public float EmitPointX, EmitPointY;
        public float EmitRadius, RadiusDirection;
        /// <summary>
        /// Way is the objects per layer, Circle the ticks between timed emissions, and Count the
        /// layers fired in one Emit.
        /// </summary>
        public int Way, Circle, Count;
        public float EmitDirection, Range;
        /// <summary>
        /// Per layer, DeltaV is added to the speed and DeltaA to the angle, so layer c gets c times
        /// each.
        /// </summary>
        public float DeltaV, DeltaA;

        public int BulletLifeTime;
        public float BulletScaleWidth, BulletScaleHeight;
        public MyColor BulletColor;
        public float BulletTransparent, BulletAngle;
        public float BulletVelocity, BulletDirection, BulletAccelerate, BulletAccDirection;
        public float BulletScaleX, BulletScaleY;
        public int BulletReflect;
        public string TextureName;

        public BaseEmitter_CS()
        {

        }

        /// <summary>
        /// Sets the emitter from its data before MyStart. Carrier is the object it rides on (null
        /// for a pattern root), Delay the ticks before it starts, Duration its life in ticks.
        /// </summary>
        public virtual void SetData(CSEmitterController Controller, CS_Data CSData, BaseClass Data, BaseObject Carrier, int Delay, int Duration)
        {
            this.Controller = Controller;
            this.CSData = CSData;
            this.Data = Data;
            this.Delay = Delay;
            // Duration becomes the emitter's own LifeTime; Delay is counted separately in Ctrl.
            LifeTime = Duration;
            // Each value is its base plus its Ran range scaled by Ran.NextPMDouble(), and it is
            // drawn once per emitter.
            Velocity = Data.Velocity + Data.RanVelocity * Ran.NextPMDouble();
            DirectionDegree = (float)(Data.Direction + Data.RanDirection * Ran.NextPMDouble());
            AccelerateCS = Data.Accelerate + Data.RanAccelerate * Ran.NextPMDouble();
            AccDirection = (float)(Data.AccDirection + Data.RanAccDirection * Ran.NextPMDouble());
            if (Carrier != null)
            {
                SetBinding(Carrier);
                carried = true;
                // A carried emitter starts on its carrier with a zero Offset; Ctrl keeps moving
                // Origin to follow it.
                Origin = Carrier.GamePosition;
                Offset = Vector2.zero;
                // Only bullet-emitter data with DeathBinding set waits for the carrier's death.
                WaitDeath = Data is EmitterBullet && ((EmitterBullet)Data).DeathBinding;
            }
            else
            {
                Origin = Controller != null ? Controller.GamePosition : Vector2.zero;
                // A root emitter sits at its data Position relative to the controller, or at that
                // absolute position when there is no controller.
                Offset = new Vector2(Data.Position.X, Data.Position.Y);
            }
            GamePosition = Origin + Offset;

            EmitterBullet d = Data as EmitterBullet;
            // Other kinds of data keep only the motion set above; Mode and the firing fields keep
            // their previous values.
            if (d == null)
            {
                return;
            }
            switch (d.EmitterType)
            {
                case EmitterType.Laser:
                    // Straight and Radial map to their own modes, and every other LaserMode falls
                    // through to the bend laser.
                    switch (((EmitterLaser)d).Mode)
                    {
                        case LaserMode.Straight: Mode = EmitterMode.StraightLaser; break;
                        case LaserMode.Radial: Mode = EmitterMode.RadialLaser; break;
                        default: Mode = EmitterMode.BendLaser; break;
                    }
                    break;
                case EmitterType.Enemy: Mode = EmitterMode.Enemy; break;
                // An effect emitter on the BackGround layer fires background effects; on any other
                // layer it fires ordinary effects.
                case EmitterType.Effect: Mode = d.Layer == BarrageData.Layer.BackGround ? EmitterMode.Background : EmitterMode.Effect; break;
                default: Mode = EmitterMode.Bullet; break;
            }
            EmitPointX = d.EmitPoint.X;
            EmitPointY = d.EmitPoint.Y;
            EmitRadius = d.EmitRadius;
            RadiusDirection = (float)d.RadiusDirection.Value;
            Way = d.Way;
            Circle = d.Circle;
            Count = d.Count;
            EmitDirection = (float)d.EmitDirection.Value;
            Range = (float)d.Range;
            DeltaV = d.DeltaV;
            DeltaA = d.DeltaA;
            BulletLifeTime = d.LifeTime;
            BulletScaleWidth = d.ScaleWidth;
            BulletScaleHeight = d.ScaleHeight;
            BulletColor = new MyColor(d.ColorValue.R, d.ColorValue.G, d.ColorValue.B);
            BulletTransparent = d.Transparent;
            BulletAngle = (float)d.Angle;
            BulletVelocity = d.BulletVelocity;
            BulletDirection = (float)d.BulletDirection;
            BulletAccelerate = d.BulletAccelerate;
            BulletAccDirection = (float)d.BulletAccDirection;
            BulletScaleX = d.ScaleX;
            BulletScaleY = d.ScaleY;
            BulletReflect = d.Reflect;
            TextureName = d.TextureName;
            // The emitter's own events, which EventCtrl runs from Shoot; the fired objects get
            // BulletEventGroupList in Fire.
            EventGroupList = EventGroup.Create(d.EventGroupList);
        }

        public override void Init()
        {
            base.Init();
            // A body-less member of EnemyPlaneList, as a spell card is: never hit, never aimed at.
            HitEnabled = false;
            HealthPoint = 1000000;
            OutBound = false;
            // Reset here so that a reused emitter also fires on its first active tick.
            wait = 0;
        }

        public override void Ctrl()
        {
            if (!Enabled) return;
            if (carried)
            {
                if (BindingObj != null)
                {
                    // Origin follows the carrier every tick, so the emitter's Offset moves with
                    // it.
                    Origin = BindingObj.GamePosition;
                }
                else
                {
                    // The carrier is gone: a death emitter starts where it died, any other ends.
                    carried = false;
                    if (!WaitDeath)
                    {
                        // IndexOfList lets the removal from EnemyPlaneList skip a search.
                        Dispose(IndexOfList);
                        return;
                    }
                    // From here on the emitter is an ordinary uncarried one, fixed at the last
                    // Origin of its carrier; a Delay still left keeps counting below.
                    WaitDeath = false;
                }
            }
            else if (Controller != null && !Controller.Disposed && !(Data is EmitterBullet && ((EmitterBullet)Data).DeathBinding))
            {
                // A DeathBinding emitter is excluded, so it keeps the origin where its carrier
                // died instead of jumping to the controller.
                Origin = Controller.GamePosition;
            }
            // While held, base.Ctrl is not called, so no events, motion or firing happen; only the
            // position is pinned to Origin plus Offset.
            if (Delay > 0 || WaitDeath)
            {
                if (Delay > 0)
                {
                    Delay--;
                }
                GamePosition = Origin + Offset;
                return;
            }
            base.Ctrl();
        }

        public override void Move()
        {
            // Direction is in radians for Mathf.Cos and Sin, and ScaleX and ScaleY stretch each
            // axis; Velocity 2, Direction 0 and ScaleX 1 add 2 to Offset.x per tick.
            Offset += new Vector2(Velocity * Mathf.Cos(Direction) * ScaleX, Velocity * Mathf.Sin(Direction) * ScaleY);
            GamePosition = Origin + Offset;
        }

        /// <summary>
        /// Moves the emitter to a game position, keeping it relative to its origin afterwards.
        /// </summary>
        public void SetPosition(Vector2 Position)
        {
            // Offset is rebased, so later Origin changes carry the emitter from this new point.
            Offset = Position - Origin;
            GamePosition = Position;
        }

        public override void Shoot()
        {
            // Events can dispose the emitter, so firing stops on the same tick.
            EventCtrl();
            if (Disposed)
            {
                return;
            }
            EmitterBullet d = (EmitterBullet)Data;
            if (wait <= 0)
            {
                Emit();
                // Never less than 1. With Circle 10 and no randomness, wait goes from 10 to 9 on
                // the firing tick and reaches 0 on the tenth tick after it, so the shots are 10
                // ticks apart.
                wait = Mathf.Max(1, Circle + (int)(d.RanCircle * Ran.NextPMDouble()));
            }
            wait--;
            // Extra one-off shots at the listed times, on top of the timed ones; Time is offset by
            // one here.
            if (d.EmitTimeList.Contains(Time - 1))
            {
                Emit();
            }
        }

        /// <summary>
        /// Fires once: Count layers of Way objects.
        /// </summary>
        public void Emit()
        {
            EmitterBullet d = (EmitterBullet)Data;
            // A random Way of zero or less fires nothing, and the sound is skipped as well.
            int way = Way + (int)(d.RanWay * Ran.NextPMDouble());
            if (way <= 0)
            {
                return;
            }
            Vector2 point = GamePosition;
            // A plain value counts from Origin, not from the emitter's current position;
            // followsEmitter keeps GamePosition for that axis.
            if (EmitPointX == MagicNum.followsMyPlane) point.x = MyPlane.GamePosition.x;
            else if (EmitPointX != MagicNum.followsEmitter) point.x = Origin.x + EmitPointX;
            if (EmitPointY == MagicNum.followsMyPlane) point.y = MyPlane.GamePosition.y;
            else if (EmitPointY != MagicNum.followsEmitter) point.y = Origin.y + EmitPointY;
            // Jitter is applied once per Emit, so every object in this burst shares the same base
            // point.
            point += new Vector2(d.RanX * Ran.NextPMDouble(), d.RanY * Ran.NextPMDouble());

            float range = Range + (float)d.RanRange * Ran.NextPMDouble();
            float direction;
            // Aimed shots point from the emit point to the player, in degrees.
            if (EmitDirection == MagicNum.followsMyPlane)
            {
                Vector2 toPlane = MyPlane.GamePosition - point;
                direction = Mathf.Atan2(toPlane.y, toPlane.x) * Mathf.Rad2Deg;
            }
            else
            {
                direction = EmitDirection;
                // In Relative mode the angle is added to the emitter's own direction of motion.
                if (d.EmitDirection.mode == AngleMode.Relative)
                {
                    direction += DirectionDegree;
                }
                // With BindWithDirection, the carrier's facing also turns the shot.
                if (d.BindWithDirection && BindingObj != null)
                {
                    direction += BindingObj.DirectionDegree;
                }
            }
            direction += (float)d.RanEmitDirection * Ran.NextPMDouble();

            for (int c = 0; c < Count; c++)
            {
                for (int i = 0; i < way; i++)
                {
                    float angle = direction + c * DeltaA;
                    if (way > 1)
                    {
                        // For a full circle the objects are range/way apart, so the last does not
                        // overlap the first; Way 4 at 360 gives 0, 90, 180 and 270. Otherwise they
                        // span the range edge to edge; Way 3 at 60 gives -30, 0 and +30.
                        angle += range >= 360 ? i * range / way : -range / 2 + i * range / (way - 1);
                    }
                    Vector2 p = point;
                    // The radius is drawn per object; a zero radius leaves the object on the emit
                    // point.
                    float radius = EmitRadius + d.RanRadius * Ran.NextPMDouble();
                    if (radius != 0)
                    {
                        // When the radius direction follows the shot angle, each object starts out
                        // along its own line, so a ring forms; otherwise all of them shift the
                        // same way.
                        float r = (d.RDirectionFollowsEDirection ? angle : RadiusDirection + (float)d.RanRadiusDirection * Ran.NextPMDouble()) * Mathf.Deg2Rad;
                        p += new Vector2(radius * Mathf.Cos(r), radius * Mathf.Sin(r));
                    }
                    Fire(p, angle, BulletVelocity + c * DeltaV);
                }
            }
            // The sound plays once per Emit, not once per object.
            if (d.SpecifySE && !string.IsNullOrEmpty(d.SoundName))
            {
                SoundManager.Instance.SoundPlay(d.SoundName);
            }
        }

        /// <summary>
        /// Creates one object at Position flying along Angle (degrees) at Speed.
        /// </summary>
        protected virtual BaseObject_CS Fire(Vector2 Position, float Angle, float Speed)
        {
            EmitterBullet d = (EmitterBullet)Data;
            BaseObject_CS obj;
            switch (Mode)
            {
                case EmitterMode.Enemy:
                    obj = CreateEnemy((EmitterEnemy)d);
                    break;
                case EmitterMode.Effect:
                case EmitterMode.Background:
                    BaseEffect_CS effect = (BaseEffect_CS)ObjectManager.Instance.Generate_ObjectCS(CSObjectType.Effcet);
                    // Effect and Background use the same object type and differ only in this flag.
                    effect.AsBackground = Mode == EmitterMode.Background;
                    SetSprite(effect);
                    obj = effect;
                    break;
                case EmitterMode.StraightLaser:
                    BaseStraightLaser_CS straight = (BaseStraightLaser_CS)ObjectManager.Instance.Generate_ObjectCS(CSObjectType.StraightLaser);
                    straight.Length = ((EmitterLaser)d).Length;
                    straight.LaserHead = ((EmitterLaser)d).LaserHead;
                    SetSprite(straight);
                    obj = straight;
                    break;
                case EmitterMode.RadialLaser:
                    BaseRadialLaser_CS radial = (BaseRadialLaser_CS)ObjectManager.Instance.Generate_ObjectCS(CSObjectType.RadialLaser);
                    radial.Length = ((EmitterLaser)d).Length;
                    radial.LaserHead = ((EmitterLaser)d).LaserHead;
                    SetSprite(radial);
                    obj = radial;
                    break;
                case EmitterMode.BendLaser:
                    BaseBendLaser_CS bend = (BaseBendLaser_CS)ObjectManager.Instance.Generate_ObjectCS(CSObjectType.BendLaser);
                    // The bend laser takes its colour here through SetType, so the general colour
                    // assignment below skips it.
                    bend.SetType(((EmitterLaser)d).Length, BulletColorOf(d));
                    bend.LaserHead = ((EmitterLaser)d).LaserHead;
                    SetSprite(bend);
                    obj = bend;
                    break;
                default:
                    // Bullet mode and any other mode.
                    obj = CreateBullet();
                    break;
            }

            obj.GamePosition = Position;
            // The spread angle plus the bullet's own direction offset and its random part.
            obj.DirectionDegree = Angle + BulletDirection + (float)d.RanBulletDirection * Ran.NextPMDouble();
            obj.Velocity = Speed + d.RanBulletVelocity * Ran.NextPMDouble();
            obj.AccelerateCS = BulletAccelerate + d.RanBulletAccelerate * Ran.NextPMDouble();
            obj.AccDirection = BulletAccDirection + (float)d.RanBulletAccDirection * Ran.NextPMDouble();
            obj.LifeTime = BulletLifeTime;
            obj.ScaleWidth = BulletScaleWidth;
            // With ScaleWidthEqualsScaleHeight, the length scale copies the width scale.
            obj.ScaleLength = d.ScaleWidthEqualsScaleHeight ? BulletScaleWidth : BulletScaleHeight;
            obj.ColorValue = new MyColor(BulletColor.R, BulletColor.G, BulletColor.B);
            obj.Transparent = BulletTransparent;
            obj.AngleDegree = BulletAngle + (float)d.RanBulletAngle * Ran.NextPMDouble();
            obj.AngleWithDirection = d.AngleFollowsDirection;
            obj.ScaleX = BulletScaleX;
            obj.ScaleY = BulletScaleY;
            // Active marks additive blending.
            obj.Active = d.Blend == BlendMode.Additive;
            obj.Layer = d.Layer;
            // Effects keep their own OutBound; only hitting objects take it from the data.
            if (Mode != EmitterMode.Effect && Mode != EmitterMode.Background)
            {
                obj.OutBound = d.OutBound;
            }
            // A positive data Region overrides the hit radius; otherwise bullets with a sprite get
            // a quarter of its width further down.
            if (d.Region > 0)
            {
                obj.Region = d.Region;
            }

            BaseBullet_Touhou bullet = obj as BaseBullet_Touhou;
            if (bullet != null)
            {
                bullet.BeginningEffect = d.BeginningEffect;
                bullet.EndingEffect = d.EndingEffect;
                bullet.Ghosting = d.Ghosting;
                // A bend laser keeps the GhostingCount and ColorType it already has.
                if (Mode != EmitterMode.BendLaser)
                {
                    bullet.GhostingCount = d.GhostingCount;
                    bullet.ColorType = BulletColorOf(d);
                }
                bullet.Protect100 = d.Protect100;
                bullet.UnRemoveable = d.UnRemoveable;
                bullet.Reflect = BulletReflect;
                bullet.ReflectEdges = d.ReflectEdges;
                // The visual size comes from VisualSize when it is positive, otherwise from the
                // sprite's width when a sprite is set.
                if (d.VisualSize > 0)
                {
                    bullet.SizeValue = d.VisualSize;
                }
                else if (bullet.SpriteSet)
                {
                    bullet.SizeValue = (int)bullet.TxtureObject.rect.width;
                }
                if (d.Region <= 0 && bullet.SpriteSet)
                {
                    // The default hit radius is a quarter of the sprite's width.
                    bullet.Region = bullet.TxtureObject.rect.width / 4;
                }
            }
            BaseBullet_CS cs = obj as BaseBullet_CS;
            if (cs != null)
            {
                cs.Affect = d.Affect;
                // Lets affecters that target one emitter's ID find this object.
                cs.EmitterID = d.ID;
            }
            if (d.MotionLink)
            {
                // With MotionLink the object is bound to this emitter.
                obj.SetBinding(this, true);
            }
            obj.EventGroupList = EventGroup.Create(d.BulletEventGroupList);
            // Started only after every field is set, because Init-time code such as a laser's head
            // reads ColorType and LaserHead.
            obj.MyStart();

            // Child data becomes new emitters carried by the fired object, each with its own delay
            // and life.
            foreach (BaseClass child in CSData.Children(Data))
            {
                // StartTime counts from 1 in beats. With Beat 10, StartTime 3 and Duration 2,
                // start is 20 ticks and duration is 20.
                int start = (child.StartTime - 1) * CSData.Beat;
                int duration = child.Duration * CSData.Beat;
                // With Beat 10, StartTime 3, Duration 2 and PatternTime 25, start is 5 and
                // duration stays 20. At 45, start is 0 and duration 5. At 55 the duration is -5,
                // so the child is skipped.
                if (!child.DeepBinding && Controller != null)
                {
                    // On the pattern's clock: the part of the child's window still ahead.
                    int now = Controller.PatternTime;
                    start = Mathf.Max(0, child.StartTime * CSData.Beat - now);
                    duration -= Mathf.Max(0, now - child.StartTime * CSData.Beat);
                    if (duration <= 0)
                    {
                        continue;
                    }
                }
                CSEmitterController.Create(Controller, CSData, child, obj, start, duration);
            }
            return obj;
        }

        void SetSprite(BaseObject obj)
        {
            // With an empty name the object keeps whatever sprite it already has.
            if (!string.IsNullOrEmpty(TextureName))
            {
                obj.TxtureObject = SpriteManager.Instance.GetSprite(TextureName);
            }
        }

        /// <summary>
        /// A pooled bullet, or for the textures of the special bullets their own kind.
        /// </summary>
        BaseObject_CS CreateBullet()
        {
            // A null name is treated as empty, so the StartsWith checks below cannot fail on it.
            string name = TextureName ?? string.Empty;
            if (name == "ButterFly")
            {
                // The butterfly bullet is returned without SetSprite and keeps its own sprite.
                return ObjectManager.Instance.Generate_Bullet(BulletType.ButterFly);
            }
            BaseObject_CS bullet;
            if (name.StartsWith("bulletFire"))
            {
                bullet = ObjectManager.Instance.Generate_Bullet(BulletType.FireBall);
            }
            else if (name.StartsWith("thunderBall"))
            {
                bullet = ObjectManager.Instance.Generate_Bullet(BulletType.ThunderBall);
            }
            else if (name.StartsWith("SwordWave"))
            {
                bullet = ObjectManager.Instance.Generate_Bullet(BulletType.SwordWave);
            }
            else if (ObjectManager.Instance.Cathe_Bullet.Count > 0)
            {
                // A pooled bullet was hidden and parked by its Dispose, so it is flagged for
                // repositioning and enabled again before use.
                bullet = ObjectManager.Instance.Cathe_Bullet.Dequeue();
                bullet.PositionChanged = true;
                bullet.SetEnable(true);
            }
            else
            {
                // A new bullet is generated only when the pool is empty.
                bullet = ObjectManager.Instance.Generate_ObjectCS(CSObjectType.Bullet);
            }
            SetSprite(bullet);
            return bullet;
        }

        /// <summary>
        /// The enemy kind is told by its texture name; any other name is a plain enemy showing
        /// that sprite.
        /// </summary>
        BaseObject_CS CreateEnemy(EmitterEnemy d)
        {
            // Each enemy is a new copy of the base object, with the component for its kind added
            // below.
            GameObject gameObj = Instantiate(ObjectManager.Instance.BaseObject);
            string name = TextureName ?? string.Empty;
            // Default becomes 0 and every other enemy colour is shifted down by one, so an enum
            // value of 3 becomes 2.
            byte color = (byte)(d.EnemyColorType == ColorTypeEnemy.Default ? 0 : (int)d.EnemyColorType - 1);
            BaseEnemyPlane_Touhou enemy;
            if (name.StartsWith("EnemyFive"))
            {
                EnemyPlane_Five five = gameObj.AddComponent<EnemyPlane_Five>();
                five.SetEnemyType(color);
                enemy = five;
            }
            else if (name.StartsWith("EnemyJewel"))
            {
                EnemyPlane_Jewel jewel = gameObj.AddComponent<EnemyPlane_Jewel>();
                jewel.SetEnemyType(color);
                enemy = jewel;
            }
            else if (name.StartsWith("EnemyMaoYu"))
            {
                EnemyPlane_TouhouMaoYu maoYu = gameObj.AddComponent<EnemyPlane_TouhouMaoYu>();
                maoYu.SetEnemyType(color);
                enemy = maoYu;
            }
            else if (name.StartsWith("EnemyGhost"))
            {
                enemy = gameObj.AddComponent<EnemyPlane_TouhouGhost>();
                enemy.ColorType = color;
            }
            else if (name.StartsWith("BossDarkWisper"))
            {
                enemy = gameObj.AddComponent<EnemyPlane_DarkWisper>();
                enemy.ColorType = color;
            }
            else if (name.StartsWith("Pillar_"))
            {
                EnemyPlane_Pillar pillar = gameObj.AddComponent<EnemyPlane_Pillar>();
                // The text after the 7-character "Pillar_" prefix is parsed as the type, so
                // "Pillar_2" gives 2; Stone_ below works the same way after 6 characters.
                pillar.SetEnemyType(byte.Parse(name.Substring(7)));
                enemy = pillar;
            }
            else if (name.StartsWith("Stone_"))
            {
                EnemyPlane_Stone stone = gameObj.AddComponent<EnemyPlane_Stone>();
                stone.SetEnemyType(byte.Parse(name.Substring(6)));
                enemy = stone;
            }
            else
            {
                enemy = gameObj.AddComponent<EnemyPlane_TouhouNormal>();
                enemy.SetEnemyType(name, color);
            }
            enemy.HealthPoint = d.EnemyHP;
            enemy.RedCount = d.RedItem;
            enemy.BlueCount = d.BlueItem;
            enemy.GoldCount = d.GoldItem;
            enemy.BackFire = d.BackFire;
            enemy.ClearRadius = d.ClearRadius;
            // All emitted enemies share a hit radius of 16, whatever their kind.
            enemy.Region = 16;
            return enemy;
        }

        /// <summary>
        /// The data's colour classes start with Default, the game's with Grey; Default takes the
        /// colour of the game's first class.
        /// </summary>
        static byte BulletColorOf(EmitterBullet d)
        {
            return (byte)(d.ColorType == ColorTypeBullet.Default ? 0 : (int)d.ColorType - 1);
        }
    }
}
