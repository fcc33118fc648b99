/*
 * When the dialog is enabled, it shows the current league record's rank and its member names in
 * fixed slots, blanking any slots beyond the member count.
 */
using System;
using UnityEngine;

public class HallOfMembers : CloseDialog {

    [Serializable]
    public class Memeber {
        public GameObject obj;
        public UILabel name;

        public void Render(string n) {
            name.text = n;
        }
    }

    public UILabel record;
    public Memeber[] members;

    public override void OnEnable() {
        base.OnEnable();

        com.syvanex.society.ScLeagueRecordDetail detail = MatchManager.CurrentRecord;
        
        // Passes ranknum + 1 to the text, e.g. 1 for a ranknum of 0.
        record.text = TextPool.Get(762, detail.ranknum + 1);

        int i = 0;
        // Caps the loop at the slot count, so 7 names and 5 slots render only the first 5.
        int c = Mathf.Min(detail.member.Count, members.Length);
        foreach (string m in detail.member) {
            members[i++].Render(m);
            if (i >= c) {
                break;
            }
        }
        
        for (; i < members.Length; ++i) {
            members[i].Render(string.Empty);
        }
    }
}
