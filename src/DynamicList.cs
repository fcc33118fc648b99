/*
 * Shows a sliding window of list items over a longer list of maxIndex entries, and loads pages
 * only as the user drags toward either end. InitialRender stores the first page in rangeData,
 * builds one prefab per entry keyed by its absolute index in indexItemmap, places each item in its
 * grid cell and records the panel clip range. Each drag start checks the current clip range
 * against the window's first and last items. When the view is past an edge, it hands a start index
 * and count to AsyncRequestData, and the page comes back through OnAsyncDataLoaded, which trims
 * items at the opposite end and builds items for the page. The rendering flag stays set from
 * request to arrival and blocks further loads; HandleOutofTimeLoading clears it if nothing arrives
 * within loadingOutTime seconds.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;


public class DynamicList<T> : MonoBehaviour {
	public UIGrid grid;
	public UIDraggablePanel draggablePanel;
	public bool showDimmerWhileLoading;
	/// <summary>
	/// Also the capacity given to RangedData and the limit OnAsyncDataLoaded trims to: with 30
	/// here, 25 shown and 10 arriving, 5 items are destroyed at the far end.
	/// </summary>
	public int rangeCount; // การ์ดทั้งหมดใน list
	/// <summary>
	/// Upper bound on one page: PrependTask steps back this many entries from the window start, and
	/// AppendTask clamps its count to it.
	/// </summary>
	public int refreshingCount; // จำนวนการ์ดในหนึ่ง request
	public float loadingOutTime; // เวลาในการขอการ์ดสูงสุดที่ต้องการ
	
	private RangedData<T> rangeData;
	public GameObject listItemPrefab;
	
	/// <summary>
	/// Exclusive upper bound on data indices; InitialRender sets it and AppendTask stops requesting
	/// at it.
	/// </summary>
	public int maxIndex;
	
	/// <summary>
	/// True while items are being built or a page request is outstanding. OnDragStart ignores drags
	/// while it is set, and OnAsyncDataLoaded drops pages that arrive while it is false.
	/// </summary>
	private bool rendering = false;
	/// <summary>
	/// Drag checks subtract this from the current clip range, so scroll positions are measured from
	/// the starting view.
	/// </summary>
	private Vector4 resetClipRange;
	
	/// <summary>
	/// Keyed by absolute data index, not window position, so the window's ends are found as
	/// rangeData.Start and Start + Length - 1; if either is missing, the drag check gives up.
	/// </summary>
	private readonly Dictionary<int, GameObject> indexItemmap = new Dictionary<int, GameObject>();
	
	/// <summary>
	/// Receives the absolute start index and count of the wanted page. OnAsyncDataLoaded compares
	/// its from argument with rangeData.Start to tell a prepended page from an appended one, so a
	/// reply must carry the requested start.
	/// </summary>
	public Action<int, int> AsyncRequestData;
	
	/// <summary>
	/// If a load was pending, its dimmer and panel pause are undone so the panel is not left
	/// frozen.
	/// </summary>
	public void OnDisable() {
		if (this.rendering) {
			if (this.showDimmerWhileLoading) {
				UIDimmer.instance.Hide();
			}
			this.draggablePanel.paused = false;
			this.rendering = false;
		}
		
		// Selalu destroy object list การ์ดทิ้งทุกครั้งเมื่ออยู่หน้านี้เปลี่ยนไปหน้าอื่น
		// เปลี่ยนการ์ดจาก Sprite เป็น UITexture บ้างผิดปกติบ้างเมื่อเข้าหน้านี้ใหม่จะสลับไปมา
		foreach (KeyValuePair<int, GameObject> pair in this.indexItemmap) {
			DestroyImmediate(pair.Value);
		}
		this.indexItemmap.Clear();
		
		// With the map and the range both empty, drag checks find no end items, so InitialRender
		// must run again before anything loads.
		this.rangeData.Reset();
	}
	
	public virtual void Awake() {
		this.rangeData = new RangedData<T>(this.rangeCount);
		this.draggablePanel.onDragStart += this.OnDragStart;
	}
	
	/// <summary>
	/// Appends the whole array to the range and builds an item for each entry in turn, waiting on
	/// each Render coroutine; items stay inactive until the second loop has placed them.
	/// </summary>
	public IEnumerator InitialRender(T[] data, int maxIndex) {
		this.maxIndex = maxIndex;
		
		this.rangeData.Append(data, 0, data.Length);
		
		if (this.showDimmerWhileLoading) {
			UIDimmer.instance.Show(true, true);
		}
		this.rendering = true;
		
		for (int i = this.rangeData.Start, j = 0; j < this.rangeData.Length; j++) {
			T itemData = this.rangeData[i];
			GameObject listItemGo = (GameObject) Instantiate(this.listItemPrefab);
            listItemGo.SetActive(false);
            BaseListItem<T> listItem = listItemGo.GetComponent< BaseListItem<T> >();
            listItem.SetDataSource(itemData);
            Coroutine routine = listItem.Render(this);
            if (routine != null) {
            	yield return routine;
            }
            this.indexItemmap.Add(i, listItemGo);
            
            ++i;
		}
		// Cells use row = index / maxPerLine and col = index % maxPerLine, centred by half a cell.
		// With maxPerLine 3, cellWidth 100 and cellHeight 80, index 7 is row 2, col 1: vertical
		// lists put it at (150, -200), horizontal lists swap roles and put it at (250, -120).
		foreach (KeyValuePair<int, GameObject> itemPair in this.indexItemmap) {
			int index = itemPair.Key;
			GameObject item = itemPair.Value;
			
			Transform itemTrans = item.transform;
			int row = index / this.grid.maxPerLine;
			int col = index % this.grid.maxPerLine;
			// Assigning transform.parent keeps world scale, so the local scale is saved first and
			// written back after reparenting.
			Vector3 localScale = itemTrans.transform.localScale;
			itemTrans.transform.parent = this.grid.transform;
			// แก้ disable position Y เพิ่มเมื่อ draggable ไม่ได้อยู่ horizontal
			itemTrans.localPosition = this.draggablePanel.IsHorizontally
				? new Vector3(
					(row * this.grid.cellWidth) + (this.grid.cellWidth / 2),
					-col * this.grid.cellHeight - (this.grid.cellHeight / 2),
					itemTrans.localPosition.z)
				: new Vector3(
					(col * this.grid.cellWidth) + (this.grid.cellWidth / 2),
					-row * this.grid.cellHeight - (this.grid.cellHeight / 2),
					itemTrans.localPosition.z);
			itemTrans.localScale = localScale;
			item.SetActive(true);
		}
		
		this.resetClipRange = this.draggablePanel.panel.clipRange;
		if (this.showDimmerWhileLoading) {
			UIDimmer.instance.Hide();
		}
		this.rendering = false;
	}
	
	public void OnDragStart() {
		if (this.rendering == false) {
			StartCoroutine(this._onDragStart());
		}
	}
	
	private IEnumerator _onDragStart() {
		bool prepending = false;
		if (this.draggablePanel.IsHorizontally) {
			float startX = (this.draggablePanel.panel.clipRange.x - this.resetClipRange.x);

			int i = this.rangeData.Start;
			GameObject testItem;
			if (this.indexItemmap.TryGetValue(i, out testItem) == false) {
				yield break;
			}
			float firstX = (testItem.transform.localPosition.x - (this.grid.cellWidth / 2));
			
			// Prepends only when the view's left edge lies at least a third of a cell before the
			// first item. With cellWidth 120 and firstX 1200, startX 1170 leaves 30, under 40, so
			// nothing loads; startX 1100 leaves 100 and prepends.
			if (firstX > startX) {
				if ((firstX - startX) < (this.grid.cellWidth / 3)) {
					yield break;
				}
				prepending = true;
			} else {
				float clipEndX = (startX + this.draggablePanel.panel.clipRange.z);
				i = this.rangeData.Start + this.rangeData.Length - 1;
				if (this.indexItemmap.TryGetValue(i, out testItem) == false) {
					yield break;
				}
				float lastX = (testItem.transform.localPosition.x + (this.grid.cellWidth / 2));
				// Unless the view's right edge overshoots the last item by half a cell or more, no
				// page is requested yet.
				if (clipEndX <= lastX || (clipEndX - lastX) < (this.grid.cellWidth / 2)) {
					yield break;
				}
			}
		} else {
			float startY = (this.draggablePanel.panel.clipRange.y - this.resetClipRange.y);

			int i = this.rangeData.Start;
			GameObject testItem;
			if (this.indexItemmap.TryGetValue(i, out testItem) == false) {
				yield break;
			}
			float firstY = (testItem.transform.localPosition.y - (this.grid.cellHeight / 2));
			
			// Y runs downward as negative values. With cellHeight 80 and the first item at y -840,
			// firstY is -880; startY -850 is 30 past it, under half a cell, so nothing loads,
			// while startY -800 is 80 past and prepends.
			if (startY > firstY) {
				if ((startY - firstY) < (this.grid.cellHeight / 2)) {
					yield break;
				}
				prepending = true;
			} else {
				float clipEndY = (startY - this.draggablePanel.panel.clipRange.w);
				i = this.rangeData.Start + this.rangeData.Length - 1;
				if (this.indexItemmap.TryGetValue(i, out testItem) == false) {
					yield break;
				}
				float lastY = (testItem.transform.localPosition.y + (this.grid.cellHeight / 2));
				// An append needs lastY at least half a cell above clipEndY, which is startY minus
				// the clip height.
				if (lastY <= clipEndY || (lastY - clipEndY) < (this.grid.cellHeight / 2)) {
					yield break;
				}
			}
		}

		// The tasks only send the request; the items themselves are built later in
		// OnAsyncDataLoaded.
		yield return prepending ? StartCoroutine(this.PrependTask()) : StartCoroutine(this.AppendTask());
	}

	/// <summary>
	/// Asks for up to refreshingCount entries just before the window, clamped at 0. Start 25 with
	/// refreshingCount 10 asks for 15..24, Start 4 asks for 0..3, and Start 0 gives count 0, so
	/// nothing is sent.
	/// </summary>
	private IEnumerator PrependTask() {

		int startIndex = this.rangeData.Start - this.refreshingCount;

		if (startIndex < 0) {
			startIndex = 0;
		}
		int loadingCount = this.rangeData.Start - startIndex;

		if (loadingCount == 0) {
			yield break;
		}
		if (this.AsyncRequestData != null) {
			this.rendering = true;
			if (this.showDimmerWhileLoading) {
				UIDimmer.instance.Show(false, true);
			}
			// The flags are set before the request so drags stay ignored until the page arrives or
			// times out. The timeout is started by name because StopCoroutine with a string stops
			// only coroutines started that way.
			this.draggablePanel.paused = true;
			this.AsyncRequestData(startIndex, loadingCount);
			StartCoroutine("HandleOutofTimeLoading");
		}
	}

	/// <summary>
	/// Asks for the entries right after the window, at most refreshingCount and never past
	/// maxIndex. With Start 15, Length 20 and maxIndex 40, it asks for 5 from index 35; once the
	/// window reaches 40, nothing is sent.
	/// </summary>
	private IEnumerator AppendTask() {
		int startIndex = rangeData.Start + rangeData.Length;
		int loadingCount = this.maxIndex - startIndex;

		if (loadingCount > this.refreshingCount) {
			loadingCount = this.refreshingCount;
		}
		if (loadingCount <= 0) {
			yield break;
		}
		if (this.AsyncRequestData != null) {
			this.rendering = true;
			if (this.showDimmerWhileLoading) {
				UIDimmer.instance.Show(false, true);
			}
			this.draggablePanel.paused = true;
			this.AsyncRequestData(startIndex, loadingCount);
			StartCoroutine("HandleOutofTimeLoading");
		}
	}
	
	/// <summary>
	/// A page arriving after this deadline has cleared rendering is dropped by OnAsyncDataLoaded.
	/// </summary>
	private IEnumerator HandleOutofTimeLoading() {
		yield return new WaitForSeconds(this.loadingOutTime);
		if (this.rendering == true) {
			this.rendering = false;
			if (this.showDimmerWhileLoading) {
				UIDimmer.instance.Hide();
			}
			this.draggablePanel.paused = false;
		}
	}
	
	public IEnumerator OnAsyncDataLoaded(int from, int count, T[] data, int startIndex = 0) {
		// Stopped first so the timeout cannot release the panel while this page is built.
		this.StopCoroutine("HandleOutofTimeLoading");
		if (this.rendering == false) {
			yield break;
		}
		if (this.enabled == false) {
			yield break;
		}
		
		// Positive only when the page starts before the window, which selects the prepend path:
		// 15..24 against Start 25 gives 10.
		int prependedCount = this.rangeData.Start - from;
		
		int curLength = this.rangeData.Length;
		int removeCount = (curLength + count) - this.rangeCount;

		if (prependedCount > 0) {
			Debug.Log("Prepend "+from+" --> "+count);
			// Trims from the end opposite the new page, walking down from the last index as
			// computed before the page is added.
			for (int i = this.rangeData.Start + this.rangeData.Length - 1, j = 0; j < removeCount; ++j) {
				GameObject itemGo;
				if (this.indexItemmap.TryGetValue(i, out itemGo)) {
					this.indexItemmap.Remove(i);
					DestroyImmediate(itemGo);
				}
				--i;
			}
			// Only prependedCount entries are taken, so the new items fill exactly the gap before
			// the old start.
			this.rangeData.Prepend(data, startIndex, prependedCount);
			for (int i = this.rangeData.Start, j = 0; j < prependedCount; ++j) {
				T itemData = this.rangeData[i];
				GameObject listItemGo = (GameObject) Instantiate(this.listItemPrefab);
				listItemGo.SetActive(false);
				BaseListItem<T> listItem = listItemGo.GetComponent< BaseListItem<T> >();
				listItem.SetDataSource(itemData);
				Coroutine co = listItem.Render(this);
				if (co != null) {
					yield return co;
				}
				this.indexItemmap.Add(i, listItemGo);
				
				int row = i / this.grid.maxPerLine;
				int col = i % this.grid.maxPerLine;
				Transform itemTrans = listItemGo.transform;
				Vector3 localscale = itemTrans.localScale;
				itemTrans.parent = this.grid.transform;

				// แก้ disable position Y เพิ่มเมื่อ draggable ไม่ได้อยู่ horizontal
				itemTrans.localPosition = (this.draggablePanel.IsHorizontally
					? new Vector3(
						(row * this.grid.cellWidth) + (this.grid.cellWidth / 2),
						-col * this.grid.cellHeight - (this.grid.cellHeight / 2),
						itemTrans.localPosition.z)
					: new Vector3(
						(col * this.grid.cellWidth) + (this.grid.cellWidth / 2),
						-row * this.grid.cellHeight - (this.grid.cellHeight / 2),
						itemTrans.localPosition.z));
				itemTrans.localScale = localscale;
				listItemGo.SetActive(true);
				++i;
			}
			this.draggablePanel.ResetPauseOnEdge(true);
		} else {
			// Appending trims from the front instead, walking up from rangeData.Start.
			for (int i = this.rangeData.Start, j = 0; j < removeCount; ++j) {
				GameObject itemGo;
				if (this.indexItemmap.TryGetValue(i, out itemGo)) {
					this.indexItemmap.Remove(i);
					DestroyImmediate(itemGo);
				}
				++i;
			}
			this.rangeData.Append(data, startIndex, count);
			// Builds from the new last index downward, so the count newest entries get items.
			for (int i = this.rangeData.Start + this.rangeData.Length - 1, j = 0; j < count; ++j) {
				T itemData = this.rangeData[i];
				GameObject listItemGo = (GameObject) Instantiate(this.listItemPrefab);
				listItemGo.SetActive(false);
				BaseListItem<T> listItem = listItemGo.GetComponent< BaseListItem<T> >();
				listItem.SetDataSource(itemData);
				Coroutine co = listItem.Render(this);
				if (co != null) {
					yield return co;
				}
				
				this.indexItemmap.Add(i, listItemGo);
				int row = i / this.grid.maxPerLine;
				int col = i % this.grid.maxPerLine;
				Transform itemTrans = listItemGo.transform;
				Vector3 localscale = itemTrans.localScale;
				itemTrans.parent = this.grid.transform;

				itemTrans.localPosition = this.draggablePanel.IsHorizontally
					? new Vector3(
						(row * this.grid.cellWidth) + (this.grid.cellWidth / 2),
						-col * this.grid.cellHeight - (this.grid.cellHeight / 2),
						itemTrans.localPosition.z)
					: new Vector3(
						(col * this.grid.cellWidth) + (this.grid.cellWidth / 2),
						-row * this.grid.cellHeight - (this.grid.cellHeight / 2),
						itemTrans.localPosition.z);
				itemTrans.localScale = localscale;
				listItemGo.SetActive(true);
				--i;
			}
			this.draggablePanel.ResetPauseOnEdge(false);
		}
		this.rendering = false;
	}
}
