/*
 * A Button whose look is set by code rather than by pointer input. The Set methods choose one
 * state, and Update reapplies that state's transition every frame. A CanvasGroup stops raycasts
 * while the button is disabled, and help follows it, so Normal shows only while raycasts are
 * allowed.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class XButton : Button
{
    /// <summary>
    /// Exactly one of normal, highlighted, pressed and disabled is true after any Set call.
    /// </summary>
    bool normal = true;
    bool help = true;
    bool highlighted = false;
    bool pressed = false;
    bool disabled = false;
    CanvasGroup group;

    protected override void Awake()
    {
        // If a CanvasGroup already exists, group stays null here and the Set methods look it up
        // later.
        if (!gameObject.GetComponent<CanvasGroup>())
        {
            group = gameObject.AddComponent<CanvasGroup>();
        }
    }

    void Update()
    {
        if (normal && help)
        {
            // Applying instantly every frame overwrites any transition that Button itself starts.
            DoStateTransition(SelectionState.Normal, true);
        }
        else if (highlighted)
        {
            DoStateTransition(SelectionState.Highlighted, true);
        }
        else if (pressed)
        {
            DoStateTransition(SelectionState.Pressed, true);
        }
        else if (disabled)
        {
            DoStateTransition(SelectionState.Disabled, true);
        }
    }
    public void SetNormal()
    {
        normal = true;
        highlighted = false;
        pressed = false;
        disabled = false;
        if (group == null)
        {
            group = GetComponent<CanvasGroup>();
            if (group == null)
            {
                group = gameObject.AddComponent<CanvasGroup>();
            }
        }
        // If a prior SetDisabled left raycasts blocked, help stays false, so Update applies
        // nothing and the Disabled look remains.
        if (group.blocksRaycasts)
        {
            help = true;
        }
    }
    public void SetHighlighted()
    {
        normal = false;
        highlighted = true;
        pressed = false;
        disabled = false;
        if (group == null)
        {
            group = GetComponent<CanvasGroup>();
            if (group == null)
            {
                group = gameObject.AddComponent<CanvasGroup>();
            }
        }
        // Among these methods, only highlighting turns raycasts back on and so undoes SetDisabled.
        group.blocksRaycasts = true;
        help = true;
    }
    public void SetPressed()
    {
        // Pressed leaves the CanvasGroup and help as they were.
        normal = false;
        highlighted = false;
        pressed = true;
        disabled = false;
    }
    public void SetDisabled()
    {
        normal = false;
        highlighted = false;
        pressed = false;
        disabled = true;
        if (group == null)
        {
            group = GetComponent<CanvasGroup>();
            if (group == null)
            {
                group = gameObject.AddComponent<CanvasGroup>();
            }
        }
        group.blocksRaycasts = false;
        help = false;
    }
    /// <summary>
    /// These empty overrides keep pointer down and up from changing the Selectable state, so only
    /// the Set methods drive it.
    /// </summary>
    public override void OnPointerDown(PointerEventData eventData)
    {
    }
    public override void OnPointerUp(PointerEventData eventData)
    {
    }
}
