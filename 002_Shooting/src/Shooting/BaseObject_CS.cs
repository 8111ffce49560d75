using System.Collections.Generic;
using Barrage;

namespace Shooting
{
    /// <summary>
    /// Base of every object the barrage runtime creates (ObjectManager.Generate_ObjectCS): a
    /// pattern type id and the events of its pattern, run by EventCtrl.
    /// </summary>
    public class BaseObject_CS : BaseObject
    {
        protected int type;
        public virtual int Type
        {
            get { return type; }
            set { type = value; }
        }

        public List<EventGroup> EventGroupList = new List<EventGroup>();
        /// <summary>
        /// Changes under way; each removes itself when done.
        /// </summary>
        public List<EventExecution> EventsExecutionList = new List<EventExecution>();

        /// <summary>
        /// Checks every event group, then steps every change under way.
        /// </summary>
        public virtual void EventCtrl()
        {
            for (int i = 0; i < EventGroupList.Count; i++)
            {
                EventGroupList[i].Update(this);
            }
            for (int i = EventsExecutionList.Count - 1; i >= 0; i--)
            {
                EventsExecutionList[i].Update(this);
            }
        }
    }
}
