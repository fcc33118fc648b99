/*
 * Score board for challenge (PvE) mode showing the round number and the count of living monsters.
 * It refreshes both on enable and on each render. While enabled it listens to
 * ClientManager.MonsterAlive. In endless mode the timer's audio is switched off at Awake.
 */
using client;
using com.syvanex.gclient;
using System.Globalization;
using UnityEngine;

public class ChallengeScoreBoard : AbstractScoreBoard
{
    public UILabel rounds;
    public UILabel monsters;

    public void Awake()
    {
        if (DataPool.IsEndless)
        {
            // Endless runs keep the timer silent. The TimeAudio component is optional, hence the
            // null check.
            TimeAudio ta = timer.GetComponent<TimeAudio>();
            if (ta != null)
                ta.audioOn = false;
        }
    }

    protected void OnEnable()
    {
        UpdateRounds();
        UpdateMonsters();
        ClientManager.MonsterAlive += UpdateMonsters;
    }

    protected void OnDisable()
    {
        ClientManager.MonsterAlive -= UpdateMonsters;
    }

    protected void UpdateRounds()
    {
        // Clamps so a round of 0 or below shows as 1.
        rounds.text = Mathf.Clamp(Status.PVE_Round, 1, int.MaxValue).ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// The default of -1 means no count was passed, so the zombie alive count is read from
    /// DataPool. The MonsterAlive event supplies its own count.
    /// </summary>
    protected void UpdateMonsters(int alive = -1)
    {
        monsters.text = (alive < 0 ? DataPool.GetAlive(PlayerType.Zombie) : alive).ToString(CultureInfo.InvariantCulture);
    }

    public override void render()
    {
        UpdateRounds();
        UpdateMonsters();
        // Before the first round, the data is swapped for a zero-length running countdown before
        // the base board renders it.
        if (Status.PVE_Round < 1)
            data = new CountDown(0, CountDownMode.Run);
        base.render();
    }
}
