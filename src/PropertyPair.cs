/*
 * Shows two ints as before and after values with an arrow when pair is true; otherwise only v1
 * goes in the final label. The labels not in use are cleared.
 */
using System.Globalization;
using UnityEngine;

public class PropertyPair : MonoBehaviour
{
	public UILabel before;
	public UILabel after;
	public UISprite arrow;
	public UILabel final;
	
	public void Set(int v1, int v2, bool pair)
	{
		if(pair)
		{
			final.text  = string.Empty;
		   before.text = v1.ToString(CultureInfo.InvariantCulture);
		   after.text  = v2.ToString(CultureInfo.InvariantCulture);
			arrow.gameObject.SetActive(true);
		}
		else
		{
			final.text  = v1.ToString(CultureInfo.InvariantCulture);
		   before.text = after.text = string.Empty;
			arrow.gameObject.SetActive(false);
		}
	}
}
