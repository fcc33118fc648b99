/*
 * Shows one research type's name, income and progress bar, and keeps them current while enabled:
 * OnEnable draws once and subscribes to research additions, and OnDisable unsubscribes.
 */
using UnityEngine;

public class ResearchIncome : MonoBehaviour {

    private UILabel value;
    private UISlider slider;
    public int type = 1;

	public void Awake () {		
		value = transform.FindChild("Value").GetComponent<UILabel>();
        slider = transform.FindChild("Slider").GetComponent<UISlider>();
	}

    public void OnEnable()
    {
        Refresh();
        TalentManager.ResearchAdded += OnResearchAdded;
    }

    public void OnDisable()
    {
        TalentManager.ResearchAdded -= OnResearchAdded;
    }

    public void Refresh()
    {
        value.text = string.Format("{0}+{1}", TalentManager.GetResearchName(type), TalentManager.GetResearchIncome(type));
        slider.sliderValue = TalentManager.ResearchTalentProgress(type);
    }

    /// <summary>
    /// Additions to other types or unknown talent ids are ignored, so only the matching type's
    /// label and slider are redrawn.
    /// </summary>
    private void OnResearchAdded(int talentid, int point)
    {
        com.syvanex.data.ResearchTalent talent = GameData.instance.GetResearchTalent(talentid);
        if (talent != null && talent.type == type)
            Refresh();
    }
}
