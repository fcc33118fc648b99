/*
 * Passes every toolbar action to the dialog queue, keyed by the name of the clicked object.
 */
using UnityEngine;


public class FriendToolbar : IToolbar {
    public override void OnAction(GameObject sender) {
        DialogMgr.queueDialog(sender.name);
    }
}
