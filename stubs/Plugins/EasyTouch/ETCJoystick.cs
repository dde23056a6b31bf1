// Stand-in for the EasyTouch Controls plugin's joystick, in its turn-and-move form: while the stick is held
// away from its centre (a pointer pressed on it and dragged), it turns the player's unit (the object tagged
// Player) toward the stick's direction, as seen from the main camera, and moves it forward at tmSpeed units a
// second. Nothing is drawn.
using UnityEngine;
using UnityEngine.EventSystems;

public class ETCJoystick : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    public float tmSpeed = 10;

    private Vector2 held;

    public void OnPointerDown(PointerEventData eventData)
    {
        held = Vector2.zero;
    }

    public void OnDrag(PointerEventData eventData)
    {
        held = eventData.position - eventData.pressPosition;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        held = Vector2.zero;
    }

    void Update()
    {
        GameObject unit = held == Vector2.zero ? null : GameObject.FindGameObjectWithTag("Player");
        if (unit == null)
        {
            return;
        }
        float yaw = Camera.main == null ? 0 : Camera.main.transform.eulerAngles.y;
        Vector3 direction = Quaternion.Euler(0, yaw, 0) * new Vector3(held.x, 0, held.y).normalized;
        unit.transform.rotation = Quaternion.LookRotation(direction);
        unit.transform.position += direction * tmSpeed * Time.deltaTime;
    }
}
