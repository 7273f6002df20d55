/*
 * Turns the pointer click, down and up callbacks that EventTrigger receives into calls of three
 * delegate fields, each given the object the listener sits on. Get returns the existing listener
 * or adds one, so repeated calls share one instance.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 按钮事件监听，把点击、按下、抬起转给对应的委托
/// </summary>
public class EventTriggerListener : EventTrigger
{
    public delegate void VoidDelegate(GameObject go);
    public VoidDelegate onClick;
    public VoidDelegate onDown;
    public VoidDelegate onUp;

    //获取物体上的监听，没有则添加
    public static EventTriggerListener Get(GameObject go)
    {
        EventTriggerListener listener = go.GetComponent<EventTriggerListener>();
        if (listener == null)
        {
            listener = go.AddComponent<EventTriggerListener>();
        }
        return listener;
    }

    public override void OnPointerClick(PointerEventData eventData)
    {
        // An unset delegate makes the event do nothing.
        if (onClick != null) onClick(gameObject);
    }

    public override void OnPointerDown(PointerEventData eventData)
    {
        if (onDown != null) onDown(gameObject);
    }

    public override void OnPointerUp(PointerEventData eventData)
    {
        if (onUp != null) onUp(gameObject);
    }
}
