// Stand-in for Unity's engine (UnityEngine.EventSystems): the pointer and drag handler interfaces, the
// event data they receive, and EventSystem. The player's clicks, long presses and drags reach the handlers
// through ExecuteEvents.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive() { return isActiveAndEnabled; }
    }

    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem) { }
        public GameObject selectedObject { get; set; }
        public bool used { get; private set; }
        public void Use() { used = true; }
    }

    public enum PointerInputButton { Left, Right, Middle }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
        public Vector2 position { get; set; }
        public Vector2 delta { get; set; }
        public Vector2 pressPosition { get; set; }
        public int clickCount { get; set; } = 1;
        public int pointerId { get; set; }
        public GameObject pointerPress { get; set; }
        public GameObject pointerEnter { get; set; }
        public GameObject pointerDrag { get; set; }
        public GameObject rawPointerPress { get; set; }
        public PointerInputButton button { get; set; }
        public bool dragging { get; set; }
        /// <summary>
        /// Always null in this stub, while Unity gives the camera of the raycast that hit the
        /// pressed object, which is itself null on an overlay canvas.
        /// </summary>
        public Camera pressEventCamera { get { return null; } }
        public Camera enterEventCamera { get { return null; } }
    }

    public interface IEventSystemHandler { }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IInitializePotentialDragHandler : IEventSystemHandler { void OnInitializePotentialDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
    public interface ISelectHandler : IEventSystemHandler { void OnSelect(BaseEventData eventData); }
    public interface IDeselectHandler : IEventSystemHandler { void OnDeselect(BaseEventData eventData); }
    public interface IUpdateSelectedHandler : IEventSystemHandler { void OnUpdateSelected(BaseEventData eventData); }
    public interface ISubmitHandler : IEventSystemHandler { void OnSubmit(BaseEventData eventData); }

    /// <summary>
    /// All five methods have empty bodies in this stub, unlike Unity's EventTrigger, which keeps a
    /// list of triggers and calls the entries registered for each event type.
    /// </summary>
    public class EventTrigger : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler
    {
        public virtual void OnPointerClick(PointerEventData eventData) { }
        public virtual void OnPointerDown(PointerEventData eventData) { }
        public virtual void OnPointerUp(PointerEventData eventData) { }
        public virtual void OnPointerEnter(PointerEventData eventData) { }
        public virtual void OnPointerExit(PointerEventData eventData) { }
    }

    public class EventSystem : UIBehaviour
    {
        public static EventSystem current { get; set; }
        public GameObject currentSelectedGameObject { get; private set; }
        public void SetSelectedGameObject(GameObject selected) { currentSelectedGameObject = selected; }
        /// <summary>
        /// Always false in this stub, with or without a pointer id, while Unity reports whether the
        /// pointer is over an object that its raycasters hit.
        /// </summary>
        public bool IsPointerOverGameObject() { return false; }
        public bool IsPointerOverGameObject(int pointerId) { return false; }
    }

    public static class ExecuteEvents
    {
        /// <summary>Sends a handler call to the components of target that take it; true when one did.</summary>
        public static bool Execute<T>(GameObject target, BaseEventData eventData, System.Action<T, BaseEventData> functor) where T : IEventSystemHandler
        {
            if (target == null || !target.activeInHierarchy) return false;
            T[] handlers = target.GetComponents<T>().Where(h => !(h is Behaviour) || ((Behaviour)(object)h).enabled).ToArray();
            foreach (T h in handlers) functor(h, eventData);
            return handlers.Length > 0;
        }

        /// <summary>A full click as the pointer makes it: enter, down, up, click, exit.</summary>
        public static bool Click(GameObject target)
        {
            // Unity's ExecuteEvents has no Click, Press or Release methods; in this stub they take
            // the place of the input module by sending the pointer events straight to the target.
            PointerEventData data;
            bool down = Press(target, out data);
            return Release(target, data, true) | down;
        }

        /// <summary>The pointer goes down on target: enter, down. True when a handler took it.</summary>
        public static bool Press(GameObject target, out PointerEventData data)
        {
            var pointer = new PointerEventData(EventSystem.current) { pointerPress = target, pointerEnter = target, rawPointerPress = target };
            data = pointer;
            Execute<IPointerEnterHandler>(target, pointer, (h, d) => h.OnPointerEnter(pointer));
            return Execute<IPointerDownHandler>(target, pointer, (h, d) => h.OnPointerDown(pointer));
        }

        /// <summary>The pointer comes up from a press: up, the click when asked, exit. True when a handler took it.</summary>
        public static bool Release(GameObject target, PointerEventData data, bool click)
        {
            bool any = Execute<IPointerUpHandler>(target, data, (h, d) => h.OnPointerUp(data));
            if (click) any |= Execute<IPointerClickHandler>(target, data, (h, d) => h.OnPointerClick(data));
            Execute<IPointerExitHandler>(target, data, (h, d) => h.OnPointerExit(data));
            return any;
        }
    }
}
