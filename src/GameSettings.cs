/*
 * A MonoBehaviour whose Awake and three static rotation-value handlers have empty bodies.
 */
using UnityEngine;

public class GameSettings : MonoBehaviour
{
	public void Awake()
	{
	}

    private static void OnRotateThresholdChanged(float speed)
    {
    }

    private static void OnRotateLowRatioChanged(float speed)
	{
	}
	
	private static void OnRotateHighRatioChanged(float speed)
	{
	}
}
