using UnityEngine;

/// <summary>
/// Forwards toolbar tab clicks to the `RankPanel` that registers itself through the write-only
/// `panel` property.
/// </summary>
public class RankToolbar :IToolbar
{
    private RankPanel mRankPanel;
    
    public RankPanel panel
    {
        set { mRankPanel = value; }
    }
    public override void OnAction(GameObject sender)
    {
        mRankPanel.onTabSwitch(sender);
    }
}
