/*
 * Sends pointer, drop and scroll events from its object to one callback, together with a message
 * stored at registration. On click it also makes its XButton the one highlighted button among its
 * parent's XButtons. AutoAddListener finds or adds the component and registers the callback, and
 * that step also looks up the XButton. A new registration replaces the previous one. While the
 * pointer is held, Update counts frames and calls OnPress on each frame after the tenth.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class XPointEvent : MonoBehaviour,
    IPointerEnterHandler,
    IPointerExitHandler,
    IPointerDownHandler,
    IPointerUpHandler,
    IPointerClickHandler,
    IDropHandler,
    IScrollHandler,
    ISelectHandler,
    IDeselectHandler,
    IMoveHandler,
    ISubmitHandler,
    ICancelHandler
{
    /// <summary>
    /// Receives the event type, the message given to AddListener and the raw event data.
    /// </summary>
    public delegate void CallBack(EventTriggerType eventtype, object message, PointerEventData eventData);
    object message;
    /// <summary>
    /// 回调方法
    /// </summary>
    CallBack funCallBack;
    /// <summary>
    /// Found during AddListener; while it is null, clicks skip the sibling highlighting.
    /// </summary>
    XButton myButton;

    // OnPointerDown传递的缓存event
    PointerEventData cachePointDownEventData__;
    // 是否pointDown
    bool isPointerDown__ = false;
    // 每个10帧为一次事件计时
    int isPressCnt__ = 10;

    // 自动获取XPointEvent组件
    static XPointEvent AutoGetPointEvent(GameObject obj)
    {
        // Reuses an existing component, so repeated calls never stack several on one object.
        XPointEvent pc = obj.GetComponent<XPointEvent>();
        if (pc == null)
        {
            pc = obj.AddComponent<XPointEvent>();
        }
        return pc;
    }
    /// <summary>
    /// 添加监听
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="callback"></param>
    /// <param name="param"></param>
    public static void AutoAddListener(GameObject obj, CallBack callback, object param)
    {
        XPointEvent pc = AutoGetPointEvent(obj);
        pc.AddListener(callback, param);
    }

    void SetSelect()
    {
        if (myButton != null)
        {
            var parent = transform.parent;
            // Gets every XButton under the parent, including this one and deeper descendants, and
            // sets each to normal before this one is highlighted. The object needs a parent.
            XButton[] buttons = parent.GetComponentsInChildren<XButton>();
            foreach (var tempButton in buttons)
            {
                tempButton.SetNormal();
            }
            if (myButton != null)
            {
                myButton.SetHighlighted();
            }
        }
    }

    /// <summary>
    /// 添加监听
    /// </summary>
    /// <param name="callback"></param>
    /// <param name="param"></param>
    public void AddListener(CallBack callback, object param)
    {
        // Overwrites any earlier callback and message, so each object has one listener.
        funCallBack = callback;
        message = param;
        if (myButton == null)
        {
            myButton = GetComponent<XButton>();
        }
    }
    void ExcuteCallBack(EventTriggerType type, PointerEventData eventData)
    {
        // Events that arrive before any listener is added are dropped.
        if (funCallBack != null)
        {
            funCallBack(type, message, eventData);
        }
    }

    public virtual void OnPointerEnter(PointerEventData eventData)
    {
        ExcuteCallBack(EventTriggerType.PointerEnter, eventData);
    }

    public virtual void OnPointerExit(PointerEventData eventData)
    {
        ExcuteCallBack(EventTriggerType.PointerExit, eventData);
    }

    public virtual void OnDrag(PointerEventData eventData)
    {
        ExcuteCallBack(EventTriggerType.Drag, eventData);
    }

    public virtual void OnDrop(PointerEventData eventData)
    {
        ExcuteCallBack(EventTriggerType.Drop, eventData);
    }

    public virtual void OnPointerDown(PointerEventData eventData)
    {
        ExcuteCallBack(EventTriggerType.PointerDown, eventData);

        // Kept so that OnPress can check that a press began.
        cachePointDownEventData__ = eventData;
        isPointerDown__ = true;
    }

    public virtual void OnPointerUp(PointerEventData eventData)
    {
        ExcuteCallBack(EventTriggerType.PointerUp, eventData);

        // Clearing the flag makes Update reset the hold counter on the next frame.
        isPointerDown__ = false;
    }

    public virtual void OnPointerClick(PointerEventData eventData)
    {
        // Highlighting happens before the callback, so the callback already sees the new
        // selection.
        SetSelect();
        ExcuteCallBack(EventTriggerType.PointerClick, eventData);
    }

    public virtual void OnSelect(BaseEventData eventData)
    {
    }

    public virtual void OnDeselect(BaseEventData eventData)
    {
    }

    public virtual void OnScroll(PointerEventData eventData)
    {
        ExcuteCallBack(EventTriggerType.Scroll, eventData);
    }

    public virtual void OnMove(AxisEventData eventData)
    {

    }

    public virtual void OnInitializePotentialDrag(PointerEventData eventData)
    {
        ExcuteCallBack(EventTriggerType.InitializePotentialDrag, eventData);
    }

    public virtual void OnBeginDrag(PointerEventData eventData)
    {
        ExcuteCallBack(EventTriggerType.BeginDrag, eventData);
    }

    public virtual void OnSubmit(BaseEventData eventData)
    {

    }

    public virtual void OnCancel(BaseEventData eventData)
    {

    }

    /// <summary>
    /// Only checks that a pointer-down event was cached, and logs an error if none was.
    /// </summary>
    public virtual void OnPress(GameObject sender)
    {
        if (cachePointDownEventData__ == null)
        {
            Debug.LogError("cacheEventIsNULL!");
            return;
        }
    }

    void Update()
    {
        if (isPointerDown__)
        {
            // The counter starts at 10 and falls 9, 8, ..., 0, -1 on held frames. OnPress first
            // fires on the eleventh held frame and then every frame until release.
            isPressCnt__--;
            if (isPressCnt__ < 0)
            {
                OnPress(gameObject);
            }
        }
        if (!isPointerDown__)
        {
            // Any frame without the pointer held resets the count, so each hold starts again from
            // 10.
            isPressCnt__ = 10;
        }
    }
}
