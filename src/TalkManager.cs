using System;
using System.Collections.Generic;
using UnityEngine;

using com.syvanex.chat;
using com.syvanex.society;
using com.syvanex.user;

/// <summary>
/// Chat state: one line queue per group channel (world, guild, match, room), one per partner for
/// friend and whisper lines, the read flags, the local block list and the send cooldown. A line
/// that arrives while its channel (and partner) is on screen arrives read.
/// </summary>
public static class TalkManager
{
    /// <summary>
    /// Lines kept per queue; the oldest is dropped first.
    /// </summary>
    public const int MaxMsgs = 50;

    /// <summary>
    /// Seconds after a send before the next one, and before the same text may be sent again.
    /// </summary>
    public const float CD = 2f;
    public const float RepeatCD = 10f;

    public static event Action<TalkMessage> WorldMessage;
    /// <summary>
    /// Guild, match and room lines: the chat window's flags for all three listen here.
    /// </summary>
    public static event Action<TalkMessage> GuildMessage;
    public static event Action<TalkMessage> FriendMessage;
    public static event Action<TalkMessage> WhisperMessage;
    /// <summary>
    /// Read flags of the channel changed.
    /// </summary>
    public static event Action<TalkChannel> ViewChannel;
    /// <summary>
    /// Speaker lines, as the rolling board shows them.
    /// </summary>
    public static event Action<string> LabaMessage;

    /// <summary>
    /// Channel on screen; None while the chat window is closed.
    /// </summary>
    public static TalkChannel Channel = TalkChannel.None;

    /// <summary>
    /// Friend whose lines the friend channel shows.
    /// </summary>
    public static int TalkerId;

    /// <summary>
    /// Role the whisper channel talks to.
    /// </summary>
    public static TalkPartner WhisperRole;

    private static readonly Dictionary<TalkChannel, LinkedList<TalkMessage>> channelMsgs = new Dictionary<TalkChannel, LinkedList<TalkMessage>>();
    private static readonly Dictionary<int, LinkedList<TalkMessage>> friendMsgs = new Dictionary<int, LinkedList<TalkMessage>>();
    private static readonly Dictionary<int, LinkedList<TalkMessage>> whisperMsgs = new Dictionary<int, LinkedList<TalkMessage>>();

    private static List<ChatBlackRecord> blacks;

    private static float talkTime = float.MinValue;
    private static string lastTalk;

    public static void Initialize()
    {
        channelMsgs.Clear();
        friendMsgs.Clear();
        whisperMsgs.Clear();

        Channel = TalkChannel.None;
        TalkerId = 0;
        WhisperRole = null;

        // Reloaded on first use, under the key of the role then logged in.
        blacks = null;

        talkTime = float.MinValue;
        lastTalk = null;
    }

    #region Responses

    /// <summary>
    /// World line. Own lines are skipped: QueueFPSMsg queued them when sent.
    /// </summary>
    public static void Response(BroadcastMessage msg)
    {
        if (UserManager.isOwner(msg.roleid))
        {
            return;
        }

        if (UserPrompts.WorldBlock != 0 || msg.viplevel < UserPrompts.WorldBlock_VIP || msg.rank < UserPrompts.WorldBlock_Rank)
        {
            return;
        }

        Receive(Line(TalkChannel.World, msg.roleid, msg.name, msg.viplevel, msg.monthcard, msg.icon, msg.rank, msg.content), 0);
    }

    /// <summary>
    /// Speaker (laba) line: rolls on the board bar and goes into the world channel.
    /// </summary>
    public static void Response(UserRollingMessage msg)
    {
        if (IsBlack(msg.roleid))
        {
            return;
        }

        if (LabaMessage != null)
        {
            LabaMessage(TextPool.Get(567, msg.name) + msg.content);
        }

        TalkMessage line = Line(TalkChannel.World, msg.roleid, msg.name, msg.viplevel, msg.monthcard, msg.icon, msg.rank, msg.content);
        line.type = 1;
        Receive(line, 0);
    }

    /// <summary>
    /// Whisper from the sender; it lands in the sender's whisper queue.
    /// </summary>
    public static void Response(PrivateMessage msg)
    {
        if (UserPrompts.WhisperBlock != 0 || msg.viplevel < UserPrompts.WhisperBlock_VIP || msg.rank < UserPrompts.WhisperBlock_Rank)
        {
            return;
        }

        Receive(Line(TalkChannel.Whisper, msg.roleid, msg.name, msg.viplevel, msg.monthcard, msg.icon, msg.rank, msg.content), msg.roleid);
    }

