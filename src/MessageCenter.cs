/*
 * Passes messages by ushort id from senders to listeners, in two kinds: with a string and with a
 * float. MyIAPManager sends with MessageType and ADBtnScript listens with MessageConst; each pair
 * carries the same value. The pay log message is sent on to the pay-log server here.
 */
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 消息中心
/// </summary>
public class MessageCenter
{
    private Dictionary<ushort, Action<string>> stringListeners = new Dictionary<ushort, Action<string>>();
    private Dictionary<ushort, Action<float>> floatListeners = new Dictionary<ushort, Action<float>>();

    public MessageCenter()
    {
        // 购买日志发往服务器（请求是同步的，协程一次走完）
        AddListener((ushort)MessageType.MSG_PAYMESSAGElOG, (string goodMessages) => { IEnumerator send = PaymentLogRequestManager.sendPayRquest(goodMessages); while (send.MoveNext()) { } });
    }

    public void AddListener(ushort messageID, Action<string> action)
    {
        Action<string> old;
        stringListeners.TryGetValue(messageID, out old);
        stringListeners[messageID] = old + action;
    }

    public void AddListener(ushort messageID, Action<float> action)
    {
        Action<float> old;
        floatListeners.TryGetValue(messageID, out old);
        floatListeners[messageID] = old + action;
    }

    public void DispatchMessage(ushort messageID, string message)
    {
        Action<string> action;
        if (stringListeners.TryGetValue(messageID, out action) && action != null)
        {
            action(message);
        }
    }

    public void DispatchMessage(ushort messageID, float message)
    {
        Action<float> action;
        if (floatListeners.TryGetValue(messageID, out action) && action != null)
        {
            action(message);
        }
    }
}

/// <summary>
/// 发送方的消息号
/// </summary>
public enum MessageType : ushort
{
    MSG_PURCHASESUCCESS = 1,
    MSG_CONNECT_IAT_SUCCESS = 2,
    MSG_CONNECT_IAT_SUCCESS_CONTINUEAD = 3,
    MSG_PAYMESSAGElOG = 4
}

/// <summary>
/// 接收方的消息号，与MessageType成对取同一值
/// </summary>
public class MessageConst
{
    public enum BuyEventType : ushort
    {
        NoAdBuyFinished = (ushort)MessageType.MSG_PURCHASESUCCESS,
        IsInitializedGetAdPrice = (ushort)MessageType.MSG_CONNECT_IAT_SUCCESS,
        IsInitializedGetAdContinueADPrice = (ushort)MessageType.MSG_CONNECT_IAT_SUCCESS_CONTINUEAD
    }
}
