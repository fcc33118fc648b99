/*
 * Detail panel for one gun part. Render runs as a coroutine after SetDataSource: it writes each
 * stat with its added amount, sets the bio bar, name and star, then loads the icon. The buy button
 * runs the checks in OnBuy before asking ResearchManager to buy, and the research button opens the
 * research window. OnDisable blanks the icon and the stat labels.
 */
using System.Collections;
using System.Globalization;
using UnityEngine;
using com.syvanex.data;

public class TransformDetail : MonoBehaviour
{
    public UILabel damageBar;
    public UILabel shootSpeedBar;
    public UILabel distributionBar;
    public UILabel cameraJumpBar;
    public UILabel runBar;
    public UILabel rangeBar;
    public UILabel clip;
    public UILabel penetrationBar;
    public BioDamageBar bioBar;
    public UIButton buy;
    public UILabel star;
    public UIButton goResearch;//新增一个研究按钮

    public UITexture weapon;
    public UILabel weaponName;

    /// <summary>
    /// Part id shared by Render and OnBuy; it is used both as a gun id and as an item id.
    /// </summary>
    private int data;
    public void SetDataSource(int pid)
    {
        data = pid;
    }
    public void OnDisable()
    {
        weapon.mainTexture = null;

        damageBar.text = string.Empty;
        shootSpeedBar.text = string.Empty;
        distributionBar.text = string.Empty;
        cameraJumpBar.text = string.Empty;
        runBar.text = string.Empty;
        rangeBar.text = string.Empty;
        clip.text = string.Empty;
        penetrationBar.text = string.Empty;
    }

    public IEnumerator Render()
    {
        Gun gun = GameData.instance.GetGun(data);
        if (null == gun)
            yield break;

        // Damage is rounded up before formatting; the other stats pass through unchanged. Clip is
        // paired with ammo rather than with an addend field.
        damageBar.text = Util.GetLeveldStr(Mathf.CeilToInt(gun.damageBar), gun.damageBarAddend);
        shootSpeedBar.text = Util.GetLeveldStr(gun.shootSpeedBar, gun.shootSpeedBarAddend);
        distributionBar.text = Util.GetLeveldStr(gun.DistributionBar, gun.DistributionBarAddend);
        cameraJumpBar.text = Util.GetLeveldStr(gun.cameraJumpBar, gun.cameraJumpBarAddend);
        runBar.text = Util.GetLeveldStr(gun.runBar, gun.runBarAddend);
        rangeBar.text = Util.GetLeveldStr(gun.rangeBar, gun.rangeBarAddend);
        clip.text = Util.GetLeveldStr(gun.clip, gun.ammo);
        penetrationBar.text = Util.GetLeveldStr(gun.penetrationBar, gun.penetrationBarAddend);

        bioBar.Set(gun.bioBar);

        AssetLoader loader = WindowMgr.current.loader;

        Item item = GameData.instance.getItem(data);
        weaponName.text = item.name;
        star.text = item.star.ToString(CultureInfo.InvariantCulture);
                
        string path = GameData.instance.GetIconPath(item);
        yield return loader.Load(path);

        Texture2D tex2d = AssetLoader.getResource<Texture2D>(path);
        // The icon is fetched, then one fixed update passes before the weapon object is shown and
        // given the texture.
        yield return new WaitForFixedUpdate();

        NGUITools.SetActive(weapon.gameObject, true);
        weapon.mainTexture = tex2d;
    }

    public void Awake()
    {
        UIEventListener.Get(buy.gameObject).onClick += OnBuy;

        //按钮点击前往研究界面
        UIEventListener.Get(goResearch.gameObject).onClick += OnResearch;
    }

    void OnResearch(GameObject research)
    {
        WindowMgr.LoadWindow("ResearchWindow");
    }

    public void OnBuy(GameObject sender)
    {
        Part proto = ResearchData.GetPart(data);
        if (null == proto)
        {
            return;
        }

        int depotCnt = ResearchManager.GetPartCount(data);
		int depotVer = DepotManager.GetCurrentVersion(proto.modelType);
		// A negative depot version means this model is not unlocked, so buying is refused with a
		// notice.
		if (depotVer < 0 ) {
			Callboard.Show(102);		//还没解锁此等级防具
			return;
		}

		// Counts as full only when a positive holding limit is exactly reached; a limit of 0 skips
		// this check.
		if (proto.maxHolding == depotCnt && proto.maxHolding > 0) {
            Callboard.Show(91);         //已满
            return;
        }

        // UserManager.CanBuy decides whether the purchase goes ahead.
        if (UserManager.CanBuy(proto)) {
            ResearchManager.BuyParts(data);
        }
    }
}
