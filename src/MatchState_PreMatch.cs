/*
 * Pre-match panel: each enable sets the time label to text 766, and the rule button opens the
 * match help dialog.
 */
using System;
using UnityEngine;

/// <summary>
/// 赛前
/// </summary>
public class MatchState_PreMatch : MonoBehaviour
{
    public UILabel time;
    public GameObject rule;

    protected void Awake()
    {
        UIEventListener.Get(rule).onClick += OnRule;
    }

    protected void OnEnable()
    {
        time.text = TextPool.Get(766);
    }

    private void OnRule(GameObject go)
    {
        HelpDialog.Help(HelpDialog.Type.Match);
    }
}
