/*
 * Social hub window whose flags mark pending friend and clan requests. The flags are set on enable
 * and refreshed whenever either manager raises a change event. On disable the flags are cleared,
 * the events unsubscribed and PrintMessage stopped.
 */
using UnityEngine;
using System.Collections;

public class SocialWindow : Window {
    public FlagHolder friend;
    public FlagHolder clan;

    protected override IEnumerator RenderTask() {
        PrintMessage.Play(true);
        yield break;
    }

    public void OnEnable() {
        // Flags are set from current state first, since change events only report later updates.
        FlagHolder.Changed(friend, FriendManager.HasRequest);
        FlagHolder.Changed(clan, SocietyManager.HasRequest);
        FriendManager.onRequestListChanged += OnFriendRequestChanged;
        SocietyManager.onRequestChanged += OnClanRequestChanged;
    }

    public override void OnDisable() {
        PrintMessage.Play(false);
        FlagHolder.Changed(friend, false);
        FlagHolder.Changed(clan, false);
        FriendManager.onRequestListChanged -= OnFriendRequestChanged;
        SocietyManager.onRequestChanged -= OnClanRequestChanged;
    }

    void OnFriendRequestChanged(FriendStatus status, bool add) {
        FlagHolder.Changed(friend, FriendManager.HasRequest);
    }

    void OnClanRequestChanged() {
        FlagHolder.Changed(clan, SocietyManager.HasRequest);
    }
}
