/*
 * Holds one condition-to-result rule for an emitter, bullet or affecter, edited through
 * property-grid attributes. EventString renders it as readable text: first the conditions, then
 * the result name picked by Mode, then the target or special action, and finally the change type
 * and duration. Every field is a value type or a string, so MemberwiseClone in Clone already gives
 * an independent copy. The event groups rely on this when they deep-copy their lists.
 */
using System;
using System.ComponentModel;

namespace BarrageData
{
    //事件类
    [Serializable]
    public class EventData
    {
        /// <summary>
        /// Builds the summary by appending enum descriptions and values in a fixed order, with
        /// full-width spaces between sections. For example, with one condition, no special action,
        /// res 5, rand 0 and changetime 30, it reads as condition, operator and value, then a
        /// space, the result name, the change mode, "5", a space, the change type, "30" and "帧".
        /// </summary>
        public string EventString
        {
            get
            {
                // Starting from null is harmless, because concatenating a null string yields the
                // text appended to it.
                string eventString = null;
                eventString += EnumService.GetEnumDescription(this.contype);

                eventString += EnumService.GetEnumDescription(this.opreator);
                eventString += conditionValue.ToString();
                eventString += '　';
                // The second condition and its joining operator appear only when collector is not
                // none.
                if (collector!=BoolOperator.none)
                {
                    eventString += EnumService.GetEnumDescription(collector);
                    eventString += '　';
                    eventString += EnumService.GetEnumDescription(contype2);
                    eventString += EnumService.GetEnumDescription(opreator2);
                    eventString += conditionValue2.ToString();
                    eventString += '　';
                }
                //结果部分▼
                if (this.Mode == EventType.Emitter)
                {
                    eventString += EnumService.GetEnumDescription((ResultEmitter)changename);
                }
                else if (this.Mode == EventType.Bullet)
                {
                    eventString += EnumService.GetEnumDescription((ResultBullet)changename);
                }
                else if (this.Mode == EventType.Affecter)
                {
                    eventString += EnumService.GetEnumDescription((ResultAffecter)changename);
                }

                // When a special action is set, its description replaces both the change mode and
                // the target value.
                if (special == EventSpecial.none )
                {
                    eventString += EnumService.GetEnumDescription(changemode);
                    // For these two specific Mode/changename pairs, the target is the text in
                    // resString instead of the number res.
                    if ((this.Mode == EventType.Emitter && changename == 32) ||
                        (this.Mode == EventType.Bullet && changename == 20) )
                        {
                        eventString += resString; //贴图的路径
                    }
                    else
                    {
                        eventString += res.ToString();
                        // The random spread is shown only when it is nonzero. For example, res 90
                        // with rand 15 prints "90±15".
                        if (rand != 0)
                        {
                            eventString += "±" + rand.ToString();
                        }
                    }
                }
                else
                {
                    eventString += EnumService.GetEnumDescription(special);
                }
                eventString += '　';
                eventString += EnumService.GetEnumDescription(changetype);
                eventString += changetime.ToString();
                eventString += "帧";
                return eventString;
            }
        }
        //模式类型
        public EventType Mode { get; set; }
        [Category("结果"), DisplayName("目标值随机量")]
        public float rand { get; set; }
        [Category("结果"), DisplayName("执行器特殊操作")]
        public EventSpecial special { get; set; }//special放在了change之前
        [Category("条件1"), DisplayName("条件值")]
        public int conditionValue { get; set; }//表示达到条件值时发生
        [Category("条件2"), DisplayName("条件值2")]
        public int conditionValue2 { get; set; }
        [Category("条件1"), DisplayName("条件类型")]
        public Condition contype { get; set; }//是何种条件，例如“剩余hp”条件，“当前x坐标”条件
        [Category("条件2"), DisplayName("条件类型2")]
        public Condition contype2 { get; set; }
        [Category("条件1"), DisplayName("比较符")]
        public Operator opreator { get; set; }
        [Category("条件2"), DisplayName("比较符")]
        public Operator opreator2 { get; set; }
        [Category("条件逻辑"), DisplayName("逻辑符")]
        public BoolOperator collector { get; set; }
        [Category("结果"), DisplayName("变化模式")]
        [Description("（0变化到、1增加、2减少）")]
        public ChangeMode changemode { get; set; }
        [Category("结果"), DisplayName("变化模式")]
        [Description("（0正比、1固定、2正弦）")]
        public ChangeType changetype { get; set; }//是何种结果（执行器数值变化模式）
        /// <summary>
        /// Its meaning depends on Mode, because EventString casts it to ResultEmitter, ResultBullet
        /// or ResultAffecter.
        /// </summary>
        [Category("结果"), DisplayName("执行器类型")]
        [Description("（坐标、条数等）")]
        public int changename { get; set; }//可以绑定到相应枚举“结果名”
        [Category("结果"), DisplayName("执行器目标值")]
        public float res { get; set; }
        [Category("结果"), DisplayName("执行器目标字符串")]
        [Description("暂时仅用于贴图变化事件")]
        public string resString { get; set; }
        [Category("结果"), DisplayName("变化时间")]
        public int changetime { get; set; }//将在XX帧完成
        /// <summary>
        /// Gives a new event a duration of one frame. XML deserialization can overwrite it later.
        /// </summary>
        public EventData()
        {
            changetime = 1;//缺省变化时间一帧，但xml反序列化会覆盖
        }
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
