/*
 * Runs one event's change tick by tick. The constructor reads the start value through
 * EventResult.Get and fixes the end value. Each Update writes the next value back through
 * EventResult.Set, or sets a texture once at the end. EventGroup adds the instance to the object's
 * EventsExecutionList, and Update takes it out of that list itself, so the list changes during
 * Update.
 */
using BarrageData;
using Shooting;
using UnityEngine;

namespace Barrage
{
    /// <summary>
    /// One started change: moves the named value of its object from where it was to the target
    /// over changetime ticks along the changetype curve, then removes itself.
    /// </summary>
    public class EventExecution
    {
        EventType Mode;
        int Name;
        ChangeType Curve;
        int ChangeTime;
        string ResString;
        float From;
        float To;
        int Tick;

        public EventExecution(BaseObject_CS Target, EventType Mode, EventData e)
        {
            this.Mode = Mode;
            Name = e.changename;
            Curve = e.changetype;
            // The tick count is at least one, so a changetime of 0 or less finishes on the first
            // Update, and the rate below never divides by zero.
            ChangeTime = Mathf.Max(e.changetime, 1);
            ResString = e.resString;
            From = EventResult.Get(Target, Mode, Name);
            float res = e.res;
            if (e.rand != 0)
            {
                res += e.rand * Target.Ran.NextPMDouble();
            }
            // For example, with From 3 and res 2, Increase gives To 5, Decrease gives 1, and any
            // other mode sets To to 2.
            switch (e.changemode)
            {
                case ChangeMode.Increase: To = From + res; break;
                case ChangeMode.Decrease: To = From - res; break;
                default: To = res; break;
            }
        }

        public void Update(BaseObject_CS Target)
        {
            Tick++;
            if (EventResult.IsTexture(Mode, Name))
            {
                if (Tick >= ChangeTime)
                {
                    EventResult.SetTexture(Target, ResString);
                }
            }
            else
            {
                // For example, ChangeTime 4 gives a rate of 0.25, 0.5, 0.75 and 1 on ticks 1 to 4,
                // so the last linear Set writes To exactly.
                float rate = (float)Tick / ChangeTime;
                switch (Curve)
                {
                    case ChangeType.Fixed:
                        if (Tick >= ChangeTime)
                        {
                            EventResult.Set(Target, Mode, Name, To);
                        }
                        break;
                    case ChangeType.Sine:
                        // The sine curve eases out: at rate 0.5 the value is about 71% of the way,
                        // since sin(45°) is about 0.71.
                        EventResult.Set(Target, Mode, Name, From + (To - From) * Mathf.Sin(rate * Mathf.PI / 2));
                        break;
                    default:
                        EventResult.Set(Target, Mode, Name, From + (To - From) * rate);
                        break;
                }
            }
            if (Tick >= ChangeTime)
            {
                Target.EventsExecutionList.Remove(this);
            }
        }
    }
}
