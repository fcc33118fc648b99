/*
 * Shows the prize list for the gacha kind set in the static type field before the dialog opens.
 */
using System;
using com.syvanex.data;
using com.syvanex.item;
using UnityEngine;

public class GachaListDialog : Dialog
{
    /// <summary>
    /// Static, so the last chosen kind carries over to the next showing until reassigned.
    /// </summary>
    public static Type type = Type.Common;
    
    public GameObject close;
    public GachPrizeMgr prizes;
    
    public override void Awake()
    {
        UIEventListener.Get(close).onClick += OnClose;
    }

    void OnClose(GameObject go)
    {
        DialogMgr.Hide(this, false);
    }

    public void OnShowDialog()
    {
        var datalist=new System.Collections.Generic.LinkedList<GemGacha>();
        switch (type)
        {
            case Type.Common:
                // Common lists type 1 gachas; Super lists type 3 followed by type 2 in one linked
                // list.
                datalist=GameData.instance.GetTypeGachas(1);
                break;
            case Type.Super:

                var supers= GameData.instance.GetTypeGachas(3);
                foreach (var super in supers)
                {
                    datalist.AddLast(super);
                }

                var activities = GameData.instance.GetTypeGachas(2);
                foreach (var act in activities)
                {
                    datalist.AddLast(act);
                }
                
                break;
        }
        prizes.SetDataSouce (datalist);
        StartCoroutine(prizes.RenderTask ());
    }
    public enum Type
    {
        Common,
        Super
    }
}
