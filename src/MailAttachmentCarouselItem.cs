/*
 * Fills one carousel page: page tab starts at attachment tab × cells.Length and stops at the list
 * end, and any cells left over are cleared. For example, with 4 cells, tab 1 and 6 attachments,
 * cells 0–1 show attachments 4–5 and cells 2–3 are cleared.
 */
using System.Collections;

using UnityEngine;

using com.syvanex.data;
using com.syvanex.mail;

public class MailAttachmentCarouselItem : MonoBehaviour {
    public const int Count = 4;
    public MailAttachmentCarouselItemCell[] cells;

    public IEnumerator Render(int tab) {
        int idx = 0;
        int cell = cells.Length*tab;
        int end = Mathf.Min(cell+cells.Length, MailManager.MailDetail.attachlist.Count);
        while (idx < cells.Length && cell < end) {
            cells[idx].Render(MailManager.MailDetail.attachlist[cell]);
            ++idx;
            ++cell;
        }
        while (idx < cells.Length) {
            cells[idx].Clear();
            ++idx;
        }
        yield break;
    }
}
