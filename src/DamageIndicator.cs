/*
 * Component exposing a single slider for a damage display.
 */
using UnityEngine;

public class DamageIndicator : MonoBehaviour {

	public UISlider slider;
}
