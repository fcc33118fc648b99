/*
 * Asks the player to pick a gender and sends the choice to the game server: 0 for the male button,
 * 1 for the female button. The modal does not hide itself after sending.
 */
using UnityEngine;
using com.syvanex.chat;
using com.syvanex.fight;
using com.syvanex.user;
using com.syvanex.data;
using com.syvanex.room;
using Commons;

public class GenderModal : BaseModal {

    public UILabel content;
    public GameObject male;
    public GameObject female;

    public override void Awake()
    {
        base.Awake();
        UIEventListener.Get(male).onClick += OnMale;
        UIEventListener.Get(female).onClick += OnFemale;

        content.text = TextPool.Get(457);
    }

    void OnMale(GameObject go)
    {
        GsServer.Instance.Send(new CsSetSex(0));
    }

    void OnFemale(GameObject go)
    {
        GsServer.Instance.Send(new CsSetSex(1));
    }
}
