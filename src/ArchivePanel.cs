/*
 * Hosts the profile tab: on each render it refreshes the `ArchiveDetail` on the same object, then
 * feeds the child `Signature` the player's clan-coloured name, rank and icon id and waits for its
 * icon loading to finish. Either component may be absent, in which case that part is skipped.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.syvanex.data;
using com.syvanex.user;

public class ArchivePanel : TPanel
{
    private ArchiveDetail mArchiveDetail;
    private Signature mSignature;
    
    public void Awake()
    {
        mArchiveDetail = gameObject.GetComponent<ArchiveDetail>();
        mSignature = gameObject.GetComponentInChildren<Signature>();
    }

    public override IEnumerator Render()
    {
        if (mArchiveDetail != null)
        {
            mArchiveDetail.render();
        }

        if (mSignature != null)
        {
            var pro = UserManager.userInfo.pro;
            // These setters only store values that `Signature.Render` reads, so all three must be
            // assigned before the coroutine below starts.
            mSignature.playerNameTxt = GameData.instance.ColorByClan(pro.name, SocietyManager.ClanRank);
            mSignature.rankValue = pro.rank;
            mSignature.logoId = pro.iconid;

            yield return StartCoroutine(mSignature.Render());
        }
    }
}
