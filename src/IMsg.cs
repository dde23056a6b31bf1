using UnityEngine;

/**
 * 消息定义的基类接口
 */
public interface IMsg
{
    /**
     * 消息ID
     */
    NetMessageType MsgID { get; }

    /**
     * 该消息交互的请求是否已经成功了: 服务器端需要置真才行!!!
     */
    bool Succeed { get; set; }

    /**
     * 如果失败了,会有errDesc
     */
    string RetDesc { get; set; }
}
