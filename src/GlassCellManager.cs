/*
 * Shows, hides or shatters a grid of glass cells, each found either by flat index or by world x/z
 * mapped onto 100-unit squares starting at minX and minZ.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GlassCellManager : MonoBehaviour {

	public static GlassCellManager instance;
	public GlassCell[] cells;
	public int xWidth;
	public int zWidth;
	public int minX;
	public int minZ;
	public UnityEngine.Object[] breakEffects;
	public Material[] glassMats;

	public static GlassCellManager Instance {
		get {
			return instance;
		}
	}

	public void Awake() {
		instance = this;
	}

	public void Reset(List<int> glasses) {
		for (int i = 0; i < glasses.Count; i++) {
			// -1 hides the cell, and any other value selects a glassMats entry; list entries match
			// cells by position.
			if (glasses[i] == -1) {
				cells[i].cacheGo.SetActive(false);
			} else {
				if (!cells[i].cacheGo.activeSelf) {
					cells[i].cacheGo.SetActive(true);
				}
				cells[i].cachedRender.sharedMaterial = glassMats[glasses[i]];
			}
		}
	}

	public void Show(int x, int z, int type) {
		// Integer division truncates toward zero, so with minX 0 an x of 250 gives column 2, and
		// an x of -50 gives 0 and still passes the bounds check.
		int xIndex = (x - minX) / 100;
		int zIndex = (z - minZ) / 100;

		if (xIndex < 0 || xIndex >= xWidth || zIndex < 0 || zIndex >= zWidth) {
			return;
		}
		// Cells are stored with zWidth entries per x column, so xIndex 2 and zIndex 3 with zWidth
		// 5 give index 13.
		GlassCell cell = cells[xIndex * zWidth + zIndex];
		cell.cachedRender.sharedMaterial = glassMats[type];
		cell.cacheGo.SetActive(true);
	}

	public void Explode(int x, int z) {
		int xIndex = (x - minX) / 100;
		int zIndex = (z - minZ) / 100;
		
		if (xIndex < 0 || xIndex >= xWidth || zIndex < 0 || zIndex >= zWidth) {
			return;
		}
		GlassCell cell = cells[xIndex * zWidth + zIndex];
		cell.cacheGo.SetActive(false);
		// The break effect index is the cell's type minus one, so type 1 uses the first entry.
		GameObject bro = Spawner.Create(breakEffects[cell.type - 1], false, true, false);
		Transform bt = bro.transform;
		bt.position = cell.cacheTrans.position;
	}

	public void Explode(List<int> indexes) {
		foreach (int index in indexes) {
			GlassCell cell = cells[index];
			cell.cacheGo.SetActive(false);
			GameObject bro = Spawner.Create(breakEffects[cell.type - 1], false, true, false);
			Transform bt = bro.transform;
			bt.position = cell.cacheTrans.position;
		}
	}

	/// <summary>
	/// 用于refresh最后显示的玻璃
	/// </summary>
	/// <param name="flags">Flags.</param>
	public void Show(Dictionary<int, int> flags) {
		foreach (KeyValuePair<int, int> kv in flags) {
			GlassCell cell = cells[kv.Key];
			cell.cacheGo.SetActive(true);
			cell.cachedRender.sharedMaterial = glassMats[kv.Value];
		}
	}
}
