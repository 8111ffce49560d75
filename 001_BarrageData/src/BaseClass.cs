/*
 * Holds the properties shared by every emitter-like object: timing in beats, position, velocity
 * and acceleration with their directions in degrees, texture name, random spreads and a binding to
 * a parent ID. The attributes shape how each property appears in a property grid: Category groups
 * them, DisplayName labels them, PropertyOrder gives a sort key, Browsable(false) hides a
 * property, and the direction properties get a custom angle editor. Name is computed, not stored:
 * the EmitterType enum name followed by ID, so an ID of 3 yields that name with "3" appended.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Drawing;

namespace BarrageData
{
    /// <summary>
    /// 所有类的基类
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public class BaseClass
    {

        #region 属性

        /// <summary>
        /// 发射器的类型，协助创建发射器列表
        /// </summary>
        [Category("常规属性")]
        [DisplayName("发射器种类")]
        [Browsable(false)]
        public EmitterType EmitterType { get; set; }

        /// <summary>
        /// 发射器的名称，直接从枚举类获得
        /// </summary>
        [Category("常规属性")]
        [DisplayName("名称")]
        [PropertyOrder(-1)]
        [ReadOnly(true)]
        [Browsable(false)]
        public string Name { get { return EmitterType.ToString() + ID.ToString(); } }

        /// <summary>
        /// 在列表里的标号
        /// </summary>
        [Category("常规属性")]
        [DisplayName("ID")]
        [PropertyOrder(-1)]
        [ReadOnly(true)]
        [Browsable(true)]
        public int ID { get; set; }

        /// <summary>
        /// 标签，用于脚本中参照
        /// </summary>
        [Category("常规属性")]
        [DisplayName("标签")]
        [PropertyOrder(0)]
        [Browsable(true)]
        public string Tag { get; set; }

        /// <summary>
        /// 起始时间，单位：拍
        /// </summary>
        [Category("常规属性")]
        [DisplayName("初始时间")]
        [PropertyOrder(1)]
        [Browsable(true)]
        public int StartTime { get; set; }

        /// <summary>
        /// 持续时间，单位：拍
        /// </summary>
        [Category("常规属性")]
        [DisplayName("持续时间")]
        [PropertyOrder(2)]
        [Browsable(true)]
        public int Duration { get; set; }

        /// <summary>
        /// 发射位置
        /// </summary>
        [Category("常规属性")]
        [DisplayName("位置")]
        [PropertyOrder(3)]
        [Browsable(true)]
        public Point Position { get; set; }

        /// <summary>
        /// 弹幕初速度
        /// </summary>
        [Category("常规属性")]
        [DisplayName("速度")]
        [PropertyOrder(4)]
        [Browsable(true)]
        public float Velocity { get; set; }

        /// <summary>
        /// 速度方向，单位：度
        /// </summary>
        [Category("常规属性")]
        [DisplayName("速度方向")]
        [Description("单位：度")]
        [PropertyOrder(5)]
        [Browsable(true)]
        [Editor(typeof(PropertyGridAngleItem2), typeof(UITypeEditor))]
        public double Direction { get; set; }

        /// <summary>
        /// 加速度
        /// </summary>
        [Category("常规属性")]
        [DisplayName("加速度")]
        [PropertyOrder(6)]
        [Browsable(true)]
        public float Accelerate { get; set; }

        /// <summary>
        /// 加速度方向，单位：度
        /// </summary>
        [Category("常规属性")]
        [DisplayName("加速度方向")]
        [Description("单位：度")]
        [PropertyOrder(7)]
        [Browsable(true)]
        [Editor(typeof(PropertyGridAngleItem2), typeof(UITypeEditor))]
        public double AccDirection { get; set; }

        /// <summary>
        /// 贴图的名称
        /// </summary>
        [Category("常规属性")]
        [DisplayName("贴图名称")]
        [PropertyOrder(8)]
        [Browsable(true)]
        public virtual string TextureName { get; set; }


        /// <summary>
        /// 速度随机量
        /// </summary>
        [Category("常规属性随机量")]
        [DisplayName("速度随机量")]
        [PropertyOrder(100)]
        [Browsable(false)]
        public float RanVelocity { get; set; }

        /// <summary>
        /// 速度方向随机量，单位：度
        /// </summary>
        [Category("常规属性随机量")]
        [DisplayName("速度方向随机量")]
        [PropertyOrder(101)]
        [Browsable(false)]
        public double RanDirection { get; set; }

        /// <summary>
        /// 加速度随机量
        /// </summary>
        [Category("常规属性随机量")]
        [DisplayName("加速度随机量")]
        [PropertyOrder(102)]
        [Browsable(false)]
        public float RanAccelerate { get; set; }

        /// <summary>
        /// 加速度方向随机量，单位：度
        /// </summary>
        [Category("常规属性随机量")]
        [DisplayName("加速度方向随机量")]
        [PropertyOrder(103)]
        [Browsable(false)]
        public double RanAccDirection { get; set; }

        /// <summary>
        /// 绑定的发射器
        /// </summary>
        [Category("绑定")]
        [DisplayName("父ID")]
        [Description("绑定发射器的ID")]
        [PropertyOrder(1000)]
        [Browsable(true)]
        public int BindingID { get; set; }

        /// <summary>
        /// 是否使用独立时间轴
        /// </summary>
        [Category("绑定")]
        [DisplayName("使用独立时间轴")]
        [PropertyOrder(1001)]
        [Browsable(true)]
        public bool DeepBinding { get; set; }

        #endregion

        /// <summary>
        /// Each default is set here rather than left at the type default. A new object therefore
        /// starts with these values until a caller or the property grid changes them.
        /// </summary>
        public BaseClass()
        {
            // Start time is counted in beats, so a new object starts at beat 1 rather than 0.
            StartTime = 1;
            // Both ID and BindingID would otherwise default to 0. Starting at -1 keeps a fresh
            // object from carrying a binding ID equal to that default ID.
            BindingID = -1;
            // New objects default to the independent timeline setting. Callers that want the
            // shared timeline must clear this flag themselves.
            DeepBinding = true;
            // Replaces Point's default of (0, 0) as the starting position.
            Position = new Point(-320, -240);
        }

        /// <summary>
        /// This is a shallow copy: value-type members such as Point are copied, and string members
        /// are shared, which is harmless because strings are immutable. Any reference-type fields a
        /// subclass adds would be shared between the original and the clone. A subclass can
        /// override this virtual method to change that behaviour.
        /// </summary>
        public virtual object Clone()
        {
            // MemberwiseClone keeps the runtime type, so a subclass instance stays a subclass
            // instance.
            return this.MemberwiseClone();
        }
    }
}
