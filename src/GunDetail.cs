/*
 * Shows a gun's stats, special skill, icon, level tag, description and name in a detail view.
 * Render looks up the Gun record, fills each stat label, waits for the icon texture to load, then
 * scales the icon up from a tenth of its size. OnDisable blanks every label and the texture, so a
 * reused view starts empty.
 */
using UnityEngine;
using System.Collections;
using System.Text;
using System.Collections.Generic;
using Object = UnityEngine.Object;
using com.syvanex.data;

using Item = com.syvanex.data.Item;

public class GunDetail : DetailComponent<Item>
{
	public UILabel damageBar;
	public UILabel shootSpeedBar;
	public UILabel distributionBar;
	public UILabel cameraJumpBar;
	public UILabel runBar;
	public UILabel rangeBar;
	public UILabel clipBar;
	public UILabel penetrationBar;
	public BioDamageBar bioBar;
	public UILabel specialBar;
	public UILabel heroDamageBar;
	
	public UILabel info;
	public UITexture texture;
	public UILabel itemName;
	public UISprite levelTag;
	
	private GameObject viewedModel;
	private GameObject specialBarObj;
	
	public override void Awake ()
	{
		base.Awake();
		if(null == levelTag)
		{
			// When levelTag is unassigned, Judger fills it from the texture's parent transform.
			Judger.GetLevelTag(texture.transform.parent, ref levelTag);
		}
		// The special-skill row is the label's parent object and starts hidden; Render shows it
		// only for guns that have a skill.
		specialBarObj = specialBar.transform.parent.gameObject;
		specialBarObj.SetActive(false);
		
	}
	
	public override IEnumerator Render()
	{
		ReleaseCurPreviwerModel();
		
		Gun gun = GameData.instance.GetGun(data.id);
		if (gun==null)
			yield break;
		damageBar.text = Util.GetLeveldStr(Mathf.CeilToInt(gun.damageBar), gun.damageBarAddend, false, true);
		
		shootSpeedBar.text = Util.GetLeveldStr(gun.shootSpeedBar, gun.shootSpeedBarAddend, false, true);
		
		distributionBar.text = Util.GetLeveldStr(gun.DistributionBar, gun.DistributionBarAddend, false, true);
		
		cameraJumpBar.text = Util.GetLeveldStr(gun.cameraJumpBar, gun.cameraJumpBarAddend, false, true);
		
		runBar.text = Util.GetLeveldStr(gun.runBar, gun.runBarAddend, false, true);
		
		rangeBar.text = Util.GetLeveldStr(gun.rangeBar, gun.rangeBarAddend, false, true);
		
		StringBuilder clipBuf = new StringBuilder();
		// Shows rounds in the clip, then the remaining reserve: clip 30 and ammo 120 give "30/90".
		clipBuf.Append(gun.clip).Append('/').Append(gun.ammo - gun.clip);
		clipBar.text = clipBuf.ToString();
		penetrationBar.text = Util.GetLeveldStr(gun.penetrationBar, gun.penetrationBarAddend, false, true);
		
		bioBar.Set(gun.bioBar);
		
		specialBarObj.SetActive(!string.IsNullOrEmpty(gun.spSkill));
		specialBar.text = gun.spSkill;
		int prog = Strengthener.GetGunProgress(data.id);
		// The hero damage bonus is scaled by the gun's strengthening progress, so addend 5 at
		// progress 3 passes 15.
		heroDamageBar.text = Util.GetLeveldStr(gun.heroBasicDamageBar, gun.heroDamageAddendBar*prog, false, true);
		AssetLoader loader = GetLoader();
		Item item = GameData.instance.getItem(data.id);
		string path = GameData.instance.GetIconPath(item);
		// Waits for the icon asset to finish loading before reading it from AssetLoader.
		yield return loader.Load(path, true, true);
		Texture2D texture2d = AssetLoader.getResource<Texture2D>(path);
		Judger.SetLevelTag(levelTag, item.levelTag);
		
		texture.mainTexture = texture2d;
		
		if(null != info)
		info.text = item.info;

		// The icon starts at a tenth of its size and grows to DepotWindow.textureScale over half a
		// second; the tween removes itself when done.
		texture.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
		TweenScale tween = TweenScale.Begin(texture.gameObject, 0.5f, DepotWindow.textureScale);
		tween.removeWhenFinished = true;
			
		itemName.text = item.name;
	}
	
	/// <summary>
	/// Destroys the preview model immediately if one is held and clears the reference.
	/// </summary>
	private void ReleaseCurPreviwerModel(){
		if (null != viewedModel) {
			DestroyImmediate(viewedModel);
			viewedModel = null;
		}
	}
	
	public void OnDisable()
	{
		texture.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
		damageBar.text = string.Empty;
		shootSpeedBar.text = string.Empty;
		distributionBar.text = string.Empty;
		cameraJumpBar.text = string.Empty;
		runBar.text = string.Empty;
		rangeBar.text = string.Empty;
		clipBar.text = string.Empty;
		penetrationBar.text = string.Empty;
		
		if(null != info)
		info.text = string.Empty;
		
		itemName.text = string.Empty;
		
		ReleaseCurPreviwerModel();
		texture.mainTexture = null;
		Judger.SetLevelTag(levelTag, null);
	}
	
}
