/*
 * Renders a data collection as prefab items under a UIGrid, reusing items already built and
 * optionally building them in batches. SetDataSouce copies the data and fixes cachedSize.
 * RenderTask then re-renders existing items, builds missing ones up to cachedSize or destroys the
 * surplus, lays out the grid and restores or picks a selection. Each drag start builds the next
 * batch unless the clip range has moved up or left of the one recorded after rendering. Clicks
 * reach onSelected, which records the selection, moves a single highlight onto the item, raises
 * onItemSelected and forwards the click; the refreshing flag blocks drag loads and defers
 * SetSelectedItem.
 */
#pragma warning disable 0169
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class ListComponent<T> : MonoBehaviour {
	/// <summary>
	/// A value of 0 or less builds an item for every entry; a positive value is the batch size for
	/// the first render and each drag load. Awake caps it at 10 and turns the dimmer on when it is
	/// positive.
	/// </summary>
	public int loadThreshold = 0;
	public UIGrid grid;
	public GameObject listItemPrefab;
	public GameObject highlightPrefab;
	[HideInInspector]
	public BaseListItem<T> selectedItem;
	/// <summary>
	/// Survives re-renders: RenderTask reselects the item whose data equals this, and default(T)
	/// means nothing is selected.
	/// </summary>
	[HideInInspector]
	public T selectedData;
	public bool autoSelectFirst = true;
	public UIGrid.AnimationType animType = UIGrid.AnimationType.Bounce;
	public event Action<BaseListItem<T>> onItemSelected;

	public event Action onFinishedRendered;

	protected UIDraggablePanel mDraggablePanel;
	/// <summary>
	/// Chooses Spawner pooling instead of Instantiate and DestroyImmediate for building and
	/// disposing items.
	/// </summary>
	public bool useSpawner = false;
    public bool showDimmerWhileLoading;
    
  	//All list items
  	protected BetterList<T> mData;

	//Instantiated list items
	protected readonly BetterList<BaseListItem<T>> renderedItems = new BetterList<BaseListItem<T>>();

	/// <summary>
	/// True during RenderTask and drag batch loads; while it is set, drags are ignored and
	/// SetSelectedItem only stores its data.
	/// </summary>
	internal bool refreshing = false;

	/// <summary>
	/// Number of items RenderTask builds and the drag batch size: with 25 entries it is 25 when
	/// loadThreshold is 0, and 10 when it is 10.
	/// </summary>
	protected int cachedSize = 0;
	internal bool NoSelected { get; set; }

	/// <summary>
	/// Makes every render hide and re-show items with the grid animation, not only the first
	/// render.
	/// </summary>
	[HideInInspector]
	public bool alwaysAnim;
	[HideInInspector]
	public bool skipAnim = false;

	/// <summary>
	/// Null keeps the previous data. The input is copied into a new array, so later changes to the
	/// source are not seen; nothing is rendered until RenderTask runs.
	/// </summary>
	public virtual void SetDataSouce (IEnumerable<T> data) {
		if (data == null) {
			return;
		}
		this.mData = new BetterList<T>();
		this.mData.SetBuffer(System.Linq.Enumerable.ToArray(data));

		cachedSize = loadThreshold <= 0 ? this.mData.size : Math.Min(this.mData.size, loadThreshold);
	}

	/// <summary>
	/// While a render or batch load runs, only the data is stored and no item is built for it.
	/// </summary>
	public virtual IEnumerator AddChild(T data) {
		mData.Add(data);
		if (refreshing) {
			yield break;
		}

		BaseListItem<T> item = CreateListItem();
		item.SetDataSource(data);
		if (!NoSelected) UIEventListener.Get(item.gameObject).onClick += onSelected;

		renderedItems.Add(item);
		Coroutine co = item.Render(this);
		if (co != null) {
			yield return co;
		}

		yield return new WaitForFixedUpdate();
		item.gameObject.SetActive(true);
		this.AddChild(item);
		this.grid.Reposition();
	}

	public void Remove(T data) {

		if (EqualityComparer<T>.Default.Equals(selectedData, data)) {
			selectedData = default(T);
			selectedItem = null;
		}

		// Only the first item with equal data is destroyed; the loop stops right after removing
		// it.
		foreach(BaseListItem<T> item in this.renderedItems) {
			T val = item.data;
			if (EqualityComparer<T>.Default.Equals(val, data)) {
				DestroyImmediate(item.gameObject);
				this.renderedItems.Remove(item);
				this.grid.Reposition();
				this.mDraggablePanel.RefreshBounds();
				break;
			}
		}
		this.mData.Remove(data);
		if (autoSelectFirst && this.renderedItems.size > 0) {
			this.onSelected(this.renderedItems[0].gameObject);
		}
	}

	public BetterList<T> dataArray {
		get {
			return mData;
		}
	}

	public virtual void OnDisable () {
		this.Reset(true);
		this.ReleaseHighLight();

		if (refreshing && showDimmerWhileLoading) {
			if (ModalDimmer.instance != null) ModalDimmer.instance.Hide();
		}
		refreshing = false;
		if (mDraggablePanel.paused) mDraggablePanel.paused = false;
	}

	/// <summary>
	/// Same flag and panel cleanup as OnDisable but keeps the items; stops every coroutine running
	/// on this component, including an unfinished batch load.
	/// </summary>
	public void StopCoroutines() {
        bool showDimmer = this.showDimmerWhileLoading;
        if (refreshing && showDimmer) {
            if (ModalDimmer.instance != null) ModalDimmer.instance.Hide();
        }
        refreshing = false;
      	if (mDraggablePanel.paused) mDraggablePanel.paused = false;

		StopAllCoroutines();
	}

	public virtual IEnumerator RenderTask () {
		if (this.dataArray == null) {
			yield break;
		}

        // The dimmer is skipped for 5 or fewer entries and is shown one frame after the call.
        bool showDimmer = this.showDimmerWhileLoading && this.dataArray.size > 5;
        if (showDimmer) {
        	yield return 0;
        	if (ModalDimmer.instance != null) ModalDimmer.instance.Show(true, true, false);
        }

		this.refreshing = true;

		// Built items are reused: with 8 built, 12 entries and cachedSize 12, 8 are re-rendered
		// and 4 built; with 12 built and 5 entries, 5 are re-rendered and 7 destroyed.
		bool isFirstRender = this.renderedItems.size == 0;
		bool doAnimation = isFirstRender || this.alwaysAnim;

        int maxI = Math.Min(this.renderedItems.size, this.dataArray.size);
        int i;

		//alpa animation hidden
		if (doAnimation) {
			for (i = 0; i < maxI; ++i) {
				BaseListItem<T> item = this.renderedItems[i];
				item.gameObject.SetActive(false);
			}
		}

		for (i = 0; i < maxI; ++i) {
			T data = this.dataArray.buffer[i];
			BaseListItem<T> item = this.renderedItems[i];
			item.SetDataSource(data);
			Coroutine co = item.Render(this);
			if (co != null) {
				yield return co;
			}
		}

		// New items are all rendered first, then activated and parented together.
		if (i < cachedSize) {
			for (int j = i; j < cachedSize; ++j) {
				T data = this.dataArray.buffer[j];
				BaseListItem<T> item = this.CreateListItem();
				if (!this.NoSelected) UIEventListener.Get(item.gameObject).onClick += onSelected;
				item.SetDataSource(data);
				Coroutine co = item.Render(this);
				if (co != null) {
					yield return co;
				}
				this.renderedItems.Add(item);
			}

			for (int j = i; j < cachedSize; ++j) {
				this.renderedItems[j].gameObject.SetActive(true);
				this.AddChild(this.renderedItems[j]);
			}
		} else {
			int newSize = i;
			while (i < this.renderedItems.size) {
				GameObject go = this.renderedItems[i].gameObject;
				if (!NoSelected) UIEventListener.Get(go).onClick -= onSelected;
				if (useSpawner) {
					Spawner.Destroy(go, false, false);
				}else{
					DestroyImmediate(go);
				}
				++i;
			}

			// reset
			this.renderedItems.size = newSize;
		}

		//alpa animation show
		if (doAnimation) {
			for (i = 0; i < maxI; ++i) {
				BaseListItem<T> item = this.renderedItems[i];
				item.gameObject.SetActive(true);
			}
		}

		this.refreshing = false;
		// Set before Reposition so the layout uses it.
		this.grid.animationType = doAnimation ? this.animType : UIGrid.AnimationType.NO_ANIM;
		this.Repostion(isFirstRender);
		// _onDragStart compares the clip range against this value, which is taken after layout.
		this.mResetClipRange = this.mDraggablePanel.panel.clipRange;

		if (showDimmer) {
		    if (ModalDimmer.instance != null) ModalDimmer.instance.Hide();
		}
		if (onFinishedRendered != null) onFinishedRendered();

		// A previous selection still present in the data wins over autoSelectFirst; finding it
		// ends the task without the animation wait.
		if (!EqualityComparer<T>.Default.Equals(this.selectedData, default(T))) {
			foreach(BaseListItem<T> child in this.renderedItems) {
				if (EqualityComparer<T>.Default.Equals(this.selectedData, child.data)) {
					this.onSelected(child.gameObject);
					yield break;
				}
			}
		}

		if (autoSelectFirst) {
			if (this.renderedItems.size > 0) {
				this.onSelected(this.renderedItems[0].gameObject);
			}
		}

		// Waits 0.2 s per animating item, so a caller yielding on RenderTask resumes after the
		// animation.
		if (doAnimation && !skipAnim) yield return new WaitForSeconds(0.2f * grid.AnimatItemCount);
	}

	private void AddChild(BaseListItem<T> item) {
		Transform itemTrans = item.transform;
		itemTrans.parent = this.grid.transform;
		itemTrans.localPosition = Vector3.zero;
		itemTrans.localRotation = Quaternion.identity;
		itemTrans.localScale = Vector3.one;
		item.gameObject.layer = this.gameObject.layer;
	}

	/// <summary>
	/// The grid from the children replaces any assigned grid, and the panel comes from the grid's
	/// parents; if either is missing, Awake throws.
	/// </summary>
	public virtual void Awake() {
		this.grid = this.GetComponentInChildren<UIGrid>();

		mDraggablePanel = NGUITools.FindInParents<UIDraggablePanel>(grid.gameObject);
		mDraggablePanel.restrictWithinPanel = true;
		mDraggablePanel.onDragStart += this.onDragStart;

		if (!showDimmerWhileLoading) showDimmerWhileLoading = this.loadThreshold > 0;

		if (this.loadThreshold > 10) this.loadThreshold = 10;
	}

	public void onDragStart () {
		if (!refreshing) {
			StartCoroutine(_onDragStart());
		}
	}

	private IEnumerator _onDragStart () {
		if (this.dataArray == null) {
			yield break;
		}
		int count = this.dataArray.size;
		if (this.renderedItems.size == count) {
			yield break;
		}

		if (mDraggablePanel.panel.clipRange.y > mResetClipRange.y
			|| mDraggablePanel.panel.clipRange.x < mResetClipRange.x) {
			yield break;
		}

		// The rest of the data, capped at cachedSize: with 25 entries and cachedSize 10, 10
		// rendered gives 10 more and 22 rendered gives 3.
		int creatorCount = Math.Min(count - this.renderedItems.size, this.cachedSize);
		if (creatorCount <= 0) {
			yield break;
		}

		refreshing = true;
		mDraggablePanel.paused = true;
        if (showDimmerWhileLoading) {
            if (ModalDimmer.instance != null) ModalDimmer.instance.Show(true, true, false);
        }
		float startRefreshingTime = Time.time;
		while (creatorCount > 0) {
			BaseListItem<T> item = this.CreateListItem();
			item.gameObject.SetActive(false);
			item.SetDataSource(this.dataArray.buffer[this.renderedItems.size]);
			Coroutine co = item.Render(this);
			if (co != null) {
				yield return co;
				yield return new WaitForFixedUpdate();
			}
			item.gameObject.SetActive(true);
			this.AddChild(item);
			if (!NoSelected) UIEventListener.Get(item.gameObject).onClick += onSelected;

			// idx is read before the Add, so it is the item's own index. With maxPerLine 3, index
			// 10 is row 3, column 1, at (cellWidth, -3 * cellHeight).
			int idx = this.renderedItems.size;
			if (mDraggablePanel.IsHorizontally) {
				item.transform.localPosition = new Vector3(this.grid.cellWidth * (idx), 0, 0);
			} else if (this.grid.maxPerLine < 2) {
				//1列
				item.transform.localPosition = new Vector3(0, -this.grid.cellHeight * (idx), 0);
			} else {
				int row = this.renderedItems.size / this.grid.maxPerLine;
                int col = this.renderedItems.size % this.grid.maxPerLine;
				item.transform.localPosition = new Vector3(this.grid.cellWidth * col, -this.grid.cellHeight * (row), 0);
			}
			this.renderedItems.Add(item);
			--creatorCount;
		}

        if (showDimmerWhileLoading) {
            // A batch built in under 0.2 s is followed by a 0.2 s wait before the dimmer hides.
            if (Time.time - startRefreshingTime < 0.2f) yield return new WaitForSeconds(0.2f);
            if (ModalDimmer.instance != null) ModalDimmer.instance.Hide();
        }
		refreshing = false;
		mDraggablePanel.paused = false;
	}

	/// <summary>
	/// Null only for an empty list; otherwise the index goes straight to renderedItems.
	/// </summary>
	public BaseListItem<T> GetChild (int index) {
		if (this.renderedItems.size == 0) {
			return null;
		}else{
			return this.renderedItems[index];
		}
	}

	protected virtual void ReleaseHighLight() {
		if (highlight != null) {
			Spawner.Destroy(highlight.gameObject, false, false);
			highlight = null;
		}
	}

	/// <summary>
	/// clearPool disposes the tracked items and empties the list. In both cases every remaining
	/// grid child is unhooked and disposed, the selection is cleared, and the result is always
	/// true.
	/// </summary>
	public virtual bool Reset (bool clearPool = true) {
		// ตอน clear กำหนดให้ reset ทุก item อยู่ แต่อันนี้ให้ status ตามเดิม (ไม่ reset ดึง data ใหม่)
		if (clearPool) {
			if (useSpawner) {
				foreach (BaseListItem<T> c in this.renderedItems) {
					Spawner.Release(c);
				}
			} else {
				foreach (BaseListItem<T> c in this.renderedItems) {
					if (c != null && c.gameObject != null) {
						DestroyImmediate(c.gameObject);
					}
				}
			}
			this.renderedItems.Clear();
		}

		if (this.grid == null) {
			return true;
		}

		Transform gridTrans = this.grid.transform;
		// Counts down because DestroyImmediate removes a child at once, which would shift the
		// later indices.
		for (int i = gridTrans.childCount; i > 0; i--) {
			Transform c = gridTrans.GetChild(i-1);
			UIEventListener.Get(c.gameObject).onClick -= onSelected;
			if (useSpawner) {
				Spawner.Release(c.gameObject);
			} else {
				DestroyImmediate(c.gameObject);
			}
		}

		this.selectedItem = null;
		this.selectedData = default(T);

		return true;
	}

	private BaseListItem<T> CreateListItem() {
		GameObject go;
		if (useSpawner) {
			go = Spawner.Create(listItemPrefab, false, false, false);
		}else{
			go = (GameObject) Instantiate(listItemPrefab);
			go.SetActive(false);
		}
		BaseListItem<T> item = go.GetComponent< BaseListItem<T> >();

		return item;
	}

	public GameObject Highlight {
		get { return highlight; }
	}

	/// <summary>
	/// During a render only the data is stored, and RenderTask selects it when done. Otherwise
	/// every match goes to onSelected, so with duplicates the last match ends up selected.
	/// </summary>
	public void SetSelectedItem(T data) {
		if (this.refreshing) {
			this.selectedData = data;
			return;
		}

		foreach(BaseListItem<T> child in this.renderedItems) {
			if (EqualityComparer<T>.Default.Equals(child.data, data)) {
				this.onSelected(child.gameObject);
			}
		}
	}

	/// <summary>
	/// Only the first item with equal data is updated.
	/// </summary>
	public void ForceUpdate(T val) {
		foreach(BaseListItem<T> child in this.renderedItems) {
			if (EqualityComparer<T>.Default.Equals(child.data, val)) {
				child.SetDataSource(val);
				child.ForceRender();
				return;
			}
		}
	}

	public void ForceUpdate(int index, T val) {
		dataArray[index] = val;
		renderedItems[index].SetDataSource(val);
		renderedItems[index].ForceRender();
	}

	protected GameObject highlight;
	/// <summary>
	/// Clicking the selected item again only forwards the click. Otherwise grid.lastSelectedChild
	/// becomes the first equal entry's index, and the highlight is spawned on first use, then
	/// reparented onto the item and sized to its BoxCollider.
	/// </summary>
	protected virtual void onSelected (GameObject sender) {
		var item = sender.GetComponent<BaseListItem<T>>();

		var listener = this.gameObject.GetComponent<UIEventListener>();
		if (this.selectedItem == item) {
			if (listener != null) { //forward event to parent
				listener.OnClick();
			}
			return;
		}

		this.selectedItem = item;

		this.selectedData = this.selectedItem.data;

		for(int i = 0, n = this.mData.size; i < n; i++) {
			T val = this.mData.buffer[i];
			if (val.Equals(this.selectedData)) {
				this.grid.lastSelectedChild = i;
				break;
			}
		}

		if(highlight != null){
			var trans = this.selectedItem.transform;
			highlight.transform.parent = trans;
			highlight.transform.localPosition = Vector3.zero;
			BoxCollider collider = (BoxCollider) trans.collider;
			highlight.transform.localScale = new Vector3(collider.size.x, collider.size.y, 0);
		}else if (highlightPrefab != null) {
			highlight = Spawner.Create(highlightPrefab, false, true, false);
			var widget = highlight.GetComponentInChildren<UIWidget>();
			widget.ignoreCaculate = true;
			widget.panel = GetComponent<UIPanel>();
			var trans = this.selectedItem.transform;
			highlight.transform.parent = trans;
			highlight.transform.localPosition = Vector3.zero;
			BoxCollider collider = (BoxCollider) trans.collider;
			highlight.transform.localScale = new Vector3(collider.size.x, collider.size.y, 0);
			NGUITools.SetActive(highlight, true);
		}

		this.triggeronItemSelected();
		if (listener != null) { //forward event to parent
			listener.OnClick();
		}
	}

	/// <summary>
	/// A first render resets the scroll position; later renders keep it but pull it back within
	/// bounds.
	/// </summary>
	public virtual void Repostion (bool isFirstRender = true) {
		this.grid.Reposition();
		if (isFirstRender) {
			this.mDraggablePanel.ResetPosition();
		} else {
			this.mDraggablePanel.EnsureInBounds();
		}
	}

	public BetterList<BaseListItem<T>> GetListItems() {
		return this.renderedItems;
	}

	public virtual void OnDestroy() {
		this.mData = null;
		this.renderedItems.Clear();

		this.mDraggablePanel.onDragStart -= this.onDragStart;
		this.ReleaseHighLight();
	}

	public void ScrollToLast() {
		mDraggablePanel.ScrollToEnd();
	}

	/// <summary>
	/// Calling onDragStart lets a batch load at the new position without a drag.
	/// </summary>
	public void ScrollTo(int index) {
		this.grid.scrollPanelTo(index);
		this.onDragStart();
	}

	Vector4 mResetClipRange;
	protected virtual void triggeronItemSelected() {
		if (onItemSelected != null) {
			onItemSelected(this.selectedItem);
		}
	}

	protected void triggerListener() {
		//TRIGGER PANEL CLICK
		var listener = this.gameObject.GetComponent<UIEventListener>();
		if (listener != null) {
			listener.OnClick();
		}
	}
}
