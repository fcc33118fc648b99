/*
 * Window where the player combines parts. The list shows parts owned in the depot; clicking one
 * fills the source slot with its owned count and fills the target slot with the part it combines
 * into, at one per five sources. The once and all buttons check both slots and send a combine
 * request to the server. The reply arrives in the static OnProcess, which reaches the open window
 * through s_instance; OnEnable sets that field and OnDisable and OnDestroy clear it. The minus
 * sprite lowers the source count one step at a time.
 */
using System.Collections;
using System.Collections.Generic;
using com.syvanex.equip;
using com.syvanex.io;
using UnityEngine;

public class PartCombineWindow : Window, IMarshalableBehavior, IMarshalableBehaviorPrev1219, IMarshalableBehaviorPrev0126 {
    public const int MarshalId = 47;
    
    public PartItem partItemFrom;
    public PartItem partItemTo;
    public UIEventListener decSpr;
    public PartList partList;
    public UIEventListener onceBtn;
    public UIEventListener allBtn;
    public UIEventListener allInfoBtn;
    public UIEventListener helpBtn;
    public EffectCharger combinePartEff;
    /// <summary>
    /// Taken from the effect's children in Start; OnProcess plays it, with its sound, only when one
    /// was found.
    /// </summary>
    private ParticleSystem combinePartPs;
    
    /// <summary>
    /// Points at the enabled window so the static server handler can update its slots and list;
    /// while it is null, OnProcess only shows the result message.
    /// </summary>
    private static PartCombineWindow s_instance;
    /// <summary>
    /// Keeps the dialog label's first text as a format template with three slots (name, level
    /// letter, info), so later clicks format from the template and not from a label that was
    /// already filled in.
    /// </summary>
    private string partTipLabelText;
    
    /// <summary>
    /// Waits one frame, then rebuilds the list from the depot.
    /// </summary>
    public IEnumerator Refresh() {
        yield return null;
        yield return StartCoroutine(RefreshPartList());
    }

    /// <summary>
    /// Gate for both combine buttons: it needs a source part, a target part and at least one target
    /// to make. Each failure shows its own Callboard message and stops the request.
    /// </summary>
    private bool CheckCombine() {
        if (partItemFrom.PartId <= 0) {
            Callboard.Show(842);
            return false;
        }
        if (partItemTo.PartId <= 0) {
            Callboard.Show(843);
            return false;
        }
        if (partItemTo.Count <= 0) {
            Callboard.Show(844);
            return false;
        }
        return true;
    }

    public override void Awake() {
        base.Awake();
        partList.HideTopLevelPart = true;
        partList.ShowCombinedRedPoint = true;
        // The minus sprite stays hidden until a source part is chosen.
        decSpr.gameObject.SetActive(false);
    }

