/*
 * Keeps activity notices cached in memory and in PlayerPrefs, keyed by notice id. The
 * ScActivityNoticeInfo response sets the current id list. RequestDynmic then asks the server only
 * for ids missing from dynamicNotices, and each ScGetActivityNotice reply is cached, stored and
 * may raise NoticeLoaded. Nothing is requested until the ServerIDResponse has been handled. After
 * Initialize, the first request that gets past that check also reconciles storage with the list:
 * it deletes notices no longer listed and preloads the rest.
 */
using UnityEngine;
using System;
using System.Text;
using com.syvanex.user;
using System.Collections.Generic;


/// <summary>
/// In-memory form of one notice; From maps the server's title to name and its subtitle to title.
/// </summary>
public class DynamicNotice {
    public const int Start = 100000;

    public int id;
    public string name;
    public string title;
    public string content;
    public int type;
    public int status;
    public int desttime;
    public int weight;

    public DynamicNotice() {}

    public static DynamicNotice From(ScGetActivityNotice notice) {
        return new DynamicNotice() {
            id = notice.noticeid,
            name = notice.title,
            title = notice.subtitle,
            content = notice.content,
            type = notice.activitytype,
            status = notice.status,
            desttime = notice.desttime,
            weight = notice.weight,
        };
    }

    /// <summary>
    /// Copies the notice into an ActivityBoard, with status as state; desttime and weight are not
    /// copied.
    /// </summary>
    public com.syvanex.data.ActivityBoard ToBoard() {
        com.syvanex.data.ActivityBoard b = new com.syvanex.data.ActivityBoard();
        b.id = Start + id;
        b.name = name;
        b.title = title;
        b.content = content;
        b.type = type;
        b.state = status;
        b.id = id; // id is for notice
        return b;
    }

}



public static class NoticeManager {
    private const string Notice = "Notice";
    private const string Name = "Name";
    private const string Title = "Title";
    private const string Content = "Content";
    private const string Type = "Type";
    private const string Status = "Status";
    private const string Desttime = "Desttime";
    private const string Weight = "Weight";


    /// <summary>
    /// The current id list in the order it arrived; dynamicNotices holds the entries loaded so far
    /// under the same ids.
    /// </summary>
    public static readonly List<int> noticeids = new List<int>();
    public static readonly Dictionary<int, DynamicNotice> dynamicNotices = new Dictionary<int, DynamicNotice>();

    /// <summary>
    /// Set by the first RequestDynmic that passes the server check, so Noticed runs once per
    /// Initialize.
    /// </summary>
    private static bool noticed = false;
    /// <summary>
    /// Stays false until the ServerIDResponse and blocks RequestDynmic until then; the storage keys
    /// it leads to include the server id.
    /// </summary>
    private static bool ServerResponsed = false;

    public static event Action NoticeLoaded;

    public static void Initialize() {
        noticed = false;
        ServerResponsed = false;
    }

    public static void Response(com.syvanex.openau.ServerIDResponse response) {
        ServerResponsed = true;
        RequestDynmic(true);
    }

    public static void Response(ScActivityNoticeInfo activity) {
        // With the cache emptied, every listed id counts as uncached. Unless the first Noticed
        // pass refills some from storage, the request below asks for all of them.
        dynamicNotices.Clear();
        noticeids.Clear();
        noticeids.AddRange(activity.noticeids);
        RequestDynmic(true);
    }

    /// <summary>
    /// Returns true only when every listed id is cached, which includes an empty list. Otherwise it
    /// sends one CsGetActivityNotice for the missing ids and returns false; for example, ids
    /// [3,5,8] with 3 and 8 cached sends [5]. The send flag decides whether a fully cached list
    /// raises NoticeLoaded here.
    /// </summary>
    public static bool RequestDynmic(bool send = false) {
        if (!ServerResponsed) return false;
        if (!noticed) {
            noticed = true;
            Noticed();
        }
        LinkedList<int> uncached = new LinkedList<int>();
        foreach (int id in noticeids) {
            if (!dynamicNotices.ContainsKey(id)) {
                uncached.AddLast(id);
            }
        }
        if (uncached.Count > 0) {
            GsServer.Instance.Send(new CsGetActivityNotice(uncached));
            return false;
        } else {
            if (send && NoticeLoaded != null) {
                NoticeLoaded();
            }
            return true;
        }
    }

