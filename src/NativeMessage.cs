/*
 * Chat message record with text, sender id and name, stamped with Time.time when created.
 */
using client;
using UnityEngine;

public class NativeMessage
{
    public string content;
    public int roleid_from;
    public string rolename_from;
    public float time;

    public NativeMessage()
    {
        time = Time.time;
    }
}
