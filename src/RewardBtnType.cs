public enum RewardBtnType
{
    /// <summary>
    /// The values 0 to 2 follow the button order.
    /// </summary>
    day = 0, //每日奖励
    sw = 1, //本服成就
    res = 2 //充值记录
}
