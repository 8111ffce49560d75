/*
 * A curved laser bullet whose body is the trail of recent positions in LastPoints, drawn by a
 * separate BendLaserMesh instead of ghost sprites. Init detaches and configures the mesh,
 * optionally spawns a star object as the glowing head, and emits its own scaled beginning effect.
 * Ctrl then moves that head to the front of the trail each tick and updates it by hand. Removal
 * waits until both ends of the trail have left the padded play area; while reflections remain, the
 * laser instead bounces off the flagged edges.
 */
using System;
using UnityEngine;
namespace Shooting.Planes.Bullet
{
    [System.Serializable]
    /// <summary>
    /// 曲线激光弹
    /// </summary>
    public class Bullet_BendLaser : BaseBullet_Touhou
    {
        public BendLaserMesh laserMesh;
        public bool LaserHead;
        int HeadTransparent;
        /// <summary>
        /// The star used as the laser tip when LaserHead is set. It is created in Init, moved and
        /// updated in Ctrl, and disposed in Dispose.
        /// </summary>
        BaseObject Head;
        public Bullet_BendLaser()
        {

        }
        public override void Init()
        {
            // The mesh becomes a root object, so it does not follow this bullet's transform.
            laserMesh.transform.SetParent(null);
            // base.Init runs with BeginningEffect turned off. The saved value is then restored so
            // the block at the end of Init spawns this laser's own effect instead.
            bool a = this.BeginningEffect;
            base.BeginningEffect = false;
            base.Init();
            base.BeginningEffect = a;
            this.Region = 2f;
            this.HiRes = false;
            laserMesh.KeyPoints = LastPoints;
            laserMesh.Transparent = this.Transparent;
            laserMesh.ColorType = this.ColorType;
            // Mesh width follows the length factor: ScaleLength 1 gives 16 units.
            laserMesh.Width = ScaleLength * 16f;
            if (LaserHead) {
                Head = ObjectManager.Instance.Generate_BaseObj("ParticleStar1_" + ColorType.ToString(), GamePosition, 0, 0);
                Head.AngularVelocityDegree = 5f;
                Head.Active = true;
                Head.Scale = 0.4f;
                // MyStart here pairs with the MyUpdate call in Ctrl, which drives the head each
                // tick.
                Head.MyStart();
            }
            if (this.BeginningEffect && this.SpriteSet)
            {
                BaseEffect effect = ObjectManager.Instance.Generate_BeginBullet(GamePosition, (int)ColorType, SizeValue, Scale,Active);
                effect.Scale = 0.5f * ScaleLength;
                // The effect lasts as many ticks as the Length passed to SetType.
                effect.LifeTime = GhostingCount;
            }
        }
        /// <summary>
        /// 为曲线激光赋值
        /// </summary>
        /// <param name="Length"></param>
        /// <param name="ColorType">0-15</param>
        public void SetType(int Length,byte ColorType)
        {
            this.ColorType = ColorType;
            // Length is stored as GhostingCount, which Init also uses as the beginning effect's
            // lifetime.
            GhostingCount = Length;
        }
        public override void Ctrl()
        {
            base.Ctrl();
            if (Time % 8 == 0)
            {
                // Grazed is cleared on ticks 0, 8, 16 and so on, so grazing the laser can count
                // again later.
                Grazed = false;
            }
            if (LaserHead)
            {
                HeadTransparent = Ran.Next(150f, 255f); 
                // The star sits on LastPoints[1], and its alpha flickers between 0.5 and 1.
                Head.GamePosition = LastPoints[1];
                Head.UnityColor = new Color(1, 1, 1, 0.5f + 0.5f * Ran.NextSingle());
                Head.MyUpdate();
            }
        }
        public override bool OutBoundary()
        {
            // A LifeTime of 0 means there is no time limit.
            if (LifeTime != 0 && Time > LifeTime)
            {
                return true;
            }
            if (Reflect <= 0)
            {
                // With Protect100 set, the laser cannot leave during its first 100 ticks.
                if (Time < 100 && Protect100)
                {
                    return false;
                }
                int tmp;
                // The margin is twice OutsideRegion*Scale, with a floor of 20. At Scale 1,
                // OutsideRegion 4 gives 20 and OutsideRegion 16 gives 32.
                if (OutsideRegion * Scale * 2 < 20)
                {
                    tmp = 20;
                }
                else
                {
                    tmp = (int)(OutsideRegion * Scale * 2);
                }
                int XMin = (int)BoundRect.xMin - tmp;
                int XMax = (int)BoundRect.xMax + tmp;
                int YMin = (int)BoundRect.yMin - tmp;
                int YMax = (int)BoundRect.yMax + tmp;
                // While the interface is partly transparent and the play area is narrower than the
                // window, the horizontal limits widen to the full window width centred on 0.
                if (StageData.InterfaceTrans < 255)
                {
                    if (BoundRect.width < GlobalDataPackage.WindowWidth)
                    {
                        XMin = -GlobalDataPackage.WindowWidth / 2;
                        XMax = GlobalDataPackage.WindowWidth / 2;
                    }
                }
                // The laser survives while either its last trail point or its current position is
                // inside the padded area, so the tail is not cut off when the head exits.
                if (XMin < LastPoints[LastPoints.Length - 1].x && LastPoints[LastPoints.Length - 1].x < XMax && YMin < LastPoints[LastPoints.Length - 1].y && LastPoints[LastPoints.Length - 1].y < YMax)
                {
                    return false;
                }
                if (XMin < GamePosition.x && GamePosition.x < XMax && YMin < GamePosition.y && GamePosition.y < YMax)
                {
                    return false;
                }
                return true;
            }
            // In reflect mode the margin is 5 units, and the laser is never removed by this
            // branch.
            int tmp2 = 5;
            int XMin2 = (int)BoundRect.xMin - tmp2;
            int XMax2 = (int)BoundRect.xMax + tmp2;
            int YMin2 = (int)BoundRect.yMin - tmp2;
            int YMax2 = (int)BoundRect.yMax + tmp2;
            // ReflectEdges bits are 4 for left, 8 for right, 1 for low y and 2 for high y. A
            // horizontal bounce maps Direction to PI - Direction (0 becomes PI), and a vertical
            // bounce negates it. Each bounce uses up one Reflect; at 0 the removal branch above
            // takes over.
            if ((GamePosition.x < XMin2 && ((int)ReflectEdges & 4) != 0) || (GamePosition.x >= XMax2 && ((int)ReflectEdges & 8) != 0))
            {
                Reflect--;
                Direction = Direction - 2 * (Direction - Mathf.PI / 2);
            }
            if ((GamePosition.y < YMin2 && ((int)ReflectEdges & 1) != 0) || (GamePosition.y > YMax2 && ((int)ReflectEdges & 2) != 0))
            {
                Reflect--;
                Direction = -Direction;
            }
            return false;
        }
        public override bool HitCheck(BaseObject Target, float Radius)
        {
            // Only points 3 to Length-4 are tested, skipping three at each end, so a trail of
            // fewer than seven points never hits.
            for (int i = 3; i < LastPoints.Length - 3; i++)
            {
                Vector2 Point = LastPoints[i];
                // These box tests reject far points cheaply before the square root.
                if (Point.y + Radius * ScaleLength < Target.GamePosition.y - Target.Scale * Target.Region)
                {
                    continue;
                }
                if (Point.y - Radius * ScaleLength > Target.GamePosition.y + Target.Scale * Target.Region)
                {
                    continue;
                }
                if (Point.x + Radius * ScaleLength < Target.GamePosition.x - Target.Scale * Target.Region)
                {
                    continue;
                }
                if (Point.x - Radius * ScaleLength > Target.GamePosition.x + Target.Scale * Target.Region)
                {
                    continue;
                }
                float Distance = Mathf.Sqrt((Point.x - Target.GamePosition.x) * (Point.x - Target.GamePosition.x) + (Point.y - Target.GamePosition.y) * (Point.y - Target.GamePosition.y));
                // For example, with Radius 2, ScaleLength 1 and Target.Region 3, a point hits when
                // Distance is below 5.
                if (Distance - Target.Region < Radius * ScaleLength)
                {
                    return true;
                }
            }
            return false;
        }
        public override void GiveEndEffect()
        {
            // One end effect is spawned per eighth trail point: a 20-point trail gives effects at
            // points 0, 8 and 16.
            for (int i = 0; i < LastPoints.Length; i += 8)
            {
                ObjectManager.Instance.Generate_EndBullet(LastPoints[i], (int)ColorType, SizeValue, ScaleLength);
            }
        }
        public override void GiveItems()
        {
            int tmp = 5;
            int count = (int)Region / tmp;
            // One green point item is spawned per eight trail points, all at the bullet's current
            // position.
            for (int i = 0; i < LastPoints.Length; i += 8)
            {
                ObjectManager.Instance.Generate_Item(GamePosition, ItemType.GreenPoint);
            }
        }
        public override void ShowRegion()
        {
            // Draws the same points that HitCheck tests, dividing game units by 100 and flipping y
            // to place them in the world.
            for (int i = 3; i < LastPoints.Length - 3; i++)
            {
                float rotation;
                if (AngleWithDirection)
                {
                    rotation = Direction + Angle - Mathf.PI / 2;
                }
                else
                {
                    rotation = Angle - Mathf.PI / 2;
                }
                MySprite.Instance.Draw2D("Region", new Vector2(LastPoints[i].x / 100, -LastPoints[i].y / 100), Color.red, (2 * Region / MySprite.Instance.DicRegionInfos["Region"].sprite.rect.width * ScaleLength) * RenderScale, (2 * Region / MySprite.Instance.DicRegionInfos["Region"].sprite.rect.height * ScaleLength) * RenderScale, this.Mirrored, rotation);
            }
        }
        /// <summary>
        /// No ghost sprites are spawned here; the trail is shown through laserMesh.
        /// </summary>
        protected override void GenerateGhosting()
        {
            
        }
        public override void Dispose(int Index = -1)
        {
            // The mesh was unparented in Init, so it has to be destroyed explicitly.
            Destroy(laserMesh.gameObject);
            base.Dispose(Index);
            if (LaserHead)
            {
                Head.Dispose();
            }
        }
    }
}
