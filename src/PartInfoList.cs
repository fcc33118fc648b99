/*
 * Builds a grid of PartInfoItem rows under this object. RenderPartList creates one row per part
 * id, in order, and waits for each row's icon load before starting the next. ClearAllParts stops
 * rendering and removes the rows, and the prefab reference travels through a ResourceHolder.
 */
using System.Collections;
using System.Collections.Generic;
using com.syvanex.io;
using UnityEngine;

public class PartInfoList : MonoBehaviour, IMarshalableBehavior, IMarshalableBehaviorPrev1219, IMarshalableBehaviorPrev0126 {
    public const int MarshalId = 51;
    
    public bool DisableHit { get; set; }

    private AssetLoader loader;
    private UIGrid grid;
    
    public GameObject partInfoItemPrefab;

    private void Awake() {
        grid = GetComponent<UIGrid>();
    }
    
    private IEnumerator RenderPartItem(int partId) {
        // Looked up once in the parents and then reused. If none is found, it logs an error and
        // creates no row for this id.
        loader = loader ?? GetComponentInParent<AssetLoader>();
        if (loader == null) {
            Debug.LogError("not found AssetLoader");
            yield break;
        }

        GameObject go = (GameObject)Instantiate(partInfoItemPrefab);
        Transform tran = go.transform;
        // The row is parented under the grid with a reset local transform and this object's layer.
        // The grid repositions before the row is filled, so the row takes its place while its icon
        // is still loading.
        tran.parent = transform;
        tran.localPosition = Vector3.zero;
        tran.localRotation = Quaternion.identity;
        tran.localScale = Vector3.one;
        go.layer = gameObject.layer;
        grid.Reposition();

        PartInfoItem pii = go.GetComponent<PartInfoItem>();
        yield return StartCoroutine(pii.RenderItem(loader, partId));
    }
    
    public IEnumerator RenderPartList(ICollection<int> partIds) {
        foreach (int partId in partIds) {
            yield return StartCoroutine(RenderPartItem(partId));
        }
    }

    public void ClearAllParts() {
        // Stopping coroutines first keeps a render in progress from adding rows after the clear.
        StopAllCoroutines();
        grid.scrollPanelTo(0);
        Transform t = grid.gameObject.transform;
        for (int i = 0, length = t.childCount; i < length; i++) {
            Destroy(t.GetChild(i).gameObject);
        }
        // Destroy takes effect at the end of the frame, so the children are also detached here to
        // empty the grid at once.
        t.DetachChildren();
    }
    
    public OctetsStream marshal(OctetsStream os) {
        ResourceHolder rh = GetComponent<ResourceHolder>();
        if (rh == null) rh = gameObject.AddComponent<ResourceHolder>();
        int idx = 0, length = 1;
        rh.holdedResource = new Object[length];
        rh.holdedResource[idx++] = partInfoItemPrefab;
        return os;
    }
    
    public OctetsStream unmarshal(OctetsStream os) {
        ResourceHolder rh = GetComponent<ResourceHolder>();
        if (rh == null) {
            return os;
        }
        int idx = 0;
        partInfoItemPrefab = (GameObject)rh.holdedResource[idx++];
        return os;
    }
}
