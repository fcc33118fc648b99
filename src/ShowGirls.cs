/*
 * Shows one of three character poses with a speech bubble. The bubble text is chosen by a state
 * and formatted with the current and top gain. The bubble pops in by sliding from x = 0 to its
 * designed position while scaling up from zero.
 */
using UnityEngine;

public class ShowGirls : MonoBehaviour
{
	public enum State
	{
		Remind = 0,
		Group1 = 1,
		Group2 = 2,
		Group3 = 3,
		Add_Tell = 4,
		Add_Peak = 5,
	}
	
	public enum Style
	{
		Normal = 0,
		Naughty = 1,
		Shy = 2,
	}
		
	public GameObject normal;
	public GameObject naughty;
	public GameObject shy;
	public GameObject words;
	public UILabel content;
	private Vector3 fromPos;
	private Vector3 destPos;
	
	public void Awake()
	{
	 	destPos = words.transform.localPosition;
		fromPos = new Vector3(0, destPos.y, destPos.z);
	}
	
	public void Say(bool extra, int sames, int nowgain, int topgain)
	{
		// Three or more matches show Shy, two show Naughty, and fewer show Normal.
		Style style = sames > 2 ? Style.Shy : (sames > 1 ? Style.Naughty : Style.Normal);
		
		// Extra rounds say Add_Peak when the current gain equals the top gain, otherwise Add_Tell.
		// In other rounds, 1 to 3 matches cast directly to Group1 to Group3, and any other count
		// stays Remind.
		State state = State.Remind;
		if (extra)
		{
			state = nowgain == topgain ? State.Add_Peak : State.Add_Tell;
		}
		else if (0 < sames && sames < 4)
		{
			state = (State)sames;
		}
		
		object[] paras = new object[] { nowgain, topgain };
		Say(style, state, paras);
	}
	
	public void Say(Style style, State state, params object[] paras)
	{
		normal.SetActive(Style.Normal == style);
		naughty.SetActive(Style.Naughty == style);
		shy.SetActive(Style.Shy == style);
		
		if (!words.activeSelf)
		{
			words.SetActive(true);
		}
		
		// The text keys are consecutive per State value, so the enum order must stay aligned with
		// them.
		content.text = TextPool.Get(373 + (int)state, paras);
		
		words.transform.localScale = Vector3.zero;
		TweenPosition.Begin(words, 0.5f, fromPos, destPos);
		TweenScale.Begin(words, 0.5f, Vector3.one);
	}
}
