/*
 * Attaches a click callback to a GameObject: Get finds or adds the component, a pointer click from
 * the event system calls onClick with that GameObject, and Invoke fires the same callback from
 * code.
 */
using UnityEngine.EventSystems;
using UnityEngine;

public class EventListener : MonoBehaviour, IPointerClickHandler {
    
    public delegate void VoidDelegate(GameObject go);

	public VoidDelegate onClick;

	static public EventListener Get (GameObject go)
	{
		EventListener listener = go.GetComponent<EventListener>();
		if (listener == null) listener = go.AddComponent<EventListener>();
		return listener;
	}

    public void OnPointerClick(PointerEventData eventData)
    {
        if (onClick != null)
        {
            onClick(gameObject);
        }
    }

    /// <summary>
    /// 直接执行点击事件
    /// </summary>
    public void Invoke()
    {
        if (onClick != null)
        {
            onClick(gameObject);
        }
        else
        {
            Debug.LogError("还没有参数的点击事件 啊");
        }
    }
}
