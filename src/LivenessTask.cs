/*
 * Shows one liveness task: on enable it writes the entry's name for livenessType into the Label
 * child and its liveness points, formatted by Formatter.ToSymbol, into the Points child; a missing
 * entry leaves both labels unchanged.
 */
using UnityEngine;
using com.syvanex.data;

public class LivenessTask : MonoBehaviour
{
	private UILabel label;
	private UILabel points;
	
	public int livenessType = 1;

	public void Awake()
	{
		label = transform.FindChild("Label").GetComponent<UILabel>();
		points = transform.FindChild("Points").GetComponent<UILabel>();
	}
	
	public void OnEnable()
	{
		var akw = GameData.instance.GetLiveness(livenessType);
		if(akw != null)
		{
			label.text = akw.name;
			points.text = Formatter.ToSymbol(akw.liveness);
		}
	}
}
