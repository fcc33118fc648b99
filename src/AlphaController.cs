/*
 * Keeps the alpha of one color property on the renderer's shared material in sync with the alpha
 * field, in edit mode as well as play mode. OnEnable looks up the property named by tintColorName
 * and removes this component if the material lacks it. Update then writes alpha whenever it
 * changes.
 */
using System;
using UnityEngine;

[ExecuteInEditMode]
public class AlphaController : MonoBehaviour {

    public float alpha;
    public string tintColorName;

    private int colorPropID;
    private float storedAlpha;
    private MeshRenderer meshRenderer;
    /// <summary>
    /// The alpha value captured in Awake. OnEnable restores alpha to it, so values set while the
    /// component was disabled are dropped.
    /// </summary>
    private float awakeAlpha;

    public void Awake() {
        meshRenderer = GetComponent<MeshRenderer>();
        awakeAlpha = alpha;
    }

    public void OnEnable() {
        colorPropID = Shader.PropertyToID(tintColorName);
        // Without the property there is nothing to drive. The component removes itself at once,
        // and Update never runs for it.
        if(!meshRenderer.sharedMaterial.HasProperty(colorPropID)) {
            DestroyImmediate(this);
            return;
        }
        if(colorPropID != 0){
            Color color = meshRenderer.sharedMaterial.GetColor(colorPropID);
            // storedAlpha is set together with alpha so that the first Update does not write the
            // same value again.
            color.a = storedAlpha = alpha = awakeAlpha;
            meshRenderer.sharedMaterial.SetColor(colorPropID, color);
        }
    }

    public void Update() {
        // Writes are skipped for changes of 0.001 or less. For example, alpha 0.5004 against a
        // stored 0.5 leaves the material untouched.
        if(colorPropID != 0 && Math.Abs(alpha - storedAlpha) > 0.001f){
            Color color = meshRenderer.sharedMaterial.GetColor(colorPropID);
            color.a = storedAlpha = alpha;
            meshRenderer.sharedMaterial.SetColor(colorPropID, color);
        }
    }
}
