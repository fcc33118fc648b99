/*
 * Lists a subjoin item's stat bonuses as key and value label pairs, then shows its name,
 * description and icon. Rows are filled top to bottom, only for the bonuses present, and any
 * unused rows stay blank. OnDisable and the start of each Render clear every row, so no values
 * carry over from an earlier item.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Globalization;
using com.syvanex.data;
using Item = com.syvanex.data.Item;
using Object = UnityEngine.Object;

public class SubjoinDetail : DetailComponent<Item>
{
	/// <summary>
	/// Paired by index with values, which must hold at least as many labels as keys.
	/// </summary>
	public UILabel[] keys;
	public UILabel[] values;
	public UITexture texture;
	public UILabel itemName;
	public UILabel itemDesc;
	
	
	public override IEnumerator Render()
	{
		ClearProperty();
		Subjoin subjoin = GameData.instance.GetSubjoin(data.id);
		if (subjoin == null) yield break;
		// index is the next free row; it moves on only when a row is written and stops once keys
		// run out.
		int index = 0;
		// A value of zero still gets a row; only negative values are skipped.
		if (subjoin.addHP >= 0 && index < keys.Length)
		{
			keys[index].text = TextPool.GetConcept(90);//"生命值";
			// InvariantCulture keeps the decimal separator a period whatever the device locale is.
			values[index].text = subjoin.addHPInfo.ToString(CultureInfo.InvariantCulture);
			index ++;
		}
		if (subjoin.addSpeed >= 0 && index < keys.Length)
		{
			keys[index].text = TextPool.GetConcept(91);//"运动速度";
			values[index].text = subjoin.addSpeedInfo.ToString(CultureInfo.InvariantCulture);
			index ++;
		}
		if (subjoin.takeInTime >= 0 && index < keys.Length)
		{
			keys[index].text = TextPool.GetConcept(92);//"恢复时间";
			values[index].text = subjoin.takeInTimeInfo.ToString(CultureInfo.InvariantCulture);
			index ++;
		}
		if (subjoin.reloadTime >= 0 && index < keys.Length)
		{
			keys[index].text = TextPool.GetConcept(93);//"换弹时间";
			values[index].text = subjoin.reloadTimeInfo.ToString(CultureInfo.InvariantCulture);
			index ++;
		}
		
		// Unlike the rows above, the hero attack bonus appears only when it is greater than zero,
		// and as the last row it leaves index unchanged.
		if (subjoin.addHeroAttack > 0 && index < keys.Length)
		{
			keys[index].text = TextPool.GetConcept(122);
			values[index].text = subjoin.addHeroAttackInfo.ToString(CultureInfo.InvariantCulture);
		}
		
		AssetLoader loader = GetLoader();
		string path = GameData.instance.GetIconPath(data);
		yield return loader.Load(path, true, true);
		Texture2D texture2d = AssetLoader.getResource<Texture2D>(path);
		if (null != itemName) {
			itemName.text = data.name;
		}
		itemDesc.text = data.info;
		texture.mainTexture = texture2d;
		texture.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
		TweenScale tween = TweenScale.Begin(texture.gameObject, 0.5f, DepotWindow.textureScale);
		tween.removeWhenFinished = true;
	}
	
	public void OnDisable()
	{
		ClearProperty();
		if(null != itemName) {
			itemName.text = string.Empty;
		}
		itemDesc.text  = string.Empty;
		texture.mainTexture = null;
	}
	
	private void ClearProperty()
	{
		foreach(UILabel key in keys)
			key.text = string.Empty;
		foreach (UILabel value in values)
			value.text = string.Empty;
	}
}
