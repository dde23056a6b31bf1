/*
 * Connects to a server over TCP and turns the received text stream into frames for the main
 * thread. The constructor resolves the host and begins an asynchronous connect. The connect
 * callback starts a background receive thread and adds status entries to packageList. The receive
 * thread decodes UTF-8, cuts length-prefixed frames and appends them to the same list. The send
 * methods take bytes that are already built. JFPackage builds and parses a separate binary layout:
 * a 16-bit length, a 16-bit type and JSON text.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class BusinessSocket : SimpleSocket
{
    public BusinessSocket(string ip, int port)
        : base(ip, port)
    {
    }

    protected override void HandleConnectSuc()
    {
        Debug.Log("business connectSuccess");
        // This runs on the connect callback thread, so the list is locked. The entry has the same
        // "id|flag|text" shape as the base class's status entries.
        lock (packageList) packageList.Add(string.Format("{0}|1|{1}", 0, "succ"));
    }
}
public class JFPackage
{
    public struct MsgPackage
    {
        public NetSocketMessageType MsgID;
        public string ContentStr;
    }
    public static byte[] CreatePackage(NetSocketMessageType msgid, Dictionary<string,object> dic)
    {
        string content = JsonUtil.AnalyseDicToJsonString(dic);
        Debug.Log(content);
        // The id is cut to 16 bits and its bytes are swapped. BitConverter writes in machine
        // order, so on a little-endian machine the id goes out big-endian.
        short sType = (short)msgid;
        sType = JFPackage.BigToLittleEndian(sType);
        byte[] body = System.BitConverter.GetBytes(sType);
        byte[] contentBytes = System.Text.Encoding.UTF8.GetBytes(content);
        // The length counts its own 2 bytes, the 2 type bytes and the UTF-8 content. For example,
        // 10 content bytes give 14, and the total must fit in a short.
        short bLen = (short)(body.Length + contentBytes.Length + 2);
        byte[] allByte = new byte[bLen];

        // The swap happens only after the array is sized, because the swapped value is no longer
        // the byte count.
        bLen = JFPackage.BigToLittleEndian(bLen);
        byte[] bLenByte = System.BitConverter.GetBytes(bLen);
        System.Array.Copy(bLenByte, allByte, bLenByte.Length);
        System.Array.Copy(body, 0, allByte, bLenByte.Length, body.Length);

        System.Array.Copy(contentBytes, 0, allByte, bLenByte.Length + body.Length, contentBytes.Length);
        return allByte;
    }
    /// <summary>
    /// Expects a body without the length prefix: the first 2 bytes are the type and the rest is
    /// UTF-8 text. A body shorter than 2 bytes throws on the copy.
    /// </summary>
    public static MsgPackage ParseMsgPackage(byte[] body)
    {
        byte[] bType = new byte[2];
        System.Array.Copy(body, 0, bType, 0, bType.Length);
        short type = System.BitConverter.ToInt16(bType, 0);
        type = JFPackage.BigToLittleEndian(type);

        byte[] bContent = new byte[body.Length - bType.Length];
        System.Array.Copy(body, bType.Length, bContent, 0, bContent.Length);
        string contentStr = Encoding.UTF8.GetString(bContent);

        MsgPackage package = new MsgPackage();
        package.MsgID = (NetSocketMessageType)type;
        package.ContentStr = contentStr;
        return package;
    }

    /// <summary>
    /// Swaps the two bytes, so 0x0102 becomes 0x0201. Applying it twice gives back the original
    /// value.
    /// </summary>
    public static short BigToLittleEndian(short nValue)
    {
        return (short)(
                (nValue & 0xFF00) >> 8
                | (nValue & 0xFF) << 8);
    }
}
/// <summary>
/// TCP client. Received frames are appended as strings to packageList from the receive thread and
/// the connect callback, and the consumer reads that list; each of them locks the list first.
/// </summary>
public class SimpleSocket
{
    private Socket clientSocket;
    private Thread socketThread;
    /// <summary>
    /// Holds the unconsumed tail of the text between reads, so a frame split across reads can be
    /// joined.
    /// </summary>
    private string lastContent;
    private Decoder utf8Decoder = Encoding.UTF8.GetDecoder();
    public List<string> packageList = new List<string>();
    public SimpleSocket(string ip, int port)
    {
        // Only the first resolved address decides between the IPv6 and IPv4 socket, but every
        // address is passed to BeginConnect. An empty result throws here.
        IPAddress[] ips = Dns.GetHostAddresses(Getyuming(ip));
        if (ips[0].AddressFamily == AddressFamily.InterNetworkV6)
        {
            Debug.Log("是ipv6");
            clientSocket = new Socket(AddressFamily.InterNetworkV6, SocketType.Stream, ProtocolType.Tcp);
            clientSocket.BeginConnect(ips, port, connectCallback, clientSocket);
        }
        else
        {
            Debug.Log("是ipv4");
            clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            clientSocket.BeginConnect(ips, port, connectCallback, clientSocket);
        }
    }
    /// <summary>
    /// A fixed set of address strings is swapped for host names. Any other string is returned
    /// unchanged and is resolved as given.
    /// </summary>
    string Getyuming(string ip)
    {
        switch (ip)
        {
            case "203.0.113.10":

                return "sgp.game-server.example";

            case "203.0.113.11":

                return "tw.game-server.example";

            case "203.0.113.12":

                return "brt.game-server.example";

            case "203.0.113.13":

                return "arm.game-server.example";

            case "203.0.113.14":

                return "hk.game-server.example";

            case "203.0.113.15":

                return "cn2.game-server.example";

            case "203.0.113.16":

                return "gem.game-server.example";

        }
        return ip;
    }
    void connectCallback(IAsyncResult asyncConnect)
    {
        // The socket that this connect was begun on: the main thread may have closed or dropped it
        // since, and then it gets no receive loop.
        Socket socket = (Socket)asyncConnect.AsyncState;
        if (socket.Connected && socket == clientSocket)
        {
            socketThread = new Thread(() => ReceiveSorket(socket));
            socketThread.IsBackground = true;
            socketThread.Start();
            // The subclass hook runs before the common entry is added, so its own status entry
            // lands in packageList first. The receive thread is already running by then.
            HandleConnectSuc();
            lock (packageList) packageList.Add(string.Format("{0}|1|{1}", 2, "succ"));
        }
        else
        {
            // The type test is exact, so a further subclass logs nothing here. It still gets the
            // failure entry with flag 0.
            if (GetType() == typeof(WalkSocket))
            {
                Debug.LogError("步行服务器连接失败");
            }
            else if (GetType() == typeof(BusinessSocket))
            {
                Debug.LogError("业务服务器连接失败");
            }
            lock (packageList) packageList.Add(string.Format("{0}|0|{1}", 4, "succ"));
        }
    }
    protected virtual void HandleConnectSuc()
    {
    }
    void ReceiveSorket(Socket socket)
    {
        // The main thread may close the socket meanwhile: the loop works on the one it was started on.
        while (true)
        {
            if (!socket.Connected)
            {
                Debug.Log("Failed to clientSocket server.");
                Close();
                break;
            }
            try
            {
                //接受数据保存至bytes当中
                byte[] result = new byte[1024 * 8];
                int i = socket.Receive(result);
                //实际接收到的有效字节数
                if (i <= 0)
                {
                    Close();
                    break;
                }
                if (result.Length > 2)
                {
                    RetriveMessage(result, i);
                }
                else
                {
                    Debug.Log("length is not  2  ");
                }
            }
            catch (Exception ex)
            {
                Debug.Log("Failed to clientSocket error." + ex);
                Close();
                break;
            }
        }
    }
    /// <summary>
    /// A frame is a decimal length, a '|' and a payload, and the length counts characters of the
    /// whole frame, prefix included. For example, "9|abc|def" has a length of 9 and yields
    /// "abc|def", which leaves nothing to carry over.
    /// </summary>
    private void RetriveMessage(byte[] rebytes, int count)
    {
        // The decoder keeps the first bytes of a character that the read split, for the next read.
        char[] chars = new char[utf8Decoder.GetCharCount(rebytes, 0, count)];
        string received = new string(chars, 0, utf8Decoder.GetChars(rebytes, 0, count, chars, 0));
        Debug.Log(string.Format("本次接收的数据:  {0}", received));
        string content = string.IsNullOrEmpty(lastContent) ? received : string.Format("{0}{1}", lastContent, received);
        int tempLen = 0;
        while (!string.IsNullOrEmpty(content))
        {
            string[] contentArr = content.Split('|');
            int len = 0;
            if (int.TryParse(contentArr[0], out len))
            {
                // If the declared length is longer than the buffered text, the whole text waits in
                // lastContent until the next read is appended to it.
                if (len <= content.Length)
                {
                    string tempContent = content.Substring(contentArr[0].Length + 1, len - contentArr[0].Length - 1);
                    // Newlines, carriage returns and tabs are removed anywhere in the payload, and
                    // spaces only at its ends.
                    tempContent = tempContent.Replace("\n", string.Empty);
                    tempContent = tempContent.Replace("\r", string.Empty);
                    tempContent = tempContent.Replace("\t", string.Empty);
                    tempContent = tempContent.TrimEnd(' ');
                    tempContent = tempContent.TrimStart(' ');
                    lock (packageList) packageList.Add(tempContent);
                    tempLen = len;
                    int index = content.Length - tempLen;
                    content = content.Substring(tempLen, index);
                    // This is updated on each pass, so when the loop ends it holds whatever
                    // follows the last complete frame.
                    lastContent = content;
                }
                else
                {
                    lastContent = content;
                    break;
                }
            }
            else
            {
                // A prefix that is not a number throws away all buffered text, and parsing starts
                // again at the start of the next read.
                lastContent = string.Empty;
                break;
            }
        }
    }
    public void AyncSendMessage(byte[] msg)
    {
        // On a missing or disconnected socket, the message is dropped and the client is closed
        // instead of the message being queued.
        if (clientSocket == null || !clientSocket.Connected)
        {
            Close();
            return;
        }
        try
        {
            clientSocket.BeginSend(msg, 0, msg.Length, SocketFlags.None, sendCallback, clientSocket);
        }
        catch
        {
            Debug.Log("send message error");
        }
    }
    /// <summary>
    /// Blocks the caller until Send returns. A failure is only logged and leaves the socket open.
    /// </summary>
    public void SyncSend(byte[] msg){
        if (clientSocket == null || !clientSocket.Connected)
        {
            Close();
            return;
        }
        try
        {
            clientSocket.Send(msg, 0, msg.Length, SocketFlags.None);
        }
        catch
        {
            Debug.Log("send message error");
        }
    }
    void sendCallback(IAsyncResult asyncSend)
    {
        if (!asyncSend.IsCompleted)
        {
            Close();
        }
    }
    public void Close()
    {
        lastContent = null;
        // The receive thread and the main thread may both close: each works on its own copy.
        Socket socket = clientSocket;
        if (socket != null && socket.Connected)
        {
            // Shutdown and close happen only while connected. The fields are cleared either way,
            // so afterwards IsVaild returns false and every send closes and returns.
            socket.Shutdown(SocketShutdown.Both);
            //关闭socket
            socket.Close();
        }
        clientSocket = null;
        Thread thread = socketThread;
        if (thread != null && thread.IsAlive)
        {
            // When the receive loop calls Close, this is that loop's own thread.
            thread.Abort();
        }
        socketThread = null;
    }
    /// <summary>
    /// Reports only the socket's last known Connected state, and false once Close has run.
    /// </summary>
    public bool IsVaild()
    {
        if (clientSocket != null)
        {
            return clientSocket.Connected;
        }
        return false;
    }
}
public class WalkSocket : SimpleSocket
{
    public WalkSocket(string ip, int port)
        : base(ip, port)
    {

    }
    protected override void HandleConnectSuc()
    {
        Debug.Log("walk connectSuccess");
        // The same "id|flag|text" shape as BusinessSocket uses, added on this client's own connect
        // success.
        lock (packageList) packageList.Add(string.Format("{0}|1|{1}", 49, "succ"));
    }
}
