/*
 * Picks the member panel to show: captains and assistants get captainPanel, all others
 * commonPanel. Reset and disable hide both, so each OnShow makes the choice afresh.
 */
using UnityEngine;

/// <summary>
/// 家族成员明细
/// </summary>
public class ClanMembers : ClanPanel
{
    public BaseMemberPanel captainPanel;

    public BaseMemberPanel commonPanel;

    public override void OnShow()
    {
        bool captain = SocietyManager.IsCaptainOrAssistant;
        captainPanel.gameObject.SetActive(captain);
        commonPanel.gameObject.SetActive(!captain);
    }

    public override void OnReset()
    {
        captainPanel.gameObject.SetActive(false);
        commonPanel.gameObject.SetActive(false);
    }

    public void OnDisable()
    {
        captainPanel.gameObject.SetActive(false);
        commonPanel.gameObject.SetActive(false);
    }
}
