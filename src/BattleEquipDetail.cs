/*
 * Shows one equipment set's star score and its defence, fire and move bars, and resets all of them
 * to zero when disabled.
 */
using UnityEngine;
using System.Globalization;

public class BattleEquipDetail : MonoBehaviour {
	
	public UILabel starScore;
	public UISlider defbar;
	public UISlider firebar;
	public UISlider movebar;
	
	public void Render(int tab)
	{
		EquipManager.EquipScore equipScore = EquipManager.getEquipScore(tab);

		// Invariant culture keeps the score's number format the same whatever the device locale.
		starScore.text = equipScore.score.ToString(CultureInfo.InvariantCulture);
		defbar.sliderValue = equipScore.def;
		firebar.sliderValue = equipScore.fire;
		movebar.sliderValue = equipScore.move;
	}
	
	public void OnDisable()
	{
		starScore.text = "0";
		defbar.sliderValue = 0;
		firebar.sliderValue = 0;
		movebar.sliderValue = 0;
	}
}
