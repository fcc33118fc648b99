/*
 * Fills a panel of labels with one gun's name, star level and stat values, all read from GameData
 * for the current gunid, and tints them. Assigning gunid refreshes at once only while the object
 * is active in the hierarchy; otherwise OnEnable does it. Refresh does nothing until Awake has set
 * awaked, so a gunid assigned earlier is shown on the next enable. When unreached is true, the
 * stat labels turn green, and the ammo label turns green only if the previous research entry's gun
 * has a smaller clip or ammo total.
 */
using UnityEngine;
using com.syvanex.data;

public class GunPerformance : MonoBehaviour
{
	public UILabel damageBar;
	public UILabel accuratyBar;
	public UILabel runBar;
	public UILabel ammoBar;
	public UILabel shootBar;
	public UILabel steadyBar;
	public UILabel rangeBar;
	public UILabel penetrationBar;
	public BioDamageBar bioBar;
	public UILabel weaponName;
	public UILabel weaponStar;
	public UISprite starLevel;

	/// <summary>
	/// Set in Awake; until then Refresh returns early because the labels' effect distances are not
	/// yet configured.
	/// </summary>
	private bool awaked;

	public bool unreached { get; set; }
	
	static readonly Color Red = new Color(1f, 0.627451f, 0f); // #FFA000
	
	/// <summary>
	/// -1 until a caller assigns a gun.
	/// </summary>
	int _gunid = -1;
	public int gunid {
		get { return _gunid; }
		set {
			_gunid = value;
			// Refresh reads unreached when it runs, so set unreached before gunid or the colours
			// lag until the next refresh.
			if(gameObject.activeInHierarchy)
				Refresh();
		}
	}
	
	public void Awake()
	{
		awaked = true;
		var ed = new Vector2(0.2f, 0.2f);
		damageBar.effectDistance = accuratyBar.effectDistance = runBar.effectDistance = ammoBar.effectDistance = shootBar.effectDistance = steadyBar.effectDistance = rangeBar.effectDistance = penetrationBar.effectDistance = ed;
	}
	
	public void OnEnable()
	{
		Refresh();
	}
	
	void Refresh()
	{
		if(!awaked)
			return;
		var itemCfg = GameData.instance.getItem(gunid);
		if(itemCfg != null)
		{
			weaponName.text = itemCfg.name;
			EquipLevel.SetLevel(weaponStar, starLevel, itemCfg.star, itemCfg.rarity > 0);
		}
		var gunCfg = GameData.instance.GetGun(gunid);
		if(gunCfg != null)
		{
			damageBar.text = Util.GetLeveldStr(Mathf.CeilToInt(gunCfg.damageBar), gunCfg.damageBarAddend, false, false);
			accuratyBar.text = Util.GetLeveldStr(gunCfg.DistributionBar, gunCfg.DistributionBarAddend, false, false);
			runBar.text = Util.GetLeveldStr(gunCfg.runBar, gunCfg.runBarAddend, false, false);
			// Shows clip over reserve rounds, e.g. clip 30 and ammo 120 gives "30/90".
			ammoBar.text = string.Format("{0}/{1}", gunCfg.clip, gunCfg.ammo - gunCfg.clip);
			shootBar.text = Util.GetLeveldStr(gunCfg.shootSpeedBar, gunCfg.shootSpeedBarAddend, false, false);
			steadyBar.text = Util.GetLeveldStr(gunCfg.cameraJumpBar, gunCfg.cameraJumpBarAddend, false, false);
			rangeBar.text = Util.GetLeveldStr(gunCfg.rangeBar, gunCfg.rangeBarAddend, false, false);
			penetrationBar.text = Util.GetLeveldStr(gunCfg.penetrationBar, gunCfg.penetrationBarAddend, false, false);
			bioBar.Set(gunCfg.bioBar);

			SetColor(damageBar, unreached);
			SetColor(accuratyBar, unreached);
			SetColor(runBar, unreached);
			SetColor(shootBar, unreached);
			SetColor(steadyBar, unreached);
			SetColor(rangeBar, unreached);
			SetColor(penetrationBar, unreached);

			bool ammoUnreached = false;

			// Ammo is compared against the previous research step instead of following unreached
			// directly; with no previous entry or gun it stays uncoloured.
			if(unreached)
			{
				var prev = ResearchData.GetPrevious(gunid);
				if(prev != null)
				{
					var prevGun = GameData.instance.GetGun(prev.id);
					ammoUnreached = prevGun != null && (prevGun.clip < gunCfg.clip || prevGun.ammo < gunCfg.ammo);
				}
			}
			SetColor(ammoBar, ammoUnreached);
		}
	}

	static void SetColor(UILabel label, bool unreached)
	{
		label.color = unreached ? Color.green : Color.white;
		// The outline uses the orange Red constant when the stat is not marked unreached.
		label.effectColor = unreached ? Color.green : Red;
	}
}
