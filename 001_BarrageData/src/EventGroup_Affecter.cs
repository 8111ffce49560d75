/*
 * An affecter's event group: a list of EventData edited through its own property-grid editor.
 * Clone makes a copy whose list and events are separate from the original's.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace BarrageData
{
    [Serializable]
    public class EventGroup_Affecter : BaseEventGroup
    {
        [Category("事件"), DisplayName("事件列表")]
        [Editor(typeof(PropertyGridAffecterEventListItem), typeof(System.Drawing.Design.UITypeEditor))]
        public List<EventData> EventList { get; set; }
        [Category("事件"), DisplayName("事件数量")]
        public int Count
        {
            // Read-only and computed from the list, so it cannot go out of sync with it.
            get { return EventList.Count; }
        }

        public EventGroup_Affecter()
            : base()
        {
            EventList = new List<EventData>();
        }

        public override object Clone()
        {
            // MemberwiseClone copies the base tag and loop settings but still shares the list
            // reference, so the next lines replace the list.
            EventGroup_Affecter copy = (EventGroup_Affecter)this.MemberwiseClone();
            copy.EventList = new List<EventData>();
            foreach (EventData e in this.EventList)
            {
                // Each event is cloned, so editing the copy's events leaves the original group
                // unchanged.
                copy.EventList.Add((EventData)e.Clone());
            }
            return copy;
        }
    }
}
