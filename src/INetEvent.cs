using UnityEngine;


/**
 * 基于消息ID事件的监听器,
 * 它监听的是 网络消息事件!!!
 */
public interface INetEvent
{
    /**
     * 事件回调
	 * 返回值,是想要确定是否已经消灭了!
     */
    bool HandleEvent(IMsg msg);

    /**
     * 获取名字, 方便调试用!!!
     */
    string Name { get; }
}
