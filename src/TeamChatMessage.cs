/*
 * Shows a team chat line for two seconds and then hides it; each new SetText moves the deadline
 * forward.
 */
using System.Collections;
using UnityEngine;

public class TeamChatMessage : MonoBehaviour
{
    public UILabel content;
    float disableTime = 0;

    public void SetText(string message)
    {
        content.text = message;
        disableTime = Time.time + 2f;
        
        if (!gameObject.activeInHierarchy)
        {
            gameObject.SetActive(true);
        }

        StartCoroutine(DelayDisable());
    }

    public IEnumerator DelayDisable()
    {
        // Every SetText starts another coroutine, but each one loops until the latest deadline has
        // passed, so an earlier coroutine never hides a newer message early.
        while (disableTime - Time.time > 0)
        {
            yield return new WaitForSeconds(disableTime - Time.time);
        }
        gameObject.SetActive(false);
    }
}