    public static void Response(ScGetActivityNotice notice) {
        DynamicNotice dn = DynamicNotice.From(notice);
        dynamicNotices[dn.id] = dn;
        Store(dn);
        // Compares counts only, so it does not check which ids are present. Each further reply
        // after the count is reached raises the event again.
        if (NoticeLoaded != null && dynamicNotices.Count >= noticeids.Count) {
            NoticeLoaded();
        }
    }

    public static void Response(ScRemoveActivityNotice notice) {
        // Deletes the stored fields as well as both in-memory entries; the saved id string is
        // rewritten only by Noticed.
        Remove(notice.noticeid);
        noticeids.Remove(notice.noticeid);
        dynamicNotices.Remove(notice.noticeid);
    }

    private static void Noticed() {
        // removes not alive notices
        string noticedIds = NoticeIds;
        // The stored string is comma-separated. A non-numeric entry makes int.Parse throw, which
        // ends the pass before the string is rewritten.
        if (noticedIds.Length > 0) {
            string[] ids = noticedIds.Split(new char[]{','});
            foreach(string idstr in ids) {
                int id = int.Parse(idstr);
                if (noticeids.IndexOf(id) == -1) {
                    // not alive
                    Remove(id);
                } else {
                    if (Contains(id)) {
                        // update cache
                        DynamicNotice notice = Gain(id);
                        if (notice != null) {
                            dynamicNotices[notice.id] = notice;
                        }
                    }
                }
            }
        }

        // update noticed ids string
        StringBuilder sb = new StringBuilder();
        // Joins the ids, so [3,5,8] gives "3,5,8". An empty list saves an empty string, which the
        // next pass skips.
        if (noticeids.Count > 0) {
            sb.Append(noticeids[0]);
            for (int i = 1; i < noticeids.Count; i++) {
                sb.Append(",").Append(noticeids[i]);
            }
        }
        NoticeIds = sb.ToString();
    }

    private static string NoticeIds {
        // Stored as a plain string through the two-argument overloads, not as Base64.
        get {
            return PrefsSerializer.GetString(Notice, "NoticeIds");
        }
        set {
            PrefsSerializer.SetString(Notice, "NoticeIds", value);
        }
    }

    private static void Remove(int id) {
        PlayerPrefs.DeleteKey(PrefsSerializer.Identity(Notice, id, Name));
        PlayerPrefs.DeleteKey(PrefsSerializer.Identity(Notice, id, Title));
        PlayerPrefs.DeleteKey(PrefsSerializer.Identity(Notice, id, Content));
        PlayerPrefs.DeleteKey(PrefsSerializer.Identity(Notice, id, Type));
        PlayerPrefs.DeleteKey(PrefsSerializer.Identity(Notice, id, NoticeManager.Status));
        PlayerPrefs.DeleteKey(PrefsSerializer.Identity(Notice, id, Desttime));
        PlayerPrefs.DeleteKey(PrefsSerializer.Identity(Notice, id, Weight));
    }

    /// <summary>
    /// Strings go through PrefsSerializer's Base64 form; ints are stored directly.
    /// </summary>
    private static void Store(DynamicNotice notice) {
        PrefsSerializer.SetString(Notice, notice.id, Name, notice.name);
        PrefsSerializer.SetString(Notice, notice.id, Title, notice.title);
        PrefsSerializer.SetString(Notice, notice.id, Content, notice.content);
        PrefsSerializer.SetInt(Notice, notice.id, Type, notice.type);
        PrefsSerializer.SetInt(Notice, notice.id, NoticeManager.Status, notice.status);
        PrefsSerializer.SetInt(Notice, notice.id, Desttime, notice.desttime);
        PrefsSerializer.SetInt(Notice, notice.id, Weight, notice.weight);
    }

    private static DynamicNotice Gain(int id) {
        // Missing keys read back as empty strings and zeros.
        return new DynamicNotice() {
            id = id,
            name = PrefsSerializer.GetString(Notice, id, Name),
            title = PrefsSerializer.GetString(Notice, id, Title),
            content = PrefsSerializer.GetString(Notice, id, Content),
            type = PrefsSerializer.GetInt(Notice, id, Type),
            status = PrefsSerializer.GetInt(Notice, id, NoticeManager.Status),
            desttime = PrefsSerializer.GetInt(Notice, id, Desttime),
            weight = PrefsSerializer.GetInt(Notice, id, Weight),
        };
    }

    private static bool Contains(int id) {
        // A notice stored with an empty name counts as absent.
        return !string.IsNullOrEmpty(PrefsSerializer.GetString(Notice, id, Name));
    }
}
