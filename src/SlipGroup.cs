using UnityEngine;

/// <summary>
/// Previous and next arrows of a paged view: each shows only while there is a page on its side.
/// </summary>
public class SlipGroup : MonoBehaviour
{
    public GameObject prev;
    public GameObject next;

    /// <summary>
    /// max is the last page index, so Set(0, 0) hides both arrows.
    /// </summary>
    public void Set(int cur, int max)
    {
        prev.SetActive(cur > 0);
        next.SetActive(cur < max);
    }
}
