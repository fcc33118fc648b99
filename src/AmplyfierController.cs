/*
 * Mirrors the val field into the shared material's "_AMultiplier" float. Awake seeds val from the
 * material, and Update writes it back only when it changes.
 */
using UnityEngine;

public class AmplyfierController : MonoBehaviour {

    public float val;
    private float storeVal;
    private MeshRenderer meshRenderer;

	public void Awake() {
        meshRenderer = GetComponent<MeshRenderer>();
        val = storeVal = meshRenderer.sharedMaterial.GetFloat("_AMultiplier");
    }

    public void Update() {
        if(val != storeVal){
            storeVal = val;
            meshRenderer.sharedMaterial.SetFloat("_AMultiplier", val);
        }
    }
}