    private void Start() {
        EffectCharger.Changed(combinePartEff, true, true);
        combinePartPs = combinePartEff.GetComponentInChildren<ParticleSystem>();
        
        // Fills the source slot with the whole owned count and the target with count / 5 of the
        // combined part. For example, 12 owned gives 2 targets, and 4 owned gives 0, which
        // CheckCombine then refuses. A part with no combined id clears the target.
        partList.onClickItem = (pi) => {
            int c = GameData.instance.GetCombinedPartId(pi.PartCfg);
            StartCoroutine(partItemFrom.SetItem(loader, pi.PartId, pi.Count));
            decSpr.gameObject.SetActive(pi.Count > 0);
            if (c > 0) {
                StartCoroutine(partItemTo.SetItem(loader, c, pi.Count / 5));
            } else {
                partItemTo.ClearItem();
            }
        };
        partItemFrom.onClick = (pi) => {
            if (pi.ItemCfg != null) {
                PartInfoDialog dialog = (PartInfoDialog)DialogMgr.queueDialog("PartInfoDialog", false);
                if (dialog != null) {
                    partTipLabelText = partTipLabelText ?? dialog.partTipLabel.text;
                    dialog.partTipLabel.text = string.Format(partTipLabelText, pi.ItemCfg.name, PartItem.LEVEL_NAMES[pi.PartCfg.level], pi.ItemCfg.info);
                }
            }
        };
        partItemTo.onClick = (pi) => {
            if (pi.ItemCfg != null) {
                PartInfoDialog dialog = (PartInfoDialog)DialogMgr.queueDialog("PartInfoDialog", false);
                if (dialog != null) {
                    partTipLabelText = partTipLabelText ?? dialog.partTipLabel.text;
                    dialog.partTipLabel.text = string.Format(partTipLabelText, pi.ItemCfg.name, PartItem.LEVEL_NAMES[pi.PartCfg.level], pi.ItemCfg.info);
                }
            }
        };
        
        // At one or fewer, both slots are cleared. Otherwise the source drops by one and the
        // target is recomputed as the new source count / 5, so going from 10 to 9 gives 1.
        decSpr.onClick += delegate(GameObject go) {
            if (partItemFrom.Count <= 1) {
                partItemFrom.ClearItem();
                partItemTo.ClearItem();
                decSpr.gameObject.SetActive(false);
            } else {
                partItemFrom.ChangeItemCount(partItemFrom.Count - 1);
                if (partItemTo.PartId > 0) {
                    partItemTo.ChangeItemCount(partItemFrom.Count / 5);
                }
                decSpr.gameObject.SetActive(partItemFrom.Count > 0);
            }
        };
        onceBtn.onClick += delegate(GameObject go) {
            if (!CheckCombine()) {
                return;
            }
            // Requests one combine of the source part.
            GsServer.Instance.Send(new CsCombinePart(partItemFrom.PartId, 1));
        };
        allBtn.onClick += delegate(GameObject go) {
            if (!CheckCombine()) {
                return;
            }
            // Requests as many combines as the target slot shows.
            GsServer.Instance.Send(new CsCombinePart(partItemFrom.PartId, partItemTo.Count));
        };
        allInfoBtn.onClick += delegate(GameObject go) {
            DialogMgr.queueDialog("PartAllInfoDialog", false);
        };
        helpBtn.onClick += delegate(GameObject go) {
            HelpDialog.Help(HelpDialog.Type.Part);
        };
    }
    
    /// <summary>
    /// Handles the server's combine reply. results.Count is the number of parts made, each using
    /// five sources; an empty result does nothing.
    /// </summary>
    public static void OnProcess(ScCombinePart p) {
        if (p.results.Count > 0) {
            // remove from
            if (s_instance != null && s_instance.partItemFrom.PartId == p.partid) {
                // Example: the source showed 12 and 2 were made, so c = 12 - 10 = 2 and the target
                // drops from 2 to 0. When c <= 0, both slots are cleared.
                int c = s_instance.partItemFrom.Count - p.results.Count * 5;
                if (c <= 0) {
                    s_instance.partItemFrom.ClearItem();
                    s_instance.partItemTo.ClearItem();
                    s_instance.decSpr.gameObject.SetActive(false);
                } else {
                    s_instance.partItemFrom.ChangeItemCount(c);
                    s_instance.partItemTo.ChangeItemCount(s_instance.partItemTo.Count - p.results.Count);
                    s_instance.decSpr.gameObject.SetActive(c > 0);
                }
            }

            // The list is updated even when the source slot holds a different part: the source
            // part loses five per result and the combined part gains one per result.
            int c2 = GameData.instance.GetCombinedPartId(p.partid);
            if (s_instance != null) {
                s_instance.partList.AppendParts(p.partid, -p.results.Count * 5);
                s_instance.partList.AppendParts(c2, p.results.Count);
                if (s_instance.combinePartPs != null) {
                    AudioTools.PlayAudio(56, false, false);
                    s_instance.combinePartPs.Play();
                }
            }
            
            string c3, c4;
            // Looks up the combined part's name and level for the result message.
            GameData.instance.GetPartNameLevel(c2, out c3, out c4);
            Callboard.Show(845, p.results.Count, c3, c4);
        }
    }
    
    private void OnEnable() {
        // Set before the refresh starts, so replies arriving during it already reach this window.
        s_instance = this;
        StartCoroutine(Refresh());
    }

