/*
 * Holds the tag and loop settings shared by the emitter, bullet and affecter event groups; Clone
 * gives a shallow copy, which each subclass extends to copy its event list.
 */
using System;
using System.ComponentModel;

namespace BarrageData
{
    [Serializable]
    public class BaseEventGroup
    {
        [Category("说明")] [DisplayName("标签")]
        public string tag { get; set; }
        [Category("事件组参数")] [DisplayName("循环")]
        [Description("")]
        public bool Loop { get; set; }
        [Category("事件组参数")] [DisplayName("循环周期")]
        [Description("")]
        public int LoopCircle { get; set; }
        public BaseEventGroup()
        {
        }
        public virtual object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
