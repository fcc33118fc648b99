/*
 * Extends the biochemistry scoreboard with a panel of terminator and zombie counts. The panel is
 * shown while BioHeros is non-empty or after ClientManager.HunterIn reports an arrival. The counts
 * refresh with every base player update but are read only while the panel is active in the
 * hierarchy.
 */
using UnityEngine;
using System.Globalization;

public class TerminatorScoreBoard : BiochemScoreBoard
{
	public GameObject hunterIn;
	public UILabel hunterCount;
	public UILabel ghostCount;
	
	public override void Awake()
	{
		base.Awake();
		hunterIn.SetActive(false);
	}
	
	protected override void UpdatePlayers()
	{
		base.UpdatePlayers();
		UpdateTerminators();
	}

    protected void UpdateTerminators()
    {
        if (hunterIn.activeInHierarchy)
        {
            int term;
            int zombie;
            client.DataPool.GetTerminators(out term, out zombie);
            hunterCount.text = term.ToString(CultureInfo.InvariantCulture);
            ghostCount.text = zombie.ToString(CultureInfo.InvariantCulture);
        }
    }

    protected override void OnEnable()
	{
        base.OnEnable();

        // The panel state is recomputed on each enable, because OnDisable always hides it.
        hunterIn.SetActive(client.DataPool.BioHeros.Count > 0);
        UpdateTerminators();
        ClientManager.HunterIn += OnHunterIn;
	}
	
	protected override void OnDisable()
	{
		base.OnDisable();

        hunterIn.SetActive(false);
        ClientManager.HunterIn -= OnHunterIn;
	}

    private void OnHunterIn(bool coming)
    {
        hunterIn.SetActive(coming);
        if (coming) UpdateTerminators();
    }
}
