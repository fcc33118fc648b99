/*
 * Shows the listed demolition objects only when the current game mode is BOMB, and hides them
 * otherwise. The check is repeated each time the component is enabled.
 */
using UnityEngine;
using client;

public class ZaldeVexElements : MonoBehaviour
{
    public GameObject[] demolitions;

    public void OnEnable()
    {
        int mode    = DataPool.GameMode;
        bool active = mode == com.syvanex.data.GameMode.BOMB;
        foreach (GameObject demolition in this.demolitions)
        {
            demolition.SetActive(active);
        }
    }
}
