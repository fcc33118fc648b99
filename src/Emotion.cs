using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Emotion picker panel: filled once from the emotion table, it toggles open and closed, and a
/// click on a cell reports that cell through emotionSelected.
/// </summary>
public class Emotion : MonoBehaviour
{
    public UIGrid grid;
    public GameObject itemPrefab;

    /// <summary>
    /// A single listener, set by the chat board while it is enabled.
    /// </summary>
    public Action<EmotionItem> emotionSelected;

    private bool filled;

    public void Toggle()
    {
        if (gameObject.activeSelf)
        {
            Hide();
        }
        else
        {
            Show();
        }
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    private void Show()
    {
        gameObject.SetActive(true);
        if (!filled)
        {
            filled = true;
            Fill();
        }
    }

    private void Fill()
    {
        List<com.syvanex.data.Emotion> emotions = CsEmotionMgr.instance.emotions;
        for (int i = 0; i < emotions.Count; i++)
        {
            GameObject go = NGUITools.AddChild(grid.gameObject, itemPrefab);
            EmotionItem item = go.GetComponent<EmotionItem>();
            item.SetDataSource(emotions[i]);
            UIEventListener.Get(go).onClick += OnItemClicked;
        }
        grid.Reposition();
    }

    private void OnItemClicked(GameObject sender)
    {
        if (emotionSelected != null)
        {
            emotionSelected(sender.GetComponent<EmotionItem>());
        }
    }
}
