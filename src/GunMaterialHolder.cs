/*
 * Reskins a gun model's renderers. Materials whose names appear in materialNames get the matching
 * entry of mainTextures, optionally after switching to a variant shader and tinting, and an
 * optional decal texture is set on every material. Replacement materials are made once per
 * material name in each call and shared by all renderers through a dictionary. They are then
 * handed to a Releaser on the gun, so they are destroyed with it. materialNames and mainTextures
 * are parallel arrays, so mainTextures needs at least as many entries.
 */
using System.Collections.Generic;
using UnityEngine;

public class GunMaterialHolder : MonoBehaviour
{
    public string[] materialNames;
    public Texture[] mainTextures;
    /// <summary>
    /// The value -1 marks an unresolved shader property ID; Awake resolves both IDs once and skips
    /// the lookup when it has already run.
    /// </summary>
    private int shIDDecalTex = -1;
    private int shIDBumpMap = -1;

    public void Awake()
    {
        if (shIDDecalTex != -1) return;
        shIDDecalTex = Shader.PropertyToID("_DecalTex");
        shIDBumpMap = Shader.PropertyToID("_BumpMap");
    }

    public void Apply(GameObject gun, string replaceMatHolder = null, Color? color = null, Texture2D decal = null)
    {
        // Passing true includes renderers on inactive children.
        var renderers = gun.GetComponentsInChildren<Renderer>(true);

        {
            var mats = new Dictionary<string, Material>();
            foreach (var render in renderers)
            {
                // Only mesh and skinned mesh renderers are changed, and any object named "Body"
                // keeps its materials.
                if (!(render is MeshRenderer || render is SkinnedMeshRenderer)) continue;
                if (render.gameObject.name.Equals("Body")) continue;

                // sharedMaterials returns a copy of the array, so the edits below reach the
                // renderer only through the assignment after the loop, which runs only when
                // updateMat is set.
                var sharedMaterials = render.sharedMaterials;
                var faceIndex = 0;
                var updateMat = false;
                var useCustomShader = !string.IsNullOrEmpty(replaceMatHolder);
                foreach (var m in sharedMaterials)
                {
                    var sharedMat = m;
                    for (var j = 0; j < materialNames.Length; j++)
                    {
                        if (useCustomShader)
                        {
                            var shaderName = sharedMat.shader.name;
                            // The variant shader is named after the current shader plus "-" and
                            // replaceMatHolder, so "Gun" with "Gold" gives "Gun-Gold". It is
                            // looked up in AssetLoader first and then with Shader.Find; if neither
                            // finds it, the material keeps its shader.
                            var fxShaderName = shaderName + "-" + replaceMatHolder;
                            var fx = AssetLoader.getResource<Shader>(fxShaderName) ?? Shader.Find(fxShaderName);
                            if (fx != null)
                            {
                                updateMat = true;
                                // mats is keyed by the original material name, so several
                                // renderers that share one material end up sharing a single
                                // replacement.
                                if (!mats.TryGetValue(m.name, out sharedMat))
                                {
                                    var newMat = new Material(fx);
                                    newMat.name = m.name;
                                    newMat.shader = fx;
                                    sharedMaterials[faceIndex] = newMat;
                                    sharedMat = newMat;
                                    mats[m.name] = sharedMat;

                                    // 贴图路径构造不一致可能导致缺贴图, 所以手动拷上
                                    if (sharedMat.HasProperty(shIDBumpMap))
                                    {
                                        sharedMat.SetTexture(shIDBumpMap, m.GetTexture(shIDBumpMap));
                                    }
                                }
                                else
                                {
                                    sharedMaterials[faceIndex] = sharedMat;
                                }
                            }

                            // The tint is applied only when a variant shader was found.
                            if (fx != null && color != null) sharedMat.color = color.Value;
                        }

                        if (materialNames[j].Equals(sharedMat.name))
                        {
                            // A material that already has a different non-null texture is cloned
                            // with the new texture rather than edited, one clone per name through
                            // mats. Otherwise the texture is written straight onto the material in
                            // place.
                            if (sharedMat.mainTexture != null && sharedMat.mainTexture != mainTextures[j])
                            {
                                updateMat = true;
                                if (!mats.TryGetValue(sharedMat.name, out sharedMaterials[faceIndex]))
                                {
                                    sharedMaterials[faceIndex] = new Material(sharedMat.shader)
                                    {
                                        mainTexture = mainTextures[j],
                                        name = sharedMat.name
                                    };
                                    mats.Add(sharedMat.name, sharedMaterials[faceIndex]);
                                }
                            }
                            else
                            {
                                sharedMat.mainTexture = mainTextures[j];
                            }
                            // Only the first matching name is applied to each material slot.
                            break;
                        }
                    }

                    faceIndex++;
                }

                if (updateMat) render.sharedMaterials = sharedMaterials;

                if (decal == null) continue;

                // This reads back from render.sharedMaterials, so after the assignment above the
                // decal lands on the replacement materials.
                foreach (var mat in render.sharedMaterials)
                {
                    mat.SetTexture(shIDDecalTex, decal);
                }
            }


            // Created materials are registered by name on the gun's Releaser, which is added if
            // missing. It destroys them with the gun, or when a different object later registers
            // under the same name.
            var releaser = gun.GetComponent<Releaser>();
            if (releaser == null) releaser = gun.AddComponent<Releaser>();
            foreach (var m in mats.Values)
            {
                releaser.addAutoReleaseResource(m);
            }
        }
    }
}