    public override void OnDisable() {
        base.OnDisable();
        // Empties the list and both slots, so a reopened window starts blank and rebuilds through
        // OnEnable.
        partList.ClearAllParts();
        partItemFrom.ClearItem();
        partItemTo.ClearItem();
        decSpr.gameObject.SetActive(false);
        s_instance = null;
    }

    public override void OnDestroy() {
        base.OnDestroy();
        s_instance = null;
    }
    
    /// <summary>
    /// Collects the depot entries whose key is a part id, along with their subcount, into two
    /// parallel lists in matching order, and hands them to the list before it renders.
    /// </summary>
    private IEnumerator RefreshPartList() {
        List<int> partIds = new List<int>();
        List<int> counts = new List<int>();
        foreach(KeyValuePair<int, com.syvanex.item.Item> p in DepotManager.packageItems) {
            if (GameData.instance.partMap.ContainsKey(p.Key)) {
                partIds.Add(p.Key);
                counts.Add(p.Value.subcount);
            }
        }
        partList.SetParts(partIds, counts);
        yield return partList.Refresh();
    }
    
    /// <summary>
    /// Nine component references go into fixed ResourceHolder slots, then six window flags go into
    /// the stream. unmarshal reads both back by the same positions and order, so adding, removing
    /// or reordering an entry means changing both methods together.
    /// </summary>
    public OctetsStream marshal(OctetsStream os) {
        ResourceHolder rh = GetComponent<ResourceHolder>();
        if (rh == null) rh = gameObject.AddComponent<ResourceHolder>();
        int idx = 0, length = 9;
        rh.holdedResource = new Object[length];
        rh.holdedResource[idx++] = partItemFrom != null ? partItemFrom.gameObject : null;
        rh.holdedResource[idx++] = partItemTo != null ? partItemTo.gameObject : null;
        rh.holdedResource[idx++] = decSpr;
        rh.holdedResource[idx++] = partList != null ? partList.gameObject : null;
        rh.holdedResource[idx++] = onceBtn;
        rh.holdedResource[idx++] = allBtn;
        rh.holdedResource[idx++] = allInfoBtn;
        rh.holdedResource[idx++] = helpBtn;
        rh.holdedResource[idx++] = combinePartEff;
        os.marshal(this.ignoreHistory);
        os.marshal(this.childWindow);
        os.marshal(this.fullScreen);
        os.marshal(this.inStore);
        os.marshal(this.navigation);
        os.marshal(this.noFooter);
        return os;
    }
    
    /// <summary>
    /// Without a ResourceHolder it returns at once, leaving the fields untouched and the stream
    /// unread.
    /// </summary>
    public OctetsStream unmarshal(OctetsStream os) {
        ResourceHolder rh = GetComponent<ResourceHolder>();
        if (rh == null) {
            return os;
        }
        int idx = 0;
        // Each slot is taken with idx++ and then read back at idx-1; a null slot leaves the field
        // null.
        partItemFrom = rh.holdedResource[idx++] != null ? Util.UnmarshalBehaviourAsType<PartItem>(rh.holdedResource[idx-1]) : null;
        partItemTo = rh.holdedResource[idx++] != null ? Util.UnmarshalBehaviourAsType<PartItem>(rh.holdedResource[idx-1]) : null;
        decSpr = (UIEventListener)rh.holdedResource[idx++];
        partList = rh.holdedResource[idx++] != null ? Util.UnmarshalBehaviourAsType<PartList>(rh.holdedResource[idx-1]) : null;
        onceBtn = (UIEventListener)rh.holdedResource[idx++];
        allBtn = (UIEventListener)rh.holdedResource[idx++];
        allInfoBtn = (UIEventListener)rh.holdedResource[idx++];
        helpBtn = (UIEventListener)rh.holdedResource[idx++];
        combinePartEff = (EffectCharger)rh.holdedResource[idx++];
        this.ignoreHistory = os.unmarshal_boolean();
        this.childWindow = os.unmarshal_boolean();
        this.fullScreen = os.unmarshal_boolean();
        this.inStore = os.unmarshal_boolean();
        this.navigation = os.unmarshal_String();
        this.noFooter = os.unmarshal_boolean();
        return os;
    }
}
