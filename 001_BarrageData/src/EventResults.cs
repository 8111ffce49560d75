/*
 * Lists, for each of the three event targets (emitter, bullet, affecter), the properties that an
 * event result can change. Each enum counts from 0 in declared order, so a result number only has
 * meaning together with its target's enum. The first six (X to AccDirection, 0 to 5) match across
 * all three, but after that the same number names different properties: 6 is EmitPointX for an
 * emitter, LifeTime for a bullet and HalfWidth for an affecter.
 */
using System;
using System.ComponentModel;

namespace BarrageData
{
    /// <summary> 发射器事件的结果（EventData.changename），依次对应发射器的属性 </summary>
    public enum ResultEmitter
    {
        [Description("X坐标")] X,
        [Description("Y坐标")] Y,
        [Description("速度")] Velocity,
        [Description("速度方向")] Direction,
        [Description("加速度")] Accelerate,
        [Description("加速度方向")] AccDirection,
        [Description("发射点X")] EmitPointX,
        [Description("发射点Y")] EmitPointY,
        [Description("半径")] EmitRadius,
        [Description("半径方向")] RadiusDirection,
        [Description("条数")] Way,
        [Description("周期")] Circle,
        [Description("发射角度")] EmitDirection,
        [Description("范围")] Range,
        [Description("层数")] Count,
        [Description("层差速度")] DeltaV,
        [Description("层差角度")] DeltaA,
        /// <summary>
        /// LifeTime through Angle (17 to 24) repeat the bullet's LifeTime through Angle (6 to 13),
        /// shifted by 11.
        /// </summary>
        [Description("生命时间")] LifeTime,
        [Description("宽比")] ScaleWidth,
        [Description("高比")] ScaleHeight,
        [Description("颜色R")] ColorR,
        [Description("颜色G")] ColorG,
        [Description("颜色B")] ColorB,
        [Description("透明度")] Transparent,
        [Description("朝向")] Angle,
        /// <summary>
        /// BulletVelocity through BulletAccDirection (25 to 28) are separate from the emitter's own
        /// Velocity through AccDirection (2 to 5).
        /// </summary>
        [Description("粒子速度")] BulletVelocity,
        [Description("粒子速度方向")] BulletDirection,
        [Description("粒子加速度")] BulletAccelerate,
        [Description("粒子加速度方向")] BulletAccDirection,
        [Description("横比")] ScaleX,
        [Description("纵比")] ScaleY,
        [Description("反弹次数")] Reflect,
        /// <summary>
        /// TextureName is 32, the last of the 33 emitter results.
        /// </summary>
        [Description("贴图")] TextureName
    }

    /// <summary> 子弹事件的结果（EventData.changename），依次对应子弹的属性 </summary>
    public enum ResultBullet
    {
        [Description("X坐标")] X,
        [Description("Y坐标")] Y,
        [Description("速度")] Velocity,
        [Description("速度方向")] Direction,
        [Description("加速度")] Accelerate,
        [Description("加速度方向")] AccDirection,
        [Description("生命时间")] LifeTime,
        [Description("宽比")] ScaleWidth,
        [Description("高比")] ScaleHeight,
        [Description("颜色R")] ColorR,
        [Description("颜色G")] ColorG,
        [Description("颜色B")] ColorB,
        [Description("透明度")] Transparent,
        [Description("朝向")] Angle,
        [Description("横比")] ScaleX,
        [Description("纵比")] ScaleY,
        /// <summary>
        /// OutBound, UnRemoveable and Affect (16 to 18) exist only for bullets, so the bullet's
        /// Reflect and TextureName sit at 19 and 20 instead of directly following ScaleY as they do
        /// in the emitter list.
        /// </summary>
        [Description("出屏即消")] OutBound,
        [Description("无敌")] UnRemoveable,
        [Description("受影响器影响")] Affect,
        [Description("反弹次数")] Reflect,
        [Description("贴图")] TextureName
    }

    /// <summary> 影响器事件的结果（EventData.changename），依次对应影响器的属性 </summary>
    public enum ResultAffecter
    {
        [Description("X坐标")] X,
        [Description("Y坐标")] Y,
        [Description("速度")] Velocity,
        [Description("速度方向")] Direction,
        [Description("加速度")] Accelerate,
        [Description("加速度方向")] AccDirection,
        /// <summary>
        /// HalfWidth and HalfHeight are 6 and 7, the affecter's last two results.
        /// </summary>
        [Description("半宽")] HalfWidth,
        [Description("半高")] HalfHeight
    }
}
