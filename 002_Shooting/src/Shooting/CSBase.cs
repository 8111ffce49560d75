/*
 * Declares the Shooting namespace's type tags for object kinds, bullet shapes and item drops.
 * Shooting.Planes.CS adds what an emitter spawns and the enemy kinds.
 */
using UnityEngine;
using Shooting;

namespace Shooting
{
    //对象类型。
    public enum CSObjectType
    {
        BaseObject,
        Emitter,
        Bullet,
        StraightLaser,
        RadialLaser,
        BendLaser,
        Effcet,
        Affecter,
        CSEmitterController
    }
    public enum BulletType
    {
        Normal,
        ButterFly,
        SwordWave,
        ThunderBall,
        FireBall,
        Bullet_Touhou_01
    }
    /// <summary>
    /// Items fall into point pickups, gold, experience, and life or spell items, with blank lines
    /// separating the groups.
    /// </summary>
    public enum ItemType
    {
        RedPoint,
        BluePoint,
        RedPointBig,
        GreenPoint,

        Gold,
        GoldSmall,

        Exp,

        LifeItem,
        SpellItem
    }
}


namespace Shooting.Planes.CS
{
    /// <summary>
    /// An emitter can produce more than bullets and three kinds of laser: it can also produce
    /// enemies, effects and background.
    /// </summary>
    public enum EmitterMode
    {
        Bullet,
        StraightLaser,
        RadialLaser,
        BendLaser,
        Enemy,
        Effect,
        Background
    }
    public enum EnemyType
    {
        Small,
        Big,
        Ghost,
        MaoYu,
        YYY
    }
}
