/*
 * Fills the hero description and name labels, and each call also sets the private state to the
 * fade-out value.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeroDescView : MonoBehaviour
{
    public Text descText;

    private State state;
    private float spendTime = 2;
    public Text nameText;

    public void ShowHeroDesc(string desc,string name)
    {
        state = State.FADE_OUT_STATE;
        descText.text = desc;
        nameText.text = name;
    }

    enum State
    {
        SHOW_STATE,
        HIDDEN_STATE,
        FADE_IN_STATE,
        FADE_OUT_STATE,
    }
}
