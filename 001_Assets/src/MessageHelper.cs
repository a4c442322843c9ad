/*
 * Appends each message id and parameter to a shared list in send order and logs it. Nothing in
 * this class removes entries.
 */
using System.Collections.Generic;
using Assets.Plugins.Common;

/// <summary>
/// 内部消息：按发送顺序记录消息号与参数
/// </summary>
public static class MessageHelper
{
    public static readonly List<KeyValuePair<int, int>> Sent = new List<KeyValuePair<int, int>>();

    public static void SendMessage(int msgId, int param)
    {
        Sent.Add(new KeyValuePair<int, int>(msgId, param));
        Log.LogD("MessageHelper - message {0} ({1})", msgId, param);
    }
}
