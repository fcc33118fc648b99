using System;
using UnityEngine;

/// <summary>
/// Chat text field: wraps the NGUI input, reports every change of its text, passes on the text
/// submitted with the enter key, and inserts emotions as image tags.
/// </summary>
public class ChatUIInput : MonoBehaviour
{
    public UIInput input;

    /// <summary>
    /// Raised with the text when the player submits it from the keyboard.
    /// </summary>
    public event Action<string> onmessage;

    /// <summary>
    /// Raised after the text changed, whether typed, cleared or extended by an emotion.
    /// </summary>
    public event Action OnChanged;

    private string lastValue = string.Empty;

    public string value
    {
        get { return input.text; }
    }

    public void Awake()
    {
        if (input == null)
        {
            input = GetComponent<UIInput>();
        }
    }

    public void Update()
    {
        // NGUI reports typing only on submit, so changes are found by comparing each frame.
        string current = input.text;
        if (current != lastValue)
        {
            lastValue = current;
            Changed();
        }
    }

    public void clear()
    {
        input.text = string.Empty;
        lastValue = string.Empty;
        Changed();
    }

    /// <summary>
    /// Appends the emotion's image tag to the end of the text.
    /// </summary>
    public void onEmotion(EmotionItem emotion)
    {
        input.text = input.text + emotion.Tag;
        lastValue = input.text;
        Changed();
    }

    /// <summary>
    /// Sent by the NGUI input on this object when enter is pressed.
    /// </summary>
    void OnSubmit(string text)
    {
        if (onmessage != null)
        {
            onmessage(text);
        }
    }

    private void Changed()
    {
        if (OnChanged != null)
        {
            OnChanged();
        }
    }
}
