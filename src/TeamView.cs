/*
 * Fills one team list row from a TeammateInfo. After one frame it sets the text fields, then picks
 * a weapon picture. It loads the head and rank icons one after the other through the current
 * window's loader. Clear empties every field on Awake and OnDisable, so a reused row shows nothing
 * stale.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using client;
using client.data;
public class TeammateInfo
{
	public int roleid;
	public int propid;
	public string name;
	public string team;
	public int head;
	public int rank;
	public MetalCount medalCount;
	public int weaponid;
	public Dictionary<int, int> medalsshow = new Dictionary<int, int>();
}

public class TeamViewItem : BaseListItem<TeammateInfo>
{
	public UILabel playerName;
	public UILabel guildName;
	public UITexture head;
	public UITexture rank;
	public MedalGroup medalGroup;
	public UILabel level;
	public UILabel medalGolds;
	public UILabel medalSilvers;
	public UILabel medalBrozens;
	public UITexture weaponSketch;
	public UILabel weaponName;
	public UITexture propTexture;

	public override void Awake()
	{
		base.Awake();
		Clear();
	}

	protected override IEnumerator RenderTask()
	{
		yield return 0;

		playerName.text = data.name;
		guildName.text = data.team;
		level.text =string.Format("LV.{0}",data.rank);
		medalGolds.text = data.medalCount.gold.ToString();
		medalSilvers.text = data.medalCount.silver.ToString();
		// The third medal label takes the tong count.
		medalBrozens.text = data.medalCount.tong.ToString();
		com.syvanex.data.SeekProp prop = GameData.instance.GetSeekProp(data.propid);
		// A known prop shows its name and prop picture and clears the gun sketch. Otherwise the
		// sketch comes from the player's Property if there is one, which leaves the name empty.
		// Failing that, both come from the item matching weaponid.
		if (prop != null)
		{
			weaponName.text = prop.name;
			weaponSketch.mainTexture = null;
			Level.Instance.AssetLoader.Load(GameData.instance.GetSeekPropPath(prop), tex =>
			{
				propTexture.mainTexture = tex.getResource<Texture2D>();
			});
		}
		else
		{
			propTexture.mainTexture = null;
			string tName = string.Empty;
			string tSketch = string.Empty;
			PlayerData playerdata = DataPool.GetPlayerData(data.roleid);
			if(playerdata != null&& playerdata.Property != null)
			{
				tSketch = playerdata.Property.Sketch;
			}
			else
			{
				var item = GameData.instance.getItem(data.weaponid);
				if (item != null)
				{
					tName = item.name;
					tSketch = item.sketchSprite;
				}
			}
			weaponName.text = tName;
			if(weaponSketch != null && !string.IsNullOrEmpty(tSketch))
			{
				// The sketch is loaded only when weaponSketch is assigned and a sketch name was
				// found.
				Level.Instance.AssetLoader.Load("UI/Images/GunSketch/" + tSketch, tex =>
				{
					weaponSketch.mainTexture = tex.getResource<Texture2D>();
				});
			}
		}

		AssetLoader loader = WindowMgr.current.loader;
		string path = CsUserLogoMgr.instance.GetIconPath(data.head);
		// Each icon waits for its load to finish before it is read back from AssetLoader by the
		// same path.
		yield return loader.Load(path);
		head.mainTexture = AssetLoader.getResource<Texture2D>(path);

		path = CsRankMgr.instance.getRankIconPath(data.rank);
		yield return loader.Load(path);
		rank.mainTexture = AssetLoader.getResource<Texture2D>(path);
	}

	public void OnDisable()
	{
		Clear();
	}

	void Clear()
	{
		playerName.text = string.Empty;
		guildName.text = string.Empty;
		weaponName.text = string.Empty;
		level.text = string.Empty;
		medalGolds.text = string.Empty;
		medalSilvers.text = string.Empty;
		medalBrozens.text = string.Empty;
		head.mainTexture = null;
		rank.mainTexture = null;
		weaponSketch.mainTexture = null;
		propTexture.mainTexture = null;
	}
}
