/*
 * Plays the touch sound and raises GAME_CHANGE_TARGET_EVENT through EventCenter whenever the
 * Button on the same GameObject is clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeTarget : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
        this.GetComponent<Button>().onClick.AddListener(Action);
	}

    void Action()
    {
        SoundManager.Instance.playTouchButtonSound();
        EventCenter.HandleGameEvent(GameEventType.GAME_CHANGE_TARGET_EVENT);
    }

}
