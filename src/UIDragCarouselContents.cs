/*
 * Receives OnPress and OnDrag messages on this object and forwards them to a carousel, but only
 * while this component is enabled and the object is active.
 */
using UnityEngine;

public class UIDragCarouselContents : MonoBehaviour
{
	public AbstractCarousel carousel;

	private void OnPress(bool pressed)
	{
		if (enabled && NGUITools.GetActive(gameObject))
		{
			if (carousel != null)
				carousel.Press(pressed);
		}
	}
	
	private void OnDrag(Vector2 delta)
	{
		if (enabled && NGUITools.GetActive(gameObject))
		{
			if (carousel != null)
				carousel.Drag();
		}
	}
}
