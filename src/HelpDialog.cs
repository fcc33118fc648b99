/*
 * Shows a title and body text for one help topic. Callers use the static Help method, which
 * records the topic in a static property and then loads the dialog. OnEnable maps the topic to a
 * title concept and a body text. OnDisable clears both labels, so a topic without a case appears
 * empty.
 */
using System;
using UnityEngine;

public class HelpDialog : Dialog
{
    public UILabel title;
    public UILabel content;
    public GameObject close;

    public static Type type
    {
        get;
        private set;
    }

    /// <summary>
    /// The topic must be stored before loading, because OnEnable reads it when the dialog appears.
    /// </summary>
    public static void Help(Type t)
    {
        type = t;
        DialogMgr.Load("HelpDialog", true);
    }

    public override void Awake()
    {
        // Awake only wires the close button here.
        UIEventListener.Get(close).onClick += OnClose;
    }

    public override void OnEnable()
    {
        base.OnEnable();
        switch (type)
        {
            case Type.Friendship:
                title.text = TextPool.GetConcept(87);
                content.text = TextPool.Get(20005);
                break;
            case Type.RankReward:
                title.text = TextPool.GetConcept(77);
                content.text = TextPool.Get(20006);
                break;
            case Type.Qualifying:
                title.text = TextPool.GetConcept(78);
                content.text = TextPool.Get(20007);
                break;
            case Type.ClanCraft:
                title.text = TextPool.GetConcept(124);
                content.text = TextPool.Get(20015);
                break;
            // The three match topics share one title and one body.
            case Type.Match:
            case Type.MatchQualify:
            case Type.MatchFinal:
                title.text = TextPool.GetConcept(143);
                content.text = TextPool.Get(30016);
                break;
            case Type.MatchTeamRule:
                title.text = TextPool.GetConcept(146);
                content.text = TextPool.Get(30019);
                break;
            case Type.ChampionCup:
                title.text = TextPool.GetConcept(157);
                content.text = TextPool.Get(30020);
                break;
            case Type.Part:
                title.text = TextPool.GetConcept(171);
                content.text = TextPool.Get(30021);
                break;
            default:
                break;
        }
    }

    public override void OnDisable()
    {
        base.OnDisable();
        // Clearing here keeps a previous topic's text from showing under a topic the switch does
        // not handle.
        title.text = string.Empty;
        content.text = string.Empty;
    }

    private void OnClose(GameObject go)
    {
        DialogMgr.Hide(this);
    }

    public enum Type
    {
        Friendship,
        RankReward,
        Qualifying,
        ClanCraft,
        Match,
        MatchTeamRule,
        MatchQualify,
        MatchFinal,
        ChampionCup,
        Part,
    }
}
