/*
 * Shows a promotion panel in one of two states: Done lights the star, the success marker and the
 * charger effect, while Yet turns them off and shows current study points against the required
 * amount.
 */
using UnityEngine;

public class PromoteEvolution : MonoBehaviour
{
	public GameObject icon;
	public GameObject star;
	public UILabel points;
	public GameObject yet;
	public GameObject success;
	
	public GameObject strength;
	
	private EffectCharger charger;
	
	protected void Awake()
	{
		charger = icon.GetComponent<EffectCharger>();
		UIEventListener.Get(strength).onClick += OnStrength;
	}
	
	void OnStrength(GameObject go)
	{
		Strengthener.GoPromote();
	}
	
	public void Done()
	{
		gameObject.SetActive(true);
		yet.SetActive(false);
		EffectCharger.Changed(charger, true, true);
		star.SetActive(true);
		success.SetActive(true);
	}
	
	public void Yet(int point)
	{
		gameObject.SetActive(true);
		EffectCharger.Changed(charger, false, true);
		star.SetActive(false);
		success.SetActive(false);
		yet.SetActive(true);
		// Example: studyPoint 12 and point 30 give "12/30".
		points.text = string.Format("{0}/{1}", Strengthener.studyPoint, point);
	}
}
