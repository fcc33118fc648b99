/*
 * Fills a player profile panel from a ScGetRoleInfo message. Render sets every label at once:
 * name, level, VIP, medals, cups, rank, id, clan, qualifying stats, kills, headshots and kill
 * rate. It then starts a coroutine that loads the head icon and the rank icon through the given
 * AssetLoader. OnDisable clears both textures, so a reused panel does not show the last player's
 * icons.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class RoleAttributes : MonoBehaviour
{
    public UITexture head;
    public UITexture rank;
    public UILabel Name;
    public UILabel Level;
    public VipLevel Vip;
    public MedalStatics medals;

    public UILabel Rank;
    public UILabel RoleId;
    public UILabel Clan;
    public UILabel qualifyings;
    public UILabel qualifyingWins;
    public UILabel qualifyingScore;

    public UILabel kills;
    public UILabel headshots;
    public UILabel mortality;
    public UILabel cupgold;
    public UILabel cupsilver;

    public void Render(com.syvanex.user.ScGetRoleInfo info, AssetLoader loader)
    {
        Name.text = info.name;
        // The level label and the rank lookup both use info.rank. For example, a rank of 12 shows
        // as "LV.12".
        Level.text = string.Format("LV.{0}", info.rank);

        Vip.SetLevel(info.vipstatus);
        medals.SetCount(UserManager.GetMetalCount(info.medals));

        cupgold.text = info.championcupnum.ToString(CultureInfo.InvariantCulture);
        cupsilver.text = info.elitecupnum.ToString(CultureInfo.InvariantCulture);

        // The rank name comes from CsRankMgr by the same rank number. Its icon path is looked up
        // later in RenderTask.
        com.syvanex.data.Rank r = CsRankMgr.instance.getRank(info.rank);
        Rank.text = r.rankName;
        RoleId.text = info.roleid.ToString(CultureInfo.InvariantCulture);
        Clan.text = info.teamname;
        qualifyings.text = info.ranknum.ToString(CultureInfo.InvariantCulture);
        qualifyingWins.text = info.rankwin.ToString(CultureInfo.InvariantCulture);
        qualifyingScore.text = GameData.ToTierPlus(info.rankpoint);

        kills.text = info.killnum.ToString(CultureInfo.InvariantCulture); ;
        headshots.text = info.headshots.ToString(CultureInfo.InvariantCulture); ;
        // killrate is a fraction, scaled to a whole percent and cut down rather than rounded. For
        // example, 0.456 becomes 45 and shows as "45%".
        mortality.text = string.Format("{0}%", (int)(info.killrate * 100));

        StartCoroutine(RenderTask(info.iconid, info.rank, loader));
    }

    public void OnDisable()
    {
        head.mainTexture = null;
        rank.mainTexture = null;
    }

    private IEnumerator RenderTask(int headid, int rankid, AssetLoader loader)
    {
        // After one frame the two icons are loaded one after the other, head first and then rank.
        // Each texture is set as soon as its own load completes.
        yield return 0;
        string path = CsUserLogoMgr.instance.GetIconPath(headid);
        yield return loader.Load(path);
        head.mainTexture = AssetLoader.getResource<Texture2D>(path);

        path = CsRankMgr.instance.getRankIconPath(rankid);
        yield return loader.Load(path);
        rank.mainTexture = AssetLoader.getResource<Texture2D>(path);
    }
}
