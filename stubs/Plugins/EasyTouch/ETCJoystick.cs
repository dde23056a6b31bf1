// Stand-in for the EasyTouch Controls plugin's joystick: it keeps its turn-and-move speed; the player has
// no touch screen to drag it with.
using UnityEngine;

public class ETCJoystick : MonoBehaviour
{
    public float tmSpeed = 10;
}
