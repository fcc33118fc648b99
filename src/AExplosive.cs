/*
 * On Awake, the explosive hides its control object and turns its collider into a trigger. When
 * disabled, it tells the NavMap that a C4 was removed, provided a NavMap instance exists.
 */
using UnityEngine;


public class AExplosive : MonoBehaviour
{
    public GameObject control;

    protected void Awake()
    {
        Prepare(false);
        if (collider != null)
        {
            collider.isTrigger = true;
        }
    }

    public void Prepare(bool on)
    {
        if (control != null)
            control.SetActive(on);
    }

    public void OnDisable()
    {
        if (NavMap.instance != null)
        {
            NavMap.instance.OnC4Removed();
        }
    }
}
