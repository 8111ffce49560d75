/*
 * At start-up, adds a pointer-enter entry to this object's EventTrigger whose callback writes a
 * debug log line, so moving the pointer over the button is logged.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[RequireComponent(typeof(EventTrigger))]
public class EventTriggerHandler : MonoBehaviour
{
    private void Start()
    {
        Button bt_Button = this.GetComponent<Button>();

        EventTrigger eventTrigger = bt_Button.gameObject.GetComponent<EventTrigger>();

        // The entry is built and added at run time, so the trigger reacts even when no entry was
        // set up in the inspector.
        EventTrigger.Entry entry = new();
        entry.eventID = EventTriggerType.PointerEnter;
        entry.callback = new EventTrigger.TriggerEvent();
        entry.callback.AddListener(OnClick);

        eventTrigger.triggers.Add(entry);
    }

    void OnClick(BaseEventData pointData)
    {
        Debug.Log("Button Clicked. EventTrigger..");
    }

    void OnMouseEnter(BaseEventData pointData)
    {
        Debug.Log("Button Enter. EventTrigger..");
    }
}
