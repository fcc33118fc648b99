// TalkManager driven through the chat messages' own process(), as the client runs them.
using System;
using com.syvanex.chat;
using Xunit;

/// <summary>
/// Tests in one xUnit collection run one at a time. This suite shares static user and chat state.
/// </summary>
[Collection("UserManager")]
public class ChatTests
{
    public ChatTests()
    {
        // xUnit makes a new instance per test, so every test starts with empty in-memory chat
        // queues.
        TalkManager.Initialize();
    }

    [Fact]
    public void WhisperLandsInItsSendersQueueUnreadUntilFlaggedRead()
    {
        new PrivateMessage("hi", 2001, "Bob", 0, 0, 1, 10).run();

        var msgs = TalkManager.GetInterMsgs((int)TalkChannel.Whisper, 2001);
        Assert.Equal(1, msgs.Count);
        Assert.Equal("hi", msgs.First.Value.content);
        Assert.Equal("Bob", msgs.First.Value.rolename);
        Assert.True(TalkManager.HasUnread(TalkChannel.Whisper, 2001));
        // A sender of -1 asks about unread whispers from any sender.
        Assert.True(TalkManager.HasUnread(TalkChannel.Whisper, -1));

        TalkManager.FlagRead(TalkChannel.Whisper, 2001);
        Assert.False(TalkManager.HasUnread(TalkChannel.Whisper, -1));
    }

    [Fact]
    public void BlockedSenderStaysBlockedAfterReloginAndItsWhisperDoesNotLand()
    {
        TalkManager.Black(2002, "Eve", 0, 10, true);
        try
        {
            // Initialize drops the in-memory list, so the block comes back from LocalDB.
            TalkManager.Initialize();
            new PrivateMessage("spam", 2002, "Eve", 0, 0, 1, 10).run();

            Assert.Equal(0, TalkManager.GetInterMsgs((int)TalkChannel.Whisper, 2002).Count);
            Assert.False(TalkManager.HasUnread(TalkChannel.Whisper, -1));
        }
        finally
        {
            // The block is stored in LocalDB, so it is lifted in finally to keep it out of later
            // tests and runs.
            TalkManager.UnBlack(2002);
        }
    }

    [Fact]
    public void WorldMessageReachesTheWorldListeners()
    {
        TalkMessage seen = null;
        Action<TalkMessage> onWorld = msg => seen = msg;
        TalkManager.WorldMessage += onWorld;
        try
        {
            new BroadcastMessage("hello", 3001, "Cat", 2, 0, 1, 15).run();
        }
        finally
        {
            TalkManager.WorldMessage -= onWorld;
        }

        Assert.NotNull(seen);
        Assert.Equal(TalkChannel.World, seen.channel);
        Assert.Equal("Cat", seen.rolename);
        // The world queue, keyed 0, holds the very object handed to the listeners.
        Assert.Same(seen, TalkManager.GetInterMsgs((int)TalkChannel.World, 0).Last.Value);
    }

    [Fact]
    public void SentTextLosesItsColourTagsWhole()
    {
        // ChatBoard's send filter.
        Assert.Equal("Hi there", Formatter.Filter("[ff0000]Hi[-] there", true, true));
    }
}