    /// <summary>
    /// Line from a friend; the sender's name and badges come from the friend list.
    /// </summary>
    public static void Response(ChatMessage msg)
    {
        Receive(FriendLine(msg.roleid, msg.content), msg.roleid);
    }

    /// <summary>
    /// A friend's line kept by the server while this role was offline.
    /// </summary>
    public static void Response(com.syvanex.friend.FriendMessage msg)
    {
        Receive(FriendLine(msg.friendid, msg.message), msg.friendid);
    }

    /// <summary>
    /// Guild line; the sender's name and badges come from the guild's online chat roles. Own
    /// lines were queued when sent.
    /// </summary>
    public static void Response(ChatMessageInSociety msg)
    {
        if (UserManager.isOwner(msg.roleid) || UserPrompts.ClanBlock != 0)
        {
            return;
        }

        OnlineChatRoleInfo role;
        Receive(SocietyManager.OnlineRoles.TryGetValue(msg.roleid, out role)
            ? Line(TalkChannel.Guild, msg.roleid, role.name, role.viplevel, role.monthcard, role.icon, role.rank, msg.content)
            : Line(TalkChannel.Guild, msg.roleid, string.Empty, 0, 0, 0, 0, msg.content), 0);
    }

    /// <summary>
    /// League (match) line; the sender's name and badges come from the league members. Own lines
    /// were queued when sent.
    /// </summary>
    public static void Response(ChatMessageInLeague msg)
    {
        if (UserManager.isOwner(msg.roleid))
        {
            return;
        }

        LeagueMemberInfo member = MatchManager.GetMember(msg.roleid);
        Receive(member != null
            ? Line(TalkChannel.Match, msg.roleid, member.name, member.viplevel, member.monthcard, member.icon, member.rank, msg.content)
            : Line(TalkChannel.Match, msg.roleid, string.Empty, 0, 0, 0, 0, msg.content), 0);
    }

    /// <summary>
    /// Reply to CsBroadcastMessage. Only the gem shortage has a known notice (the speaker's own,
    /// text 30); the other failures show nothing.
    /// </summary>
    public static void Response(ScBroadcastMessage msg)
    {
        if (msg.result == ScBroadcastMessage.ERR_NORMB)
        {
            Callboard.Show(30);
        }
    }

    /// <summary>
    /// A VIP role logged in: a system line with the role in the world channel.
    /// </summary>
    public static void Response(ScVipLoginBrd msg)
    {
        Receive(Line(TalkChannel.World, msg.roleid, msg.name, msg.viplevel, 0, msg.icon, 0, string.Empty), 0);
    }

    #endregion

    #region Sending

    /// <summary>
    /// True while a send is too soon: less than CD seconds after the last one, or the same text
    /// less than RepeatCD seconds after it.
    /// </summary>
    public static bool InCD(string msg)
    {
        float now = Time.realtimeSinceStartup;
        return now < talkTime + CD || (msg == lastTalk && now < talkTime + RepeatCD);
    }

    /// <summary>
    /// Queues this player's own line and sends it. Friend and whisper lines go to the partner on
    /// screen (TalkerId, WhisperRole). World lines are not sent here: ChatFreeBoard has sent them
    /// with CsBroadcastMessage.
    /// </summary>
    public static void QueueFPSMsg(TalkMessage message)
    {
        talkTime = Time.realtimeSinceStartup;
        lastTalk = message.content;

        int partner = 0;
        switch (message.channel)
        {
            case TalkChannel.Guild:
                GsServer.Instance.Send(new ChatMessageInSociety(message.roleid, message.content));
                break;
            case TalkChannel.Match:
                GsServer.Instance.Send(new ChatMessageInLeague(message.roleid, message.content));
                break;
            case TalkChannel.Friend:
                partner = message.goalid = TalkerId;
                GsServer.Instance.Send(new ChatMessage(partner, message.content));
                break;
            case TalkChannel.Whisper:
                // The whisper tab can be open with no partner chosen; such a line goes nowhere.
                if (WhisperRole == null)
                {
                    return;
                }
                partner = message.goalid = WhisperRole.roleid;
                GsServer.Instance.Send(new PrivateMessage(message.content, partner, message.rolename, message.vip, message.monthcard, message.icon, message.rank));
                break;
        }

        Enqueue(message, partner);
        Raise(message);
    }

    #endregion

    #region Queues and read flags

    /// <summary>
    /// Lines of a channel (a TalkChannel value) and, for friend and whisper, of one partner. Never
    /// null.
    /// </summary>
    public static LinkedList<TalkMessage> GetInterMsgs(int channel, int roleid)
    {
        return GetQueue((TalkChannel)channel, roleid);
    }

