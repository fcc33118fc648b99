/*
 * Tracks ad messages so that an id raises Arrival only while it is neither pending nor read.
 * Response queues new messages. Read moves one from pending to read and saves the read ids under a
 * key built from the server id and user id. LoadAdMsg merges the saved ids back in.
 */
using UnityEngine;
using System.Text;
using System;
using System.Collections.Generic;
using com.syvanex.chat;

public static class AdMsgManager  {

    private static readonly HashSet<int> Ad_Reads = new HashSet<int>();
    private static readonly Dictionary<int, ScAdMessage> rcvMsgs = new Dictionary<int, ScAdMessage>();

    public static event Action<ScAdMessage> Arrival;

    public static void Initialize()
    {
        Ad_Reads.Clear();
        rcvMsgs.Clear();
    }

    public static string AdMsgKey {
        get {
            StringBuilder sb = new StringBuilder("ad_msg_tag");
            sb.Append("-").Append(GsServer.Instance.serverId);
            sb.Append("-").Append(UserManager.GetUserId());
            return sb.ToString();
        }
    }

    /// <summary>
    /// Adds stored ids to Ad_Reads without clearing it first; call this after Initialize, once the
    /// key's server and role are known (ServerIDResponse). Read writes the list back.
    /// </summary>
    public static void LoadAdMsg() {
        string tag = AdMsgKey;
        List<int> msgs = LocalDB.instance.Get<string, List<int>>(tag);
        if (msgs == null) return;
        foreach (int m in msgs) {
            Ad_Reads.Add(m);
        }
    }

    public static void Response(ScAdMessage msg) {
        // Duplicates and ids already read are dropped without raising Arrival.
        if (!Ad_Reads.Contains(msg.messageid) && !rcvMsgs.ContainsKey(msg.messageid)) {
            rcvMsgs[msg.messageid] = msg;
            if (Arrival != null) Arrival(msg);
        }

    }

    public static void Read(int id) {
        // Ids that are not pending are ignored, so nothing is saved for them.
        if (rcvMsgs.ContainsKey(id)) {
            Ad_Reads.Add(id);
            rcvMsgs.Remove(id);
            // The full read set replaces the stored list on every call.
            LocalDB.instance.Save(AdMsgKey, new List<int>(Ad_Reads));
        }
    }

}
