/*
 * Holds one chart row and renders it into a list item. The rank decides between a medal sprite and
 * a number, and the player's own row is tinted.
 */
using System;
using UnityEngine;

public class Ranking : IComparable<Ranking> {
    public int roleid;
    public string score;
    public string name;
    public int rank;
    public bool isMe;
    public int CompareTo(Ranking other) {
        // Sorts ascending by rank, so rank 1 comes first. For ranks 3 and 1 this returns 2, which
        // places 3 after 1.
        return rank - other.rank;
    }
}

public class RankingListItem : BaseListItem<Ranking> {
    public UILabel score;
    public UILabel playerName;
    public UILabel ranking;
    public UISprite rankIcon;

    /// <summary>
    /// A yellow-orange tint: full red, 200/255 green, no blue.
    /// </summary>
    private static readonly Color Mine = new Color(1.0f, 200 / 255.0f, 0, 1);

    public override void ForceRender() {
        score.text = data.score;
        playerName.text = data.name;
        ShowRankRankInfo(data.rank);

        var color = data.isMe ? Mine : Color.white;
        ranking.color = color;
        playerName.color = color;
        score.color = color;
    }

    protected sealed override System.Collections.IEnumerator RenderTask() {
        yield break;
    }

    private void ShowRankRankInfo(int rank) {
        // Rows without a name show no rank at all, neither medal nor number.
        if (string.IsNullOrEmpty(data.name)) {
            rankIcon.gameObject.SetActive(false);
            ranking.gameObject.SetActive(false);
            return;
        }
        
        if (rank <= 3) {
            rankIcon.gameObject.SetActive(true);
            ranking.gameObject.SetActive(false);
            switch (rank) {
                case 1:
                    rankIcon.spriteName = "Icon_Champion";
                    break;
                case 2:
                    rankIcon.spriteName = "Icon_Second_Place";
                    break;
                case 3:
                    rankIcon.spriteName = "Icon_Third_Place";
                    break;
            }
        } else {
            rankIcon.gameObject.SetActive(false);
            ranking.gameObject.SetActive(true);
            ranking.text = rank.ToString();
        }
    }

    /// <summary>
    /// Rendering is synchronous, so no coroutine is returned and coMgr is unused.
    /// </summary>
    public override Coroutine Render(UnityEngine.MonoBehaviour coMgr) {
        ForceRender();
        return null;
    }
}
