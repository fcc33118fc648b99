/*
 * Swaps this renderer's shared material for the one FindingMat maps to matNames. It does nothing
 * if FindingMat has not yet run its Awake or if the name is absent.
 */
using UnityEngine;

public class FindingMatHolder : MonoBehaviour {

	public string matNames;
	
	public void Awake () {
	    ReplaceMat();        
	}
	
	public void OnRenderEnabled() {
		ReplaceMat();
	}
	
	public void ReplaceMat() {
		if (FindingMat.Instance == null) {
				return;
		}
		Material mat;
		if (FindingMat.Instance.normalDics.TryGetValue(matNames, out mat)) {
			renderer.sharedMaterial = mat;
		}
	}
}
