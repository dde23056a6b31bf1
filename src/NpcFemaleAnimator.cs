/*
 * Listens for the female-animator event and fires this object's Animator Talking trigger when the
 * chat message's npcID contains xueli; HandleEvent returns false for any other event, marking it
 * unhandled.
 */
using UnityEngine;

public class NpcFemaleAnimator : MVCBehavior {

    Animator ani;

    void Start()
    {
        ani = GetComponent<Animator>();
    }

    public override bool HandleEvent(GameEventType eventtype, object data)
    {
        bool toReturn = true;
        switch (eventtype)
        {
            case GameEventType.GAME_SHOW_FEMALE_ANIMATOR_EVENT:
                AnimatorPlay(data as NotifyChatContentMsg);
                break;

            default:
                toReturn = false;
                break;
        }
        return toReturn;
    }

    private void AnimatorPlay(NotifyChatContentMsg msg)
    {
        if (msg.npcID.Contains("xueli"))
        { 
            ani.SetTrigger("Talking");
        }
    }
}
