/*
 * Caches the mailbox list and the open mail's detail. A dirty flag ensures the list is fetched
 * from the server only after a mailbox change. A status sync marks the cache stale and flags
 * unread mail, and RequestList then either sends a list request or replays MailListGain from the
 * cache. RequestDetail records the chosen summary and asks for its detail; RequestAttach claims
 * the attachment of that detail. The attach reply removes the mail from the cached list and clears
 * the selection.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using com.syvanex.mail;

public static class MailManager
{
    public static event Action MailNotify;
    public static event Action MailListGain;
    public static event Action<ScGetMailDetail> MailDetailGain;
    public static event Action<int> MailAttached;

    public static ScGetMailDetail MailDetail;
    public static MailSummuryInfo MailSummury;

    public static bool UnReads = false;

    /// <summary>
    /// True until a list reply arrives, and true again after every status sync. It starts true, so
    /// the first RequestList always asks the server.
    /// </summary>
    private static bool dirty = true;
    public static readonly LinkedList<MailSummuryInfo> maillist = new LinkedList<MailSummuryInfo>();

    public static void Initialize()
    {
        UnReads = false;
        dirty = true;

        MailDetail = null;
        MailSummury = null;
        maillist.Clear();
    }

    #region Responses
    public static void Response(ScSyncMailBoxStatus status)
    {
        // Any status sync counts as new mail: the unread flag is set, the cache marked stale and a
        // top-level notice posted.
        UnReads = true;
        dirty = true;
        TopRecommender.Notice(TopRecommender.Type.Mail);

        if (MailNotify != null) {
            MailNotify();
        }
    }

    public static void Response(ScGetMailList mails)
    {
        dirty = false;
        // The cached list is replaced wholesale, not merged.
        maillist.Clear();
        foreach (var mail in mails.maillist) {
            maillist.AddLast(mail);
        }

        if (MailListGain != null) {
            MailListGain();
        }
    }

    public static void Response(ScGetMailDetail detail)
    {
        MailDetail = detail;
        if (MailDetailGain != null) {
            MailDetailGain(detail);
        }
    }

    public static void Response(ScGetMailAttach attach)
    {
        // ERR_NOTEXIST ends here silently; any other result is taken as the id of the mail whose
        // attachment was claimed.
        if(attach.result == ScGetMailAttach.ERR_NOTEXIST) {
            return;
        }

        Callboard.Show(739);

        // The loop breaks right after Remove, because changing the LinkedList invalidates its
        // enumerator.
        foreach (var summury in maillist)
            if (summury.mailid == attach.result) {
                maillist.Remove(summury);
                break;
            }

        // The unread flag now follows whether any mail remains in the cache.
        UnReads = maillist.Count > 0;
        if (MailAttached != null) {
            MailAttached(attach.result);
        }

        // The selection is cleared only after MailAttached fires, so handlers can still read
        // MailDetail and MailSummury.
        MailSummury = null;
        MailDetail = null;
    }
    #endregion

    #region Actions
    public static void RequestList()
    {
        if (dirty) {
            GsServer.Instance.Send(new CsGetMailList());
        } else if (MailListGain != null) {
            MailListGain();
        }
    }

    public static void RequestDetail(MailSummuryInfo summury)
    {
        // Detail is cleared first, so RequestAttach returns false until the new detail arrives.
        MailDetail = null;
        MailSummury = summury;
        GsServer.Instance.Send(new CsGetMailDetail(summury.mailid));
    }

    /// <summary>
    /// Returns false, with no request sent, when no detail is loaded.
    /// </summary>
    public static bool RequestAttach()
    {
        if (MailDetail != null) {
            GsServer.Instance.Send(new CsGetMailAttach(MailDetail.mailid));
            return true;
        }
        return false;
    }
    #endregion
}
