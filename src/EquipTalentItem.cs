/*
 * One research-talent cell. Setting talentid looks up the talent. RenderTask waits a frame, shows
 * current/max points and loads the icon texture. A click asks the open ResearchTalentDlg to
 * highlight this cell. While enabled it listens for TalentManager.ResearchAdded and, for its own
 * id, updates the points, plays a sound and attaches its EffectCharger.
 */
using System.Collections;
using com.syvanex.data;
using UnityEngine;

public class EquipTalentItem : MonoBehaviour
{
	public UITexture icon;
	public UILabel points;
	
	private EffectCharger effectAdded;

	public ResearchTalent talent
	{
		get;
		private set;
	}

	public int talentid
	{
		get
		{
			// 0 stands for no talent.
			return talent != null ? talent.id : 0;
		}
		
		set
		{
			talent = GameData.instance.GetResearchTalent(value);
		}
	}

	public void Awake()
	{
		effectAdded = GetComponent<EffectCharger>();
		// Requires an EffectCharger on the same object, since it is used without a null check.
		effectAdded.keepsize = true;
		effectAdded.delay = 1;
		effectAdded.offset = Vector3.up * -50 + Vector3.back;
		UIEventListener.Get(gameObject).onClick += OnClicked;
	}
	
	public void OnEnable()
	{
		TalentManager.ResearchAdded += OnTalentAdded;
	}
	
	public void OnDisable()
	{
		if(effectAdded != null)
		{
			effectAdded.Detach();
		}
		TalentManager.ResearchAdded -= OnTalentAdded;
	}
	
	public void Lock(bool locked)
	{
		points.gameObject.SetActive(!locked);
	}

	public IEnumerator RenderTask()
	{
		// Defers the rest by one frame before reading talent.
		yield return 0;
		if(talent == null)
		{
			yield break;
		}
		
		points.text = string.Format("{0}/{1}",TalentManager.GetResearchTalentPoint(talentid),talent.maxLevel);
		AssetLoader loader = WindowMgr.current.loader;
		string path = string.Format("UI/Images/Icon/Talent/{0}",talent.icon);
        yield return loader.Load(path, true, true);
        icon.mainTexture = AssetLoader.getResource<Texture2D>(path);
	}
	
	private void OnClicked(GameObject go)
	{
		if(ResearchTalentDlg.Instance != null)
		{
			ResearchTalentDlg.Instance.Highlight(this);
		}
	}
	
	private void OnTalentAdded(int id,int point)
	{
		if(id != talentid) return;
		if(talent != null)
		{
			points.text = string.Format("{0}/{1}",point,talent.maxLevel);
		}
		
		AudioTools.PlayAudio(41, false, false);
		if(effectAdded != null)
		{
			effectAdded.Attach();
		}
	}
}
