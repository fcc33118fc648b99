using UnityEngine;

/// <summary>
/// Fight record of one player in an offline battle (VirtualServer). The born fields are set again
/// on every respawn; kills, deaths, score and round wins last until Clear.
/// </summary>
public class PlayerRecord
{
    public readonly int roleid;
    public string name;
    public int head;
    public int rank;
    public int stars;
    public int side;
    public int weaponid;

    public float hp;
    public float fullhp;
    public int ac;
    public int fullac;
    public bool invincible;

    public int kills;
    public int deads;
    public int score;
    public int killComb;
    public int winRound;

    public PlayerRecord(int roleid)
    {
        this.roleid = roleid;
    }

    /// <summary>
    /// Returns -1 when this damage kills, otherwise 0. A record already at 0 hp is not killed
    /// again.
    /// </summary>
    public int Damage(float hpdamage)
    {
        if (hp <= 0f) return 0;
        hp = Mathf.Clamp(hp - hpdamage, 0f, fullhp);
        return hp > 0f ? 0 : -1;
    }

    public void Killed()
    {
        hp = 0f;
        deads++;
        killComb = 0;
    }

    /// <summary>
    /// The kill adds to the streak that VirtualServer.CalcComboScore reads, and the target's stars
    /// to the score (the score ClientManager.MyKill shows).
    /// </summary>
    public void Kill(int targetStars, bool headShot)
    {
        kills++;
        killComb++;
        score += targetStars;
    }

    public void Combo(int comboScore)
    {
        score += comboScore;
    }

    public void Drain(int drainHp)
    {
        hp = Mathf.Min(hp + drainHp, fullhp);
    }

    public void Clear()
    {
        kills = 0;
        deads = 0;
        score = 0;
        killComb = 0;
        winRound = 0;
    }
}
