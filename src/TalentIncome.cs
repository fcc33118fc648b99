/*
 * Shows one talent type's name and points spent, redrawn on enable and whenever a talent of the
 * same type is added.
 */
using UnityEngine;

public class TalentIncome : MonoBehaviour {

    private UILabel value;
	public int type = 1;

	public void Awake () {
		value = transform.FindChild("Value").GetComponent<UILabel>();		
	}
	
    public void OnEnable()
    {
        Refresh();
        TalentManager.TalentAdded += OnTalentAdded;
    }

    public void OnDisable()
    {
        TalentManager.TalentAdded -= OnTalentAdded;
    }

    public void Refresh()
    {
        value.text = string.Format("{0}+{1}", GameData.instance.GetTalentName(type), TalentManager.GetTalentPoints(type));
    }

    private void OnTalentAdded(int id, int point)
    {
        // Unknown ids and other types leave the label unchanged.
        com.syvanex.data.Talent t = GameData.instance.GetTalent(id);
        if (t != null && t.type == type)
            Refresh();
    }
}
