using UnityEngine;

/// <summary>
/// Turns the registration panel's sphere slowly about its vertical axis while the panel is shown.
/// </summary>
public class SphereControl : MonoBehaviour
{
    public float rotSpeed = 10f;

    void Update()
    {
        transform.Rotate(Vector3.up, rotSpeed * Time.deltaTime);
    }
}
