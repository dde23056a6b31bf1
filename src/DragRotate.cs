/*
 * Turns the object about its own up axis while the mouse drags over it, opposite to the direction
 * of horizontal mouse movement.
 */
using UnityEngine;

public class DragRotate : MonoBehaviour
{
    private Transform myTran;

    private float rotSpeed = 400.0f;

    void Awake()
    {
        myTran = transform;
    }

    void OnMouseDrag()
    {
        float angle = Input.GetAxis("Mouse X") * rotSpeed * Mathf.PI / 180;
        myTran.Rotate(Vector3.up, -angle);
    }
}
