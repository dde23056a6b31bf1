using UnityEngine;

/// <summary>
/// The city's joystick: it makes its EasyTouch joystick reachable to the screens that must hold
/// the player still.
/// </summary>
public class JoyStick : MonoBehaviour
{
    public static JoyStick Instance { get; private set; }

    public ETCJoystick stick;

    void Awake()
    {
        Instance = this;
    }

    void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
    }

    public ETCJoystick Getstick()
    {
        return stick;
    }
}
