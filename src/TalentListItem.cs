/*
 * One talent slot showing its icon and spent/max points. Refresh binds it to a talent id, and
 * TalentAdded updates the count while the slot is enabled.
 */
using System.Collections;
using UnityEngine;

public class TalentListItem : MonoBehaviour
{
    private UITexture icon;
    private UILabel points;
    public int talentid { get; set; }

    public void Awake()
    {
        icon = transform.FindChild("Icon").GetComponent<UITexture>();
        points = transform.FindChild("PointsVal").GetComponent<UILabel>();
    }

    public void OnEnable()
    {
        TalentManager.TalentAdded += OnTalentAdded;
    }

    public void OnDisable()
    {
        TalentManager.TalentAdded -= OnTalentAdded;
        icon.mainTexture = null;
    }

    public IEnumerator Refresh(int id)
    {
        this.talentid = id;
        var talent = GameData.instance.GetTalent(id);
        if (talent == null)
        {
            // Unknown ids, including the -1 padding of a short row, hide the slot.
            gameObject.SetActive(false);
            yield break;
        }
        else
        {
            gameObject.SetActive(true);
        }

        points.text = string.Format("{0}/{1}", TalentManager.GetTalentPoint(talentid), talent.maxLevel);
        AssetLoader loader = WindowMgr.current.loader;
        var path = string.Format("UI/Images/Icon/Talent/{0}", talent.icon);
        {
            // The icon is loaded through the current window's loader and read back from
            // AssetLoader once the load finishes.
            yield return loader.Load(path, true, true);
        }
        icon.mainTexture = AssetLoader.getResource<Texture2D>(path);
    }

	public void Lock(bool locked)
	{
        points.gameObject.SetActive(!locked);
		// Disabling the collider stops clicks from reaching the row's handlers while the slot is
		// locked.
		this.collider.enabled = !locked;
	}

    private void OnTalentAdded(int id, int point)
    {
        if (id == talentid && points != null)
        {
            com.syvanex.data.Talent t = GameData.instance.GetTalent(id);
            if (t != null)
            {
                // The event's point value is shown directly, not re-read from TalentManager.
                points.text = string.Format("{0}/{1}", point, t.maxLevel);
            }
        }
    }
}