    /// <summary>
    /// Whether a list of this channel's lines is on screen, so a new line scrolls in live; -1 asks
    /// about the channel now shown.
    /// </summary>
    public static bool IsNeedSync(int channel)
    {
        if (!ChatContainer.Opened)
        {
            return false;
        }

        return channel == -1 ? Channel != TalkChannel.None : Channel == (TalkChannel)channel;
    }

    /// <summary>
    /// Marks the lines of the channel read: of one partner, or of all with roleid -1.
    /// </summary>
    public static void FlagRead(TalkChannel channel, int roleid)
    {
        foreach (LinkedList<TalkMessage> msgs in Queues(channel, roleid))
        {
            foreach (TalkMessage msg in msgs)
            {
                msg.readed = true;
            }
        }

        if (ViewChannel != null)
        {
            ViewChannel(channel);
        }
    }

    /// <summary>
    /// Whether the channel has unread lines: from one partner, or from any with roleid -1.
    /// </summary>
    public static bool HasUnread(TalkChannel channel, int roleid)
    {
        foreach (LinkedList<TalkMessage> msgs in Queues(channel, roleid))
        {
            foreach (TalkMessage msg in msgs)
            {
                if (!msg.readed)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// A friend's online state changed: a read system line in that friend's queue.
    /// </summary>
    public static void QueueOnline(FriendStatus friend)
    {
        TalkMessage msg = FriendLine(friend.roleid, friend.State);
        msg.readed = true;

        Enqueue(msg, friend.roleid);
        Raise(msg);
    }

    /// <summary>
    /// A whisper partner became a friend: the whisper lines move to the friend channel.
    /// </summary>
    public static void WhisperToFriend(int roleid)
    {
        LinkedList<TalkMessage> msgs;
        if (whisperMsgs.TryGetValue(roleid, out msgs))
        {
            whisperMsgs.Remove(roleid);
            foreach (TalkMessage msg in msgs)
            {
                msg.channel = TalkChannel.Friend;
                Enqueue(msg, roleid);
            }
        }

        if (WhisperRole != null && WhisperRole.roleid == roleid)
        {
            WhisperRole = null;
        }

        if (ViewChannel != null)
        {
            ViewChannel(TalkChannel.Friend);
        }
    }

    /// <summary>
    /// The guild was left: its lines go.
    /// </summary>
    public static void ClearGuildMsgs()
    {
        channelMsgs.Remove(TalkChannel.Guild);

        if (ViewChannel != null)
        {
            ViewChannel(TalkChannel.Guild);
        }
    }

    #endregion

    #region Block list

    /// <summary>
    /// LocalDB key of the block list (List&lt;ChatBlackRecord&gt;), one per server and role.
    /// </summary>
    public static string blackKey
    {
        get { return string.Format("ChatBlacks_{0}_{1}", GsServer.Instance.serverId, UserManager.GetUserId()); }
    }

    /// <summary>
    /// Blocks the role: its lines are dropped from the queues and no longer received. save writes
    /// the list to LocalDB.
    /// </summary>
    public static void Black(int roleid, string name, int vip, int rank, bool save)
    {
        if (IsBlack(roleid))
        {
            return;
        }

        Blacks.Add(new ChatBlackRecord() { roleid = roleid, name = name, vip = vip, rank = rank });
        if (save)
        {
            LocalDB.instance.Save<string, List<ChatBlackRecord>>(blackKey, Blacks);
        }

        friendMsgs.Remove(roleid);
        whisperMsgs.Remove(roleid);
        foreach (LinkedList<TalkMessage> msgs in channelMsgs.Values)
        {
            LinkedListNode<TalkMessage> node = msgs.First;
            while (node != null)
            {
                LinkedListNode<TalkMessage> next = node.Next;
                if (node.Value.roleid == roleid)
                {
                    msgs.Remove(node);
                }
                node = next;
            }
        }
    }

    public static void UnBlack(int roleid)
    {
        Blacks.RemoveAll(record => record.roleid == roleid);
        LocalDB.instance.Save<string, List<ChatBlackRecord>>(blackKey, Blacks);
    }

    private static List<ChatBlackRecord> Blacks
    {
        get
        {
            if (blacks == null)
            {
                blacks = LocalDB.instance.Get<string, List<ChatBlackRecord>>(blackKey) ?? new List<ChatBlackRecord>();
            }
            return blacks;
        }
    }

    private static bool IsBlack(int roleid)
    {
        foreach (ChatBlackRecord record in Blacks)
        {
            if (record.roleid == roleid)
            {
                return true;
            }
        }
        return false;
    }

    #endregion

    #region Helpers

    /// <summary>
    /// Queues a received line unless its sender is blocked, read if its channel and partner are
    /// on screen, and tells the listeners.
    /// </summary>
    private static void Receive(TalkMessage msg, int partner)
    {
        if (IsBlack(msg.roleid))
        {
            return;
        }

        msg.readed = IsViewing(msg.channel, partner);
        Enqueue(msg, partner);
        Raise(msg);
    }

    private static bool IsViewing(TalkChannel channel, int partner)
    {
        if (Channel != channel)
        {
            return false;
        }

        switch (channel)
        {
            case TalkChannel.Friend:
                return TalkerId == partner;
            case TalkChannel.Whisper:
                return WhisperRole != null && WhisperRole.roleid == partner;
            default:
                return true;
        }
    }

    private static TalkMessage FriendLine(int roleid, string content)
    {
        FriendStatus friend = FriendManager.getFriend(roleid);
        return friend != null
            ? Line(TalkChannel.Friend, roleid, friend.property.name, friend.property.vipstatus, friend.property.monthcard, friend.property.iconid, friend.property.rank, content)
            : Line(TalkChannel.Friend, roleid, string.Empty, 0, 0, 0, 0, content);
    }

    /// <summary>
    /// A received plain line with its sender's name and badges.
    /// </summary>
    private static TalkMessage Line(TalkChannel channel, int roleid, string name, int vip, int monthcard, int icon, int rank, string content)
    {
        return new TalkMessage() { channel = channel, roleid = roleid, rolename = name, vip = vip, monthcard = monthcard, icon = icon, rank = rank, content = content, type = ChatType.System };
    }

    private static void Enqueue(TalkMessage msg, int partner)
    {
        LinkedList<TalkMessage> msgs = GetQueue(msg.channel, partner);
        msgs.AddLast(msg);
        if (msgs.Count > MaxMsgs)
        {
            msgs.RemoveFirst();
        }
    }

    private static LinkedList<TalkMessage> GetQueue(TalkChannel channel, int partner)
    {
        LinkedList<TalkMessage> msgs;
        switch (channel)
        {
            case TalkChannel.Friend:
                if (!friendMsgs.TryGetValue(partner, out msgs))
                {
                    friendMsgs[partner] = msgs = new LinkedList<TalkMessage>();
                }
                break;
            case TalkChannel.Whisper:
                if (!whisperMsgs.TryGetValue(partner, out msgs))
                {
                    whisperMsgs[partner] = msgs = new LinkedList<TalkMessage>();
                }
                break;
            default:
                if (!channelMsgs.TryGetValue(channel, out msgs))
                {
                    channelMsgs[channel] = msgs = new LinkedList<TalkMessage>();
                }
                break;
        }
        return msgs;
    }

    /// <summary>
    /// The queues of a channel: of one partner, or every partner's with roleid -1, for friend and
    /// whisper.
    /// </summary>
    private static IEnumerable<LinkedList<TalkMessage>> Queues(TalkChannel channel, int roleid)
    {
        Dictionary<int, LinkedList<TalkMessage>> partners = null;
        if (channel == TalkChannel.Friend)
        {
            partners = friendMsgs;
        }
        else if (channel == TalkChannel.Whisper)
        {
            partners = whisperMsgs;
        }

        LinkedList<TalkMessage> msgs;
        if (partners == null)
        {
            if (channelMsgs.TryGetValue(channel, out msgs))
            {
                yield return msgs;
            }
        }
        else if (roleid == -1)
        {
            foreach (LinkedList<TalkMessage> partnerMsgs in partners.Values)
            {
                yield return partnerMsgs;
            }
        }
        else if (partners.TryGetValue(roleid, out msgs))
        {
            yield return msgs;
        }
    }

    private static void Raise(TalkMessage msg)
    {
        Action<TalkMessage> handler = null;
        switch (msg.channel)
        {
            case TalkChannel.World:
                handler = WorldMessage;
                break;
            case TalkChannel.Guild:
            case TalkChannel.Match:
            case TalkChannel.Room:
                handler = GuildMessage;
                break;
            case TalkChannel.Friend:
                handler = FriendMessage;
                break;
            case TalkChannel.Whisper:
                handler = WhisperMessage;
                break;
        }

        if (handler != null)
        {
            handler(msg);
        }
    }

    #endregion
}
