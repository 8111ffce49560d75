/*
 * Turns data event groups into runtime groups, each tied to one result kind. On each Update, every
 * event not yet started has one or two conditions tested against the object's position or its age.
 * An event that passes either runs a special action through EventResult.Special, or adds an
 * EventExecution to the object's EventsExecutionList, which carries the change over the following
 * ticks. The Started flags keep each event from firing twice within one loop period.
 */
using System.Collections.Generic;
using BarrageData;
using Shooting;

namespace Barrage
{
    /// <summary>
    /// One event group of a pattern object at run time. Every tick each event whose conditions
    /// hold starts its change once; a looping group starts over every LoopCircle ticks.
    /// </summary>
    public class EventGroup
    {
        EventType Mode;
        BaseEventGroup Data;
        List<EventData> EventList;
        /// <summary>
        /// Started[i] belongs to EventList[i]. It is set when the event fires and is cleared only
        /// at the start of a loop period.
        /// </summary>
        bool[] Started;

        /// <summary>
        /// Mode names the result enum the events' changename is read through: that of the object
        /// the group belongs to.
        /// </summary>
        public EventGroup(BaseEventGroup Data, List<EventData> EventList, EventType Mode)
        {
            this.Data = Data;
            this.EventList = EventList;
            this.Mode = Mode;
            Started = new bool[EventList.Count];
        }

        /// <summary>
        /// Each Create overload fixes the mode from the data's type, so the events read and write
        /// through the matching result table.
        /// </summary>
        public static List<EventGroup> Create(List<EventGroup_Emitter> Groups)
        {
            List<EventGroup> list = new List<EventGroup>();
            foreach (EventGroup_Emitter g in Groups)
            {
                list.Add(new EventGroup(g, g.EventList, EventType.Emitter));
            }
            return list;
        }

        public static List<EventGroup> Create(List<EventGroup_Bullet> Groups)
        {
            List<EventGroup> list = new List<EventGroup>();
            foreach (EventGroup_Bullet g in Groups)
            {
                list.Add(new EventGroup(g, g.EventList, EventType.Bullet));
            }
            return list;
        }

        public static List<EventGroup> Create(List<EventGroup_Affecter> Groups)
        {
            List<EventGroup> list = new List<EventGroup>();
            foreach (EventGroup_Affecter g in Groups)
            {
                list.Add(new EventGroup(g, g.EventList, EventType.Affecter));
            }
            return list;
        }

        public void Update(BaseObject_CS Target)
        {
            int time = Target.Time;
            // This is the time within the loop. With LoopCircle 60, object time 125 becomes 5, and
            // times 0, 60 and 120 clear every flag so the events can fire again. A LoopCircle of 0
            // or less counts as no loop.
            if (Data.Loop && Data.LoopCircle > 0)
            {
                time = Target.Time % Data.LoopCircle;
                if (time == 0)
                {
                    for (int i = 0; i < Started.Length; i++)
                    {
                        Started[i] = false;
                    }
                }
            }
            for (int i = 0; i < EventList.Count; i++)
            {
                if (Started[i])
                {
                    continue;
                }
                EventData e = EventList[i];
                bool result = Check(Target, time, e.contype, e.opreator, e.conditionValue);
                // The second condition counts only for and or or, and uses the same time as the
                // first. Any other collector leaves the first result as it is.
                if (e.collector == BoolOperator.and)
                {
                    result = result && Check(Target, time, e.contype2, e.opreator2, e.conditionValue2);
                }
                else if (e.collector == BoolOperator.or)
                {
                    result = result || Check(Target, time, e.contype2, e.opreator2, e.conditionValue2);
                }
                if (result)
                {
                    Started[i] = true;
                    Start(Target, e);
                    // A removed object runs nothing more.
                    if (Target.Disposed)
                    {
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Compares the object's game x, its game y or the looped time with the integer Value.
        /// Equality truncates the value, so an x of 10.9 equals 10.
        /// </summary>
        static bool Check(BaseObject_CS Target, int Time, Condition Type, Operator Op, int Value)
        {
            float current;
            switch (Type)
            {
                case Condition.X: current = Target.GamePosition.x; break;
                case Condition.Y: current = Target.GamePosition.y; break;
                default: current = Time; break;
            }
            switch (Op)
            {
                case Operator.Greater: return current > Value;
                case Operator.Less: return current < Value;
                default: return (int)current == Value;
            }
        }

        void Start(BaseObject_CS Target, EventData e)
        {
            // A special event takes the place of a change, so its res and change fields go unused.
            if (e.special != EventSpecial.none)
            {
                EventResult.Special(Target, Mode, e.special);
                return;
            }
            Target.EventsExecutionList.Add(new EventExecution(Target, Mode, e));
        }
    }
}
