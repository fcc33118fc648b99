/*
 * Drives the _FracTime property of the UITexture's material with a value rising from 0 to 1 that
 * repeats about every 4.76 seconds (1 / 0.21).
 */
using UnityEngine;
[RequireComponent(typeof(UITexture))]
public class HighLightMaterialHelper : MonoBehaviour
{
    Material highLightMaterial;
    int propId;

    public void Awake()
    {
        highLightMaterial = GetComponent<UITexture>().material;
        propId = Shader.PropertyToID("_FracTime");
    }

    public void Update()
    {
        float time = 0.21f * Time.time;
        highLightMaterial.SetFloat(propId, time - Mathf.FloorToInt(time));
    }
}
