/*
 * Connects the reward button to GetReward when the component starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class MailItemDetialview : MonoBehaviour
{
    public Button getRewardBtn;
    private void Start()
    {
        this.getRewardBtn.onClick.AddListener(new UnityEngine.Events.UnityAction(this.GetReward));
    }

    private void GetReward()
    {
    }
}
