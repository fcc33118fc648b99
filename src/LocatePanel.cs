/*
 * Shows a marker over ClientManager.locatable while Status.Locating is set, converting its world
 * position to this panel's coordinates on each fixed update. The change event is subscribed only
 * while the panel is enabled, and locateVisible keeps a single tracking loop running. The marshal
 * methods keep the marker reference in a ResourceHolder.
 */
using UnityEngine;
using System.Collections;
using com.syvanex.io;

public class LocatePanel : MonoBehaviour, IMarshalableBehavior
{
    public const int MarshalId = 12;
    public Transform locate;

    private bool locateVisible;

    protected void Awake()
    {
        locate.gameObject.SetActive(locateVisible = false);
    }
    protected void OnEnable()
    {
        ClientManager.LocateChanged += OnLocateChanged;
    }
    protected void OnDisable()
    {
        ClientManager.LocateChanged -= OnLocateChanged;
        locate.gameObject.SetActive(locateVisible = false);
    }

    private void OnLocateChanged()
    {
        // locateVisible is true while a loop runs, so repeated change events do not start a second
        // one.
        if (!locateVisible && ClientManager.locatable != null)
        {
            StartCoroutine(LocateTask());
        }
    }
    private IEnumerator LocateTask()
    {
        locate.gameObject.SetActive(locateVisible = true);
        float rate = LLayout.Height / Screen.height;
        while (Status.Locating && ClientManager.locatable != null)
        {
            var crm = Lod.LodCamera;
            if (crm == null)
            {
                // Leaving the loop runs the line at the bottom, so the marker is hidden and
                // locateVisible is cleared.
                break;
            }
            var point = crm.WorldToScreenPoint(ClientManager.locatable.BodyPosition);
            // Centers the screen point and scales pixels by the ratio of LLayout.Height to
            // Screen.height; a target at the screen center lands at local (0, 0).
            point.x = (point.x - Screen.width * 0.5f) * rate;
            point.y = (point.y - Screen.height * 0.5f) * rate;
            point.z = 0;
            locate.localPosition = point;

            yield return new WaitForFixedUpdate();
        }
        locate.gameObject.SetActive(locateVisible = false);
    }

    #region IMarshalableBehavior Members

    public OctetsStream marshal(OctetsStream os)
    {
        var holder = GetComponent<ResourceHolder>();
        if (holder == null)
        {
            holder = gameObject.AddComponent<ResourceHolder>();
        }
        // The stream is returned unchanged; the marker is kept as the holder's single resource,
        // which unmarshal reads back at index 0.
        holder.holdedResource = new Object[] { locate };
        return os;
    }
    public OctetsStream unmarshal(OctetsStream os)
    {
        var holder = GetComponent<ResourceHolder>();
        if (holder == null)
        {
            return os;
        }
        locate = (Transform)holder.holdedResource[0];
        return os;
    }

    #endregion
}
