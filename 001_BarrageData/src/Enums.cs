/*
 * Defines the option sets that the barrage data is built from: emitter kinds, angle modes, layers,
 * laser modes, colors, blend modes, affecter shapes and modes, and the parts of an event (target,
 * condition, comparison, joining logic, change mode and curve, special action). No member sets an
 * explicit value, so each enum counts from 0 in declared order, and reordering or inserting a
 * member changes the number of every member after it. Most members carry a Description attribute
 * holding a display label.
 */
using System;
using System.ComponentModel;

namespace BarrageData
{
    /// <summary> 发射器的种类 </summary>
    public enum EmitterType
    {
        /// <summary>
        /// Bullet is 0 and Affecter is 4, so this order fixes each kind's number.
        /// </summary>
        [Description("子弹")] Bullet,
        [Description("激光")] Laser,
        [Description("敌机")] Enemy,
        [Description("特效")] Effect,
        [Description("影响器")] Affecter
    }

    /// <summary> 角度的模式 </summary>
    public enum AngleMode
    {
        [Description("绝对角度")] Absolute,
        [Description("相对角度")] Relative
    }

    /// <summary> 叠放次序 </summary>
    public enum Layer
    {
        [Description("普通")] Normal,
        [Description("顶层")] Top,
        [Description("底层")] Bottom,
        [Description("背景")] BackGround
    }

    /// <summary> 激光的模式 </summary>
    public enum LaserMode
    {
        [Description("线段激光")] Straight,
        [Description("射线激光")] Radial,
        [Description("曲线激光")] Bend
    }

    /// <summary> 特效的种类 </summary>
    public enum EffectType
    {
        [Description("普通")] Normal
    }

    /// <summary> 子弹的颜色分类，Default 使用贴图本身的颜色，其余依次对应游戏的 BulletColorType </summary>
    public enum ColorTypeBullet
    {
        [Description("默认")] Default,
        /// <summary>
        /// Grey through Black have no Description, and with Default at 0 they run from 1 to 17.
        /// </summary>
        Grey, Red, Red2, Violet, Violet2, Blue, Blue2, Cyan, Cyan2,
        Green, Green2, YellowGreen, Yellow, Yellow2, Orange, White, Black
    }

    /// <summary> 敌机的颜色分类，Default 使用贴图本身的颜色，其余依次对应游戏的 EnemyColorType </summary>
    public enum ColorTypeEnemy
    {
        [Description("默认")] Default,
        /// <summary>
        /// White through Orange take the values 1 to 9 and have no Description.
        /// </summary>
        White, Red, Violet, Blue, Cyan, Green, YellowGreen, Yellow, Orange
    }

    /// <summary> 混合模式 </summary>
    public enum BlendMode
    {
        [Description("透明混合")] AlphaBlend,
        [Description("叠加")] Additive
    }

    /// <summary> 影响器的区域形状 </summary>
    public enum Shape
    {
        [Description("矩形")] Rectangle,
        [Description("椭圆")] Ellipse
    }

    /// <summary> 影响器的控制模式 </summary>
    public enum AffectMode
    {
        [Description("全影响")] All,
        [Description("影响指定ID的发射器")] ByID
    }

    /// <summary> 颜色文本的格式，名称即文本的前缀 </summary>
    public enum ColorFormat
    {
        /// <summary>
        /// NamedColor is 0 and ARGBColor is 1; neither has a Description, so the member name is the
        /// only text each one carries.
        /// </summary>
        NamedColor,
        ARGBColor
    }

    /// <summary> 事件作用的对象 </summary>
    public enum EventType
    {
        [Description("发射器")] Emitter,
        [Description("子弹")] Bullet,
        [Description("影响器")] Affecter
    }

    /// <summary> 事件的条件类型 </summary>
    public enum Condition
    {
        [Description("当前帧")] Time,
        [Description("X坐标")] X,
        [Description("Y坐标")] Y
    }

    /// <summary> 比较符 </summary>
    public enum Operator
    {
        /// <summary>
        /// Greater is 0, Equal is 1 and Less is 2; the Description holds the symbol itself rather
        /// than a word.
        /// </summary>
        [Description(">")] Greater,
        [Description("=")] Equal,
        [Description("<")] Less
    }

    /// <summary> 两个条件之间的逻辑符，none 表示只用条件1 </summary>
    public enum BoolOperator
    {
        /// <summary>
        /// none is 0, so a BoolOperator field left at its default uses condition 1 alone.
        /// </summary>
        [Description("")] none,
        [Description("且")] and,
        [Description("或")] or
    }

    /// <summary> 变化模式（0变化到、1增加、2减少） </summary>
    public enum ChangeMode
    {
        [Description("变化到")] ChangeTo,
        [Description("增加")] Increase,
        [Description("减少")] Decrease
    }

    /// <summary> 变化曲线（0正比、1固定、2正弦） </summary>
    public enum ChangeType
    {
        [Description("正比")] Proportional,
        [Description("固定")] Fixed,
        [Description("正弦")] Sine
    }

    /// <summary> 执行器的特殊操作 </summary>
    public enum EventSpecial
    {
        /// <summary>
        /// none is 0 and is what an EventSpecial field holds when it is not set; like
        /// BoolOperator.none, its Description is empty.
        /// </summary>
        [Description("")] none,
        [Description("额外发射")] Emit,
        [Description("消除")] Remove
    }
}
