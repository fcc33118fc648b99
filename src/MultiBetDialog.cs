/*
 * Offers two multiplied-bet choices: each passes Times and a factor of 2 or 3 to
 * Strengthener.MultBet, hides the dialog and notifies MultBet subscribers.
 */
using System;
using UnityEngine;

public class MultiBetDialog : Dialog
{
    private const int Times = 10;
    private const int Twice = 2;
    private const int Thrice = 3;

    public UIImageButton sameTwice;
    public UIImageButton sameThrice;
    public UIImageButton close;

    /// <summary>
    /// Cleared after one confirmation, so subscribers are called at most once per subscription;
    /// closing the dialog does not call or clear them.
    /// </summary>
    public event Action<int> MultBet;

    public override void Awake()
    {
        UIEventListener.Get(sameTwice.gameObject).onClick += OnTwice;
        UIEventListener.Get(sameThrice.gameObject).onClick += OnThrice;
        UIEventListener.Get(close.gameObject).onClick += OnClose;
    }

    private void OnTwice(GameObject go)
    {
        // Example: this button passes 10 and 2, while subscribers receive only 10.
        Strengthener.MultBet(Times, Twice);
        DialogMgr.Hide(this);
        if (MultBet != null)
        {
            MultBet(Times);
            MultBet = null;
        }
    }

    private void OnThrice(GameObject go)
    {
        Strengthener.MultBet(Times, Thrice);
        DialogMgr.Hide(this);
        if (MultBet != null)
        {
            MultBet(Times);
            MultBet = null;
        }
    }

    private void OnClose(GameObject go)
    {
        DialogMgr.Hide(this);
    }
}
