using UnityEngine;
/// <summary>
/// 1. animation 事件
/// 2. 一定的情况下，玩家可以打断动作播放
/// 3. from 紫青双剑，没有播放完，也可以
/// </summary>

public interface IActionEvent
{
     /// <summary>
     /// Each callback takes an untyped parameter that the implementer must cast to whatever the
     /// caller passes.
     /// </summary>
     void SoundEvent(object param);
     void EffectEvent(object param);
     void HurtCalculateEvent(object param);
     void ActionEndEvent(object param);
}
