/*
 * Exposes one UISlider field, durable, for other code to set.
 */
using UnityEngine;

public class DurableBar : MonoBehaviour 
{
	public UISlider durable;
}
