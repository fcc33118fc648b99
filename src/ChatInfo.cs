/*
 * Holds one conversation: an id, an isRole flag and its ordered message list.
 */
using client;
using System.Collections.Generic;
using UnityEngine;

public class ChatInfo
{
    public bool isRole;
    public int id;

    public LinkedList<NativeMessage> messageHistory = new LinkedList<NativeMessage>();
}
