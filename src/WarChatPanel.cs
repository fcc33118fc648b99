/*
 * Battle chat overlay. Push prefixes each incoming message with its channel name, keeps the latest
 * four with a 15-second expiry time and redraws the label. FixedUpdate drops the expired oldest
 * message while more than one remains. The channel button switches between channels 0 and 1 unless
 * the game mode fixes the channel, and observers are kept on channel 2. OnSubmit sends the input
 * through WarTalker on the current channel.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class WarChatPanel : MonoBehaviour {

    public const int MaxMsgs = 4;
    public const int MsgTime = 15;

    public UILabel content;
    public UIInput input;
    public GameObject channel;
    public UISprite channelIcon;

    private int channelId = 0;
    private bool fixChannel = false;

    private struct Msg {
        public string text;
        public float time;
    }

    private readonly List<Msg> msgs = new List<Msg>();

    public static WarChatPanel Instance { get; private set; }

    public void Awake() {
        Instance = this;
        gameObject.SetActive(Status.online);
        Clear();

        fixChannel = Judger.IsSingle(client.DataPool.GameMode) || Judger.IsSlaughter(client.DataPool.GameMode);
        UpdateChannel(client.DataPool.IsObserver
            ? 2 : 1);
        UIEventListener.Get(channel).onClick += OnChannel;
    }

    public void OnDestroy() {
        Instance = null;
    }

    public void Push(int channelid, string tname, int member, string ttext) {
        StringBuilder sb = new StringBuilder();
        // Text 524 is used when member > 0, otherwise 525. Channel 3 switches to 545 or 555, and
        // channel ids outside 0 to 3 get no prefix.
        int msgId = member > 0 ? 524 : 525;
        switch (channelid) {
            case 0:
                sb.Append(TextPool.GetConcept(56));
                break;
            case 1:
                sb.Append(TextPool.GetConcept(57));
                break;
            case 2:
                sb.Append(TextPool.GetConcept(58));
                break;
            case 3:
                sb.Append(TextPool.GetConcept(64));
                msgId = member > 0 ? 545 : 555;
                break;
        }
        sb.Append(TextPool.Get(msgId, tname, ttext));

        msgs.Add(new Msg { text = sb.ToString(), time = Time.time + MsgTime });
        // Trimming happens right after each add, so the list never holds more than four messages.
        if (msgs.Count > MaxMsgs) {
            msgs.RemoveAt(0);
        }
        UpdateMsgs();
    }

    public void Clear() {
        msgs.Clear();
        content.text = string.Empty;
    }

    public void FixedUpdate() {
        // A message expires only while others remain, so the last message stays until a new one
        // pushes it out.
        if (msgs.Count > 1) {
            if (msgs[0].time < Time.time) {
                msgs.RemoveAt(0);
                UpdateMsgs();
            }
        }
    }

    void OnChannel(GameObject go) {
        if (client.DataPool.IsObserver) {  // Observer
            UpdateChannel(2);
        } else if (!fixChannel) {
            // The channel alternates (0+1)%2=1 and (1+1)%2=0 between the room and team channels.
            UpdateChannel((channelId + 1) % 2);
        }
    }

    void UpdateChannel(int channelid) {
        channelId = channelid;
        switch (channelid) {
            case 0:
                channelIcon.spriteName = "BTN_RoomChannel";
                break;
            case 1:
                channelIcon.spriteName = "BTN_TeamChannel";
                break;
            case 2:
                channelIcon.spriteName = "BTN_Ob";
                break;
        }
    }

    void UpdateMsgs() {
        StringBuilder sb = new StringBuilder();
        // This needs at least one message. Both callers run it only when the list is non-empty.
        sb.Append(msgs[0].text);
        for (int i = 1; i < msgs.Count; ++i) {
            sb.Append("\n").Append(msgs[i].text);
        }
        content.text = sb.ToString();
    }

    public void OnSubmit() {
        if (input != null) {
            var content = input.text;
            if (!string.IsNullOrEmpty(content)) {
                // Input longer than 30 characters shows notice 480 with the limit, and the text is
                // left in place for editing.
                if (content.Length > 30) {
                    Callboard.Show(480, 30);
                } else {
                    WarTalker.Send(channelId, content);
                    input.text = string.Empty;
                }
            }
        }
    }
}
