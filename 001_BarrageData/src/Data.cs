/*
 * Defines the editable data for barrage emitters: an Affecter, a bullet emitter base with laser,
 * effect and enemy variants derived from it, and a small image record. EmitterBullet holds the
 * full set of emitter and particle settings. Each subclass lets the base constructor fill in
 * defaults, then sets its own EmitterType and any changed defaults in its own constructor.
 * Subclasses override TextureName to attach their own texture editor, and re-declare inherited
 * virtual properties only to hide them from a PropertyGrid with Browsable(false).
 * System.ComponentModel attributes control how a PropertyGrid groups, labels and edits each
 * property, while XmlIgnore and XmlElement decide what XmlSerializer writes. Clone copies through
 * base.Clone and then replaces the list-valued properties with new lists, so the copy and the
 * source do not share those list instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Xml;
using System.Drawing.Design;
using System.Drawing;
using System.Xml.Serialization;
using System.Drawing.Imaging;

namespace BarrageData
{
    #region 发射器数据章节

    /// <summary> 发射器 </summary>
    [Serializable]
    public class Affecter : BaseClass
    {
        #region 匿名属性
        /// <summary>
        /// Affecter derives straight from BaseClass rather than EmitterBullet, so it has none of
        /// the emitter or particle settings. This override only hides the texture field from the
        /// grid: Browsable(false) removes a property from a PropertyGrid, but XmlSerializer still
        /// writes it.
        /// </summary>
        [Browsable(false)]
        public override string TextureName { get; set; }
        #endregion
        #region 属性

        /// <summary>
        /// Event groups that act on the affecter itself; the constructor creates the list empty,
        /// and Clone rebuilds it item by item.
        /// </summary>
        [System.ComponentModel.Category("事件")]
        [System.ComponentModel.DisplayName("影响器事件")]
        [PropertyOrder(0)]
        public List<EventGroup_Affecter> EventGroupList { get; set; }
        /// <summary>
        /// Bullet event groups, kept apart from the affecter's own events; order number 1 puts it
        /// right after EventGroupList in the same category.
        /// </summary>
        [System.ComponentModel.Category("事件")]
        [System.ComponentModel.DisplayName("控制子弹事件")]
        [PropertyOrder(1)]
        public List<EventGroup_Bullet> SubEventGroupList { get; set; }

        /// <summary>
        /// Half extents of the affected area: with the constructor's defaults of 100 and 100, the
        /// area spans 200 by 200 units around the affecter.
        /// </summary>
        [System.ComponentModel.Category("影响器")]
        [System.ComponentModel.DisplayName("半宽")]
        public int HalfWidth { get; set; }
        [System.ComponentModel.Category("影响器")]
        [System.ComponentModel.DisplayName("半高")]
        public int HalfHeight { get; set; }
        [System.ComponentModel.Category("影响器")]
        [System.ComponentModel.DisplayName("影响区域形状")]
        public Shape AreaShape { get; set; }
        /// <summary>
        /// AffectType and CtrlID are stored independently; nothing in this class checks one against
        /// the other, so CtrlID keeps its value in every mode.
        /// </summary>
        [System.ComponentModel.Category("影响器")]
        [System.ComponentModel.DisplayName("控制模式")]
        [Description("全影响 / 影响指定ID的发射器")]
        public AffectMode AffectType { get; set; }
        [System.ComponentModel.Category("影响器")]
        [System.ComponentModel.DisplayName("影响ID")]
        [Description("仅在“影响ID”模式下有效")]
        public int CtrlID { get; set; }

        #endregion
        #region 构造函数
        /// <summary>
        /// Both lists start empty rather than null, which Clone needs because it enumerates them.
        /// Duration is a BaseClass member, set here to 2000.
        /// </summary>
        public Affecter()
        {
            EmitterType = BarrageData.EmitterType.Affecter;
            EventGroupList =new List<EventGroup_Affecter>();
            SubEventGroupList = new List<EventGroup_Bullet>();
            HalfWidth = 100;
            HalfHeight = 100;
            Duration = 2000;
        }
        #endregion
        #region 克隆
        /// <summary>
        /// Copies through base.Clone, whose result must be an Affecter or the cast throws
        /// InvalidCastException. It then gives the copy new lists filled with each group's own
        /// Clone, so adding or removing groups on the copy leaves the original's lists untouched.
        /// For example, an affecter with two affecter groups and no bullet groups yields a clone
        /// with a new two-item EventGroupList and a new empty SubEventGroupList.
        /// </summary>
        public override object Clone()
        {
            Affecter e = (Affecter)base.Clone();
            e.EventGroupList = new List<EventGroup_Affecter>();
            foreach (EventGroup_Affecter item in EventGroupList)
                e.EventGroupList.Add((EventGroup_Affecter)item.Clone());
            e.SubEventGroupList = new List<EventGroup_Bullet>();
            foreach (EventGroup_Bullet item in SubEventGroupList)
                e.SubEventGroupList.Add((EventGroup_Bullet)item.Clone());
            return e;
        }
        #endregion
    }
    /// <summary> 发射器-激光 </summary>
    [Serializable]
    public class EmitterLaser : EmitterBullet
    {
        #region 匿名属性
        /// <summary>
        /// Re-declared to attach the laser texture editor. PropertyOrder 8 matches the base
        /// declaration, so the field keeps its place under 常规属性.
        /// </summary>
        [System.ComponentModel.Category("常规属性")]
        [System.ComponentModel.DisplayName("贴图名称")]
        [Browsable(true)]
        [PropertyOrder(8)]
        [Editor(typeof(PropertyGridLaserTextureItem), typeof(UITypeEditor))]
        public override string TextureName { get; set; }
        #endregion
        #region 隐藏属性
        /// <summary>
        /// Each hidden override only adds Browsable(false); the property is still an ordinary
        /// read/write auto-property that XmlSerializer writes and the base constructor assigns
        /// through virtual dispatch, but the grid no longer shows it for lasers.
        /// </summary>
        [Browsable(false)]
        public override double Angle { get; set; }
        [Browsable(false)]
        public override bool Ghosting { get; set; }
        [Browsable(false)]
        public override int GhostingCount { get; set; }
        [Browsable(false)]
        public override float ScaleWidth { get; set; }
        [Browsable(false)]
        public override float ScaleHeight { get; set; }
        [Browsable(false)]
        public override bool ScaleWidthEqualsScaleHeight { get; set; }
        [Browsable(false)]
        public override bool AngleFollowsDirection { get; set; }
        [Browsable(false)]
        public override int VisualSize { get; set; }
        #endregion
        #region 属性 
        /// <summary>
        /// EnumConverter makes the grid offer the LaserMode values as a drop-down list. The
        /// constructor does not set Mode, so a new laser starts at the enum's zero value.
        /// </summary>
        [System.ComponentModel.Category("激光")]
        [System.ComponentModel.DisplayName("模式")]
        [Browsable(true)]
        [Description("线段激光 / 射线激光 / 曲线激光")]
        [PropertyOrder(0)]
        [TypeConverter(typeof(EnumConverter))]
        public LaserMode Mode { get; set; }
        /// <summary>
        /// The constructor does not set this, so a new laser starts with false.
        /// </summary>
        [System.ComponentModel.Category("激光")]
        [System.ComponentModel.DisplayName("带头")]
        [Description("是否带激光头")]
        [Browsable(true)]
        [PropertyOrder(1)]
        public bool LaserHead { get; set; }
        /// <summary>
        /// Defaults to 100 from the constructor; the setter accepts any int, zero and negatives
        /// included.
        /// </summary>
        [System.ComponentModel.Category("激光")]
        [System.ComponentModel.DisplayName("长度")]
        [Description("长度即关键点的数量")]
        [Browsable(true)]
        [PropertyOrder(2)]
        public int Length { get; set; }
        #endregion
        #region 构造函数
        /// <summary>
        /// Runs after the EmitterBullet constructor, so its assignments win: EmitterType changes
        /// from Bullet to Laser and EndingEffect from true to false. Every other base default, such
        /// as Duration 2000, LifeTime 2000 and BulletVelocity 3, stays as the base set it.
        /// </summary>
        public EmitterLaser()
            : base()
        {
            EmitterType = BarrageData.EmitterType.Laser;
            this.Length = 100;
            EndingEffect = false;
        }
        #endregion
    }
    /// <summary> 发射器-特效 </summary>
    [Serializable]
    public class EmitterEffect : EmitterBullet
    {
        #region 匿名属性
        /// <summary>
        /// Same slot and category as the base TextureName, but with the effect texture editor.
        /// </summary>
        [System.ComponentModel.Category("常规属性")]
        [System.ComponentModel.DisplayName("贴图名称")]
        [PropertyOrder(8)]
        [Browsable(true)]
        [Editor(typeof(PropertyGridEffectTextureItem), typeof(UITypeEditor))]
        public override string TextureName { get; set; }
        #endregion
        #region 隐藏属性
        /// <summary>
        /// Hides sound, off-screen removal, invincibility, affecter influence, motion link,
        /// reflection, hit region and visual size. The hidden values still exist and are
        /// serialized; for example, OutBound and Affect stay true from the base constructor.
        /// </summary>
        [Browsable(false)]
        public override bool SpecifySE { get; set; }
        [Browsable(false)]
        public override string SoundName { get; set; }
        [Browsable(false)]
        public override bool OutBound { get; set; }
        [Browsable(false)]
        public override bool UnRemoveable { get; set; }
        [Browsable(false)]
        public override bool Affect { get; set; }
        [Browsable(false)]
        public override bool MotionLink { get; set; }
        [Browsable(false)]
        public override int Reflect { get; set; }
        [Browsable(false)]
        public override System.Windows.Forms.AnchorStyles ReflectEdges { get; set; }
        [Browsable(false)]
        public override float Region { get; set; }
        [Browsable(false)]
        public override int VisualSize { get; set; }
        #endregion
        #region 属性 
        /// <summary>
        /// A separate property from EmitterLaser.Mode, of type EffectType. The two share only the
        /// name, not a base declaration, so code must cast to the concrete type to reach either
        /// one.
        /// </summary>
        [System.ComponentModel.Category("特效")]
        [System.ComponentModel.DisplayName("特效种类")]
        [Browsable(true)]
        [TypeConverter(typeof(EnumConverter))]
        public EffectType Mode { get; set; }
        #endregion
        #region 构造函数
        /// <summary>
        /// Changes only EmitterType. Every other value, visible or hidden, keeps the EmitterBullet
        /// default.
        /// </summary>
        public EmitterEffect()
            : base()
        {
            EmitterType = BarrageData.EmitterType.Effect;
        }
        #endregion
    }
    /// <summary> 发射器-敌机 </summary>
    [Serializable]
    public class EmitterEnemy : EmitterBullet
    {
        #region 匿名属性
        /// <summary>
        /// Same slot and category as the base TextureName, but with the enemy texture editor.
        /// </summary>
        [System.ComponentModel.Category("常规属性")]
        [System.ComponentModel.DisplayName("贴图名称")]
        [PropertyOrder(8)]
        [Browsable(true)]
        [Editor(typeof(PropertyGridEnemyTextureItem), typeof(UITypeEditor))]
        public override string TextureName { get; set; }
        #endregion
        #region 隐藏属性
        /// <summary>
        /// Hides sound settings, the bullet colour class and visual size. ColorType is still set to
        /// ColorTypeBullet.Default by the base constructor and is still serialized, while
        /// EnemyColorType takes its place in the grid.
        /// </summary>
        [Browsable(false)]
        public override bool SpecifySE { get; set; }
        [Browsable(false)]
        public override string SoundName { get; set; }
        [Browsable(false)]
        public override ColorTypeBullet ColorType { get; set; }
        [Browsable(false)]
        public override int VisualSize { get; set; }
        #endregion
        #region 属性 
        /// <summary>
        /// Set to ColorTypeEnemy.Default by the constructor; EnumConverter supplies the grid's
        /// drop-down list.
        /// </summary>
        [System.ComponentModel.Category("敌机")]
        [System.ComponentModel.DisplayName("颜色类型")]
        [PropertyOrder(0)]
        [Browsable(true)]
        [TypeConverter(typeof(EnumConverter))]
        public ColorTypeEnemy EnemyColorType { get; set; }        
        /// <summary>
        /// Defaults to 5 from the constructor; the setter accepts any int, so zero or negative
        /// values are stored as given.
        /// </summary>
        [System.ComponentModel.Category("敌机")]
        [System.ComponentModel.DisplayName("敌机血量")]
        [PropertyOrder(1)]
        [Browsable(true)]
        public int EnemyHP { get; set; }
        /// <summary>
        /// The item counts RedItem, BlueItem and GoldItem are not set by the constructor, so each
        /// starts at 0.
        /// </summary>
        [System.ComponentModel.Category("敌机")]
        [System.ComponentModel.DisplayName("红点数")]
        [PropertyOrder(2)]
        [Browsable(true)]
        public int RedItem { get; set; }
        [System.ComponentModel.Category("敌机")]
        [System.ComponentModel.DisplayName("蓝点数")]
        [PropertyOrder(3)]
        [Browsable(true)]
        public int BlueItem { get; set; }
        [System.ComponentModel.Category("敌机")]
        [System.ComponentModel.DisplayName("金币数")]
        [PropertyOrder(4)]
        [Browsable(true)]
        public int GoldItem { get; set; }
        /// <summary>
        /// BackFire starts false and ClearRadius starts at 0; neither is touched by the
        /// constructor.
        /// </summary>
        [System.ComponentModel.Category("敌机")]
        [System.ComponentModel.DisplayName("背后火焰")]
        [PropertyOrder(5)]
        [Browsable(true)]
        public bool BackFire { get; set; }
        [System.ComponentModel.Category("敌机")]
        [System.ComponentModel.DisplayName("消弹半径")]
        [PropertyOrder(6)]
        [Browsable(true)]
        public int ClearRadius { get; set; }
        #endregion
        #region 构造函数
        /// <summary>
        /// Runs after the EmitterBullet constructor: EmitterType becomes Enemy, EnemyHP 5 and
        /// EnemyColorType Default, and all bullet defaults such as Duration 2000 remain.
        /// </summary>
        public EmitterEnemy()
            : base()
        {
            EmitterType = BarrageData.EmitterType.Enemy;
            EnemyHP = 5;
            EnemyColorType = ColorTypeEnemy.Default;
        }
        #endregion
    }
      
    /// <summary> 发射器-子弹 </summary>
    [Serializable]
    public class EmitterBullet : BaseClass
    {
        #region 匿名属性
        /// <summary>
        /// Base declaration with the bullet texture editor. Each subclass overrides it with the
        /// same order number to swap in its own editor.
        /// </summary>
        [System.ComponentModel.Category("常规属性")]
        [System.ComponentModel.DisplayName("贴图名称")]
        [PropertyOrder(8)]
        [Editor(typeof(PropertyGridBulletTextureItem), typeof(UITypeEditor))]
        [Browsable(true)]
        public override string TextureName { get; set; }
        #endregion
        #region 属性

        /// <summary>
        /// Emitter event groups; created empty by the constructor and rebuilt item by item in
        /// Clone.
        /// </summary>
        [System.ComponentModel.Category("事件")]
        [System.ComponentModel.DisplayName("发射器事件")]
        [PropertyOrder(0)]
        [Browsable(true)]
        public List<EventGroup_Emitter> EventGroupList { get; set; }
        /// <summary>
        /// Computed from EventGroupList.Count on every read and has no setter, so XmlSerializer
        /// skips it and the grid shows it as read-only. Reading it needs a non-null list, which the
        /// constructor supplies.
        /// </summary>
        [System.ComponentModel.Category("事件")]
        [System.ComponentModel.DisplayName("发射器事件数量")]
        [PropertyOrder(1)]
        [Browsable(true)]
        public int EventGroupCount
        {
            get
            {
                return EventGroupList.Count;
            }
        }
        /// <summary>
        /// Event groups handed to emitted particles; created empty and rebuilt in Clone the same
        /// way as EventGroupList.
        /// </summary>
        [System.ComponentModel.Category("事件")]
        [System.ComponentModel.DisplayName("粒子事件")]
        [PropertyOrder(2)]
        [Browsable(true)]
        public List<EventGroup_Bullet> BulletEventGroupList { get; set; }
        /// <summary>
        /// Read-only count of BulletEventGroupList, computed on each read; like EventGroupCount, it
        /// is not serialized and needs a non-null list.
        /// </summary>
        [System.ComponentModel.Category("事件")]
        [System.ComponentModel.DisplayName("粒子事件数量")]
        [PropertyOrder(3)]
        [Browsable(true)]
        public int BulletEventGroupCount
        {
            get
            {
                return BulletEventGroupList.Count;
            }
        }
        /// <summary>
        /// Both binding flags start false; the constructor does not set them.
        /// </summary>
        [System.ComponentModel.Category("绑定")]
        [System.ComponentModel.DisplayName("相对方向")]
        [PropertyOrder(1002)]
        [Browsable(true)]
        public virtual bool BindWithDirection { get; set; }
        [System.ComponentModel.Category("绑定")]
        [System.ComponentModel.DisplayName("作为死尸弹")]
        [PropertyOrder(1003)]
        [Browsable(true)]
        public virtual bool DeathBinding { get; set; }
        /// <summary>
        /// The constructor sets both coordinates to MagicNum.followsEmitter rather than to a
        /// literal position.
        /// </summary>
        [System.ComponentModel.Category("发射器")]
        [System.ComponentModel.DisplayName("发射点坐标")]
        [Description("自机表示跟随自机，自身表示跟随发射器自身位置")]
        [PropertyOrder(0)]
        [Editor(typeof(PropertyGridPointItem), typeof(UITypeEditor))]
        [Browsable(true)]
        public virtual MyPoint EmitPoint{ get; set; }
        /// <summary>
        /// Starts at 0, since the constructor does not set it.
        /// </summary>
        [System.ComponentModel.Category("发射器")]
        [System.ComponentModel.DisplayName("半径")]
        [PropertyOrder(10)]
        [Browsable(true)]
        public virtual float EmitRadius { get; set; }
        [System.ComponentModel.Category("发射器")]
        [System.ComponentModel.DisplayName("半径方向")]
        [Description("单位：度，-99999表示指向自机")]
        [PropertyOrder(20)]
        [Browsable(true)]
        [Editor(typeof(PropertyGridAngleItem), typeof(UITypeEditor))]
        public virtual MyAngle RadiusDirection { get; set; }
        /// <summary>
        /// Starts false.
        /// </summary>
        [System.ComponentModel.Category("发射器")]
        [System.ComponentModel.DisplayName("　半径方向等于角度")]
        [PropertyOrder(30)]
        [Browsable(true)]
        public virtual bool RDirectionFollowsEDirection { get; set; }
        /// <summary>
        /// Way defaults to 1, Circle to 20 and Range to 360 in the constructor; none of the setters
        /// limits its range.
        /// </summary>
        [System.ComponentModel.Category("发射器")]
        [System.ComponentModel.DisplayName("条数")]
        [PropertyOrder(40)]
        [Browsable(true)]
        public virtual int Way { get; set; }
        [System.ComponentModel.Category("发射器")]
        [System.ComponentModel.DisplayName("周期")]
        [PropertyOrder(50)]
        [Browsable(true)]
        public virtual int Circle { get; set; }
        /// <summary>
        /// Defaults to a MyAngle whose Value is 90.
        /// </summary>
        [System.ComponentModel.Category("发射器")]
        [System.ComponentModel.DisplayName("发射角度")]
        [Description("单位：度，自机表示指向自机")]
        [PropertyOrder(60)]
        [Browsable(true)]
        [Editor(typeof(PropertyGridAngleItem), typeof(UITypeEditor))]
        public virtual MyAngle EmitDirection { get; set; }
        [System.ComponentModel.Category("发射器")]
        [System.ComponentModel.DisplayName("范围")]
        [Description("单位：度")]
        [PropertyOrder(70)]
        [Browsable(true)]
        public virtual double Range { get; set; }
        /// <summary>
        /// Count defaults to 1, while DeltaV and DeltaA start at 0.
        /// </summary>
        [System.ComponentModel.Category("发射器")]
        [System.ComponentModel.DisplayName("层数")]
        [PropertyOrder(80)]
        [Browsable(true)]
        public virtual int Count { get; set; }
        [System.ComponentModel.Category("发射器")]
        [System.ComponentModel.DisplayName("层差速度")]
        [PropertyOrder(90)]
        [Browsable(true)]
        public virtual float DeltaV { get; set; }
        [System.ComponentModel.Category("发射器")]
        [System.ComponentModel.DisplayName("层差角度")]
        [Description("单位：度")]
        [PropertyOrder(100)]
        [Browsable(true)]
        public virtual float DeltaA { get; set; }
        /// <summary>
        /// EnumConverter supplies the grid's drop-down list of Layer values; the constructor leaves
        /// it at the enum's zero value.
        /// </summary>
        [System.ComponentModel.Category("发射器")]
        [System.ComponentModel.DisplayName("图层")]
        [Description("叠放次序")]
        [PropertyOrder(110)]
        [Browsable(true)]
        [TypeConverter(typeof(EnumConverter))]
        public virtual Layer Layer { get; set; }
        /// <summary>
        /// Starts empty. Clone copies it with ToList, and the elements are ints, so the copy's
        /// times change independently of the source's.
        /// </summary>
        [System.ComponentModel.Category("发射器")]
        [System.ComponentModel.DisplayName("额外发射队列")]
        [Description("在这些时间点额外发射")]
        [PropertyOrder(120)]
        [Browsable(true)]
        public virtual List<int> EmitTimeList { get; set; }
        /// <summary>
        /// Computed from EmitTimeList.Count with no setter, so it is not serialized and needs a
        /// non-null list when read.
        /// </summary>
        [System.ComponentModel.Category("发射器")]
        [System.ComponentModel.DisplayName("额外发射次数")]
        [Description("额外发射队列中的数量")]
        [PropertyOrder(130)]
        [Browsable(true)]
        public virtual int EmitTimeCount
        {
            get
            {
                return EmitTimeList.Count;
            }
        }
        /// <summary>
        /// SpecifySE starts false and SoundName null. The custom converter on SoundName governs how
        /// the grid edits the name.
        /// </summary>
        [System.ComponentModel.Category("声音")]
        [System.ComponentModel.DisplayName("是否指定音效")]
        [PropertyOrder(0)]
        [Browsable(true)]
        public virtual bool SpecifySE { get; set; }
        /// <summary>
        /// Left null by the constructor.
        /// </summary>
        [System.ComponentModel.Category("声音")]
        [System.ComponentModel.DisplayName("音效文件名")]
        [PropertyOrder(1)]
        [Browsable(true)]
        [System.ComponentModel.TypeConverter(typeof(ConverterSoundNameList))]
        public virtual string SoundName { get; set; }
        #endregion

        #region 随机量属性
        /// <summary>
        /// Each random amount has an order number one above the value it varies (EmitPoint 0 then
        /// RanX 1 and RanY 2, EmitRadius 10 then RanRadius 11). The leading full-width space in
        /// each display name indents it under that value. All random amounts start at 0.
        /// </summary>
        [System.ComponentModel.Category("发射器")]
        [System.ComponentModel.DisplayName("　发射点X随机量")]
        [PropertyOrder(1)]
        [Browsable(true)]
        public virtual float RanX { get; set; }
        [System.ComponentModel.Category("发射器")]
        [System.ComponentModel.DisplayName("　发射点Y随机量")]
        [PropertyOrder(2)]
        [Browsable(true)]
        public virtual float RanY { get; set; }
        [System.ComponentModel.Category("发射器")]
        [System.ComponentModel.DisplayName("　半径随机量")]
        [PropertyOrder(11)]
        [Browsable(true)]
        public virtual float RanRadius { get; set; }
        [System.ComponentModel.Category("发射器")]
        [System.ComponentModel.DisplayName("　半径方向随机量")]
        [PropertyOrder(21)]
        [Browsable(true)]
        public virtual double RanRadiusDirection { get; set; }
        [System.ComponentModel.Category("发射器")]
        [System.ComponentModel.DisplayName("　条数随机量")]
        [PropertyOrder(41)]
        [Browsable(true)]
        public virtual int RanWay { get; set; }
        [System.ComponentModel.Category("发射器")]
        [System.ComponentModel.DisplayName("　周期随机量")]
        [PropertyOrder(51)]
        [Browsable(true)]
        public virtual int RanCircle { get; set; }
        [System.ComponentModel.Category("发射器")]
        [System.ComponentModel.DisplayName("　发射角度随机量")]
        [PropertyOrder(61)]
        [Browsable(true)]
        public virtual double RanEmitDirection { get; set; }
        [System.ComponentModel.Category("发射器")]
        [System.ComponentModel.DisplayName("　范围随机量")]
        [PropertyOrder(71)]
        [Browsable(true)]
        public virtual double RanRange { get; set; }
        #endregion
        #region 属性
        /// <summary>
        /// Defaults to 2000, the same figure as Duration.
        /// </summary>
        [System.ComponentModel.Category("粒子")]
        [System.ComponentModel.DisplayName("生命时间")]
        [PropertyOrder(0)]
        [Browsable(true)]
        public virtual int LifeTime { get; set; }
        /// <summary>
        /// ScaleWidth and ScaleHeight both default to 1. ScaleWidthEqualsScaleHeight is only a
        /// stored flag; nothing in this class keeps the two scales equal.
        /// </summary>
        [System.ComponentModel.Category("粒子")]
        [System.ComponentModel.DisplayName("宽比")]
        [PropertyOrder(10)]
        [Browsable(true)]
        public virtual float ScaleWidth { get; set; }
        [System.ComponentModel.Category("粒子")]
        [System.ComponentModel.DisplayName("高比")]
        [PropertyOrder(20)]
        [Browsable(true)]
        public virtual float ScaleHeight { get; set; }
        [System.ComponentModel.Category("粒子")]
        [System.ComponentModel.DisplayName("宽比等于高比")]
        [PropertyOrder(30)]
        [Browsable(true)]
        public virtual bool ScaleWidthEqualsScaleHeight { get; set; }
        /// <summary>
        /// Excluded from XML because XmlSerializer cannot write a Color's value through its
        /// read-only components. XmlColorType carries the value instead.
        /// </summary>
        [System.ComponentModel.Category("粒子")]
        [System.ComponentModel.DisplayName("颜色")]
        [PropertyOrder(40)]
        [XmlIgnore]
        [Browsable(true)]
        public virtual Color ColorValue { get; set; }
        [Browsable(false)]
        [XmlElement("ColorValue")]
        public virtual string XmlColorType
        {
            get
            {
                return ColorConverter.SerializeColor(ColorValue);
            }
            set
            {
                ColorValue = ColorConverter.DeserializeColor(value);
            }
        }
        /// <summary>
        /// Defaults to 255 in the constructor.
        /// </summary>
        [System.ComponentModel.Category("粒子")]
        [System.ComponentModel.DisplayName("透明度")]
        [PropertyOrder(50)]
        [Browsable(true)]
        public virtual int Transparent { get; set; }
        /// <summary>
        /// Edited with the second angle editor; it starts at 0, while AngleFollowsDirection starts
        /// true.
        /// </summary>
        [System.ComponentModel.Category("粒子")]
        [System.ComponentModel.DisplayName("朝向")]
        [PropertyOrder(60)]
        [Browsable(true)]
        [Editor(typeof(PropertyGridAngleItem2), typeof(UITypeEditor))]
        public virtual double Angle { get; set; }
        [System.ComponentModel.Category("粒子")]
        [System.ComponentModel.DisplayName("　朝向随方向改变")]
        [PropertyOrder(70)]
        [Browsable(true)]
        public virtual bool AngleFollowsDirection { get; set; }
        /// <summary>
        /// Defaults to 3.
        /// </summary>
        [System.ComponentModel.Category("粒子")]
        [System.ComponentModel.DisplayName("粒子速度")]
        [PropertyOrder(80)]
        [Browsable(true)]
        public virtual float BulletVelocity { get; set; }
        /// <summary>
        /// Hidden from the grid with no order number, but still a public read/write property, so
        /// XmlSerializer writes it. It starts at 0.
        /// </summary>
        [System.ComponentModel.Category("粒子")]
        [System.ComponentModel.DisplayName("粒子速度方向")]
        [Browsable(false)]
        public virtual double BulletDirection { get; set; }
        /// <summary>
        /// BulletAccelerate and BulletAccDirection start at 0.
        /// </summary>
        [System.ComponentModel.Category("粒子")]
        [System.ComponentModel.DisplayName("粒子加速度")]
        [PropertyOrder(90)]
        [Browsable(true)]
        public virtual float BulletAccelerate { get; set; }
        [System.ComponentModel.Category("粒子")]
        [System.ComponentModel.DisplayName("粒子加速度方向")]
        [PropertyOrder(100)]
        [Browsable(true)]
        [Editor(typeof(PropertyGridAngleItem2), typeof(UITypeEditor))]
        public virtual double BulletAccDirection { get; set; }
        /// <summary>
        /// ScaleX and ScaleY default to 1 and are stored apart from ScaleWidth and ScaleHeight.
        /// </summary>
        [System.ComponentModel.Category("粒子")]
        [System.ComponentModel.DisplayName("横比")]
        [PropertyOrder(110)]
        [Browsable(true)]
        public virtual float ScaleX { get; set; }
        [System.ComponentModel.Category("粒子")]
        [System.ComponentModel.DisplayName("纵比")]
        [PropertyOrder(120)]
        [Browsable(true)]
        public virtual float ScaleY { get; set; }        
        /// <summary>
        /// Both effects default to true; EmitterLaser turns EndingEffect off in its own
        /// constructor.
        /// </summary>
        [System.ComponentModel.Category("粒子")]
        [System.ComponentModel.DisplayName("雾化效果")]
        [PropertyOrder(130)]
        [Browsable(true)]
        public virtual bool BeginningEffect { get; set; }
        [System.ComponentModel.Category("粒子")]
        [System.ComponentModel.DisplayName("消弹效果")]
        [PropertyOrder(140)]
        [Browsable(true)]
        public virtual bool EndingEffect { get; set; }
        /// <summary>
        /// Left at the enum's zero value by the constructor.
        /// </summary>
        [System.ComponentModel.Category("粒子")]
        [System.ComponentModel.DisplayName("混合模式")]
        [PropertyOrder(150)]
        [Browsable(true)]
        [TypeConverter(typeof(EnumConverter))]
        public virtual BlendMode Blend { get; set; }
        /// <summary>
        /// Ghosting starts false and GhostingCount 0.
        /// </summary>
        [System.ComponentModel.Category("粒子")]
        [System.ComponentModel.DisplayName("拖尾")]
        [PropertyOrder(160)]
        [Browsable(true)]
        public virtual bool Ghosting { get; set; }
        [System.ComponentModel.Category("粒子")]
        [System.ComponentModel.DisplayName("拖尾数量")]
        [PropertyOrder(170)]
        [Browsable(true)]
        public virtual int GhostingCount { get; set; }
        /// <summary>
        /// Defaults to true.
        /// </summary>
        [System.ComponentModel.Category("粒子")]
        [System.ComponentModel.DisplayName("出屏即消")]
        [PropertyOrder(180)]
        [Browsable(true)]
        public virtual bool OutBound { get; set; }
        [System.ComponentModel.Category("粒子")]
        [System.ComponentModel.DisplayName("100帧保护")]
        [Description("前100帧内出屏不消")]
        [PropertyOrder(190)]
        [Browsable(true)]
        public virtual bool Protect100 { get; set; }
        /// <summary>
        /// Starts false.
        /// </summary>
        [System.ComponentModel.Category("粒子")]
        [System.ComponentModel.DisplayName("无敌")]
        [PropertyOrder(200)]
        [Browsable(true)]
        public virtual bool UnRemoveable { get; set; }
        /// <summary>
        /// Defaults to true.
        /// </summary>
        [System.ComponentModel.Category("粒子")]
        [System.ComponentModel.DisplayName("受影响器影响")]
        [PropertyOrder(210)]
        [Browsable(true)]
        public virtual bool Affect { get; set; }
        /// <summary>
        /// Starts false.
        /// </summary>
        [System.ComponentModel.Category("粒子")]
        [System.ComponentModel.DisplayName("与发射器运动连接")]
        [PropertyOrder(220)]
        [Browsable(true)]
        public virtual bool MotionLink { get; set; }
        /// <summary>
        /// Starts at 0, so no bounces unless it is set.
        /// </summary>
        [System.ComponentModel.Category("粒子")]
        [System.ComponentModel.DisplayName("反弹次数")]
        [PropertyOrder(230)]
        [Browsable(true)]
        public virtual int Reflect { get; set; }
        /// <summary>
        /// AnchorStyles is a flags enum. The constructor sets Left | Right | Top, so Bottom is left
        /// out until a user adds it.
        /// </summary>
        [System.ComponentModel.Category("粒子")]
        [System.ComponentModel.DisplayName("反弹壁")]
        [PropertyOrder(240)]
        [Browsable(true)]
        public virtual System.Windows.Forms.AnchorStyles ReflectEdges { get; set; }
        [System.ComponentModel.Category("粒子")]
        [System.ComponentModel.DisplayName("判定半径")]
        [Description("0表示使用子弹的默认半径")]
        [PropertyOrder(250)]
        [Browsable(true)]
        public virtual float Region { get; set; }
        [System.ComponentModel.Category("粒子")]
        [System.ComponentModel.DisplayName("消弹尺寸")]
        [Description("用于控制消弹特效和发弹特效的尺寸，0表示使用默认尺寸")]
        [PropertyOrder(260)]
        [Browsable(true)]
        public virtual int VisualSize { get; set; }
        /// <summary>
        /// Defaults to ColorTypeBullet.Default; EnumConverter supplies the drop-down list.
        /// </summary>
        [System.ComponentModel.Category("粒子")]
        [System.ComponentModel.DisplayName("颜色分类")]
        [Description("用于控制发弹特效和消弹特效的颜色")]
        [PropertyOrder(270)]
        [Browsable(true)]
        [TypeConverter(typeof(EnumConverter))]
        public virtual ColorTypeBullet ColorType { get; set; }

        #endregion        
        #region 随机量属性
        /// <summary>
        /// Particle random amounts follow the same pattern: order numbers one above their base
        /// value (Angle 60 then 61, BulletVelocity 80 then 81 and 82), all starting at 0.
        /// </summary>
        [System.ComponentModel.Category("粒子")]
        [System.ComponentModel.DisplayName("　朝向随机量")]
        [PropertyOrder(61)]
        [Browsable(true)]
        public virtual double RanBulletAngle { get; set; }

        [System.ComponentModel.Category("粒子")]
        [System.ComponentModel.DisplayName("　粒子速度随机量")]
        [PropertyOrder(81)]
        [Browsable(true)]
        public virtual float RanBulletVelocity { get; set; }
        [System.ComponentModel.Category("粒子")]
        [System.ComponentModel.DisplayName("　粒子方向随机量")]
        [PropertyOrder(82)]
        [Browsable(true)]
        public virtual double RanBulletDirection { get; set; }

        [System.ComponentModel.Category("粒子")]
        [System.ComponentModel.DisplayName("　粒子加速度随机量")]
        [PropertyOrder(91)]
        [Browsable(true)]
        public virtual float RanBulletAccelerate { get; set; }
        [System.ComponentModel.Category("粒子")]
        [System.ComponentModel.DisplayName("　粒子加速度方向随机量")]
        [PropertyOrder(101)]
        [Browsable(true)]
        public virtual double RanBulletAccDirection { get; set; }
        #endregion
        #region 构造函数
        /// <summary>
        /// All three lists are created here, so the count properties and Clone can read them right
        /// after construction. Subclass constructors run after this one and overwrite EmitterType
        /// and any defaults they change.
        /// </summary>
        public EmitterBullet()
        {
            EmitterType = BarrageData.EmitterType.Bullet;
            EventGroupList = new List<EventGroup_Emitter>();
            BulletEventGroupList = new List<EventGroup_Bullet>();
            EmitTimeList = new List<int>();
            Duration = 2000;
            Circle = 20;
            Range = 360;
            Way = 1;
            Count = 1;
            // Both coordinates use the followsEmitter marker, so a new emitter fires from its own
            // position, as the EmitPoint description states.
            EmitPoint = new BarrageData.MyPoint(MagicNum.followsEmitter, MagicNum.followsEmitter);
            EmitDirection = new MyAngle() { Value = 90 };
            AngleFollowsDirection = true;
            BeginningEffect = true;
            EndingEffect = true;
            Affect = true;
            OutBound = true;
            LifeTime = 2000;
            // A chained assignment: ScaleHeight is set to 1 first, then ScaleWidth takes the same
            // value.
            ScaleWidth = ScaleHeight = 1f;
            ColorValue = Color.White;
            Transparent = 255;
            BulletVelocity = 3f;            
            ScaleX = ScaleY = 1f;
            // Flags are combined with bitwise OR; leaving out Bottom is the default choice.
            ReflectEdges = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
            ColorType = ColorTypeBullet.Default;
        }
        #endregion

        /// <summary>
        /// Also used by EmitterLaser, EmitterEffect and EmitterEnemy, which do not override it; the
        /// cast to EmitterBullet accepts any of them. Both event lists are replaced with new lists
        /// of each group's Clone.
        /// </summary>
        public override object Clone()
        {
            EmitterBullet e = (EmitterBullet)base.Clone();
            e.EventGroupList = new List<EventGroup_Emitter>();
            foreach (EventGroup_Emitter item in EventGroupList)            
                e.EventGroupList.Add((EventGroup_Emitter)item.Clone());
            e.BulletEventGroupList = new List<EventGroup_Bullet>();
            foreach (EventGroup_Bullet item in BulletEventGroupList)
                e.BulletEventGroupList.Add((EventGroup_Bullet)item.Clone());
            // ToList builds a new list from the source's ints, so later edits to either list leave
            // the other unchanged.
            e.EmitTimeList = EmitTimeList.ToList();
            return e;
        }
    }
    /// <summary> 图片类 </summary>
    public class ImageClass
    {
        /// <summary> 图片名称 </summary>
        public string Name;
        /// <summary> 用于贴图的矩形 </summary>
        public Rectangle PosRect;
        /// <summary>
        /// Not set by the constructor, so it starts at (0, 0).
        /// </summary>
        public PointF OriginalPoint;

        /// <summary>
        /// Leaves every field at its default: Name null, PosRect Rectangle.Empty and OriginalPoint
        /// (0, 0).
        /// </summary>
        public ImageClass()
        {

        }
    }
    #endregion
}
