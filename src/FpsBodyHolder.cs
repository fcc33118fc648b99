/*
 * Puts this component's body mesh and skin onto the "Body" child of a gun, returning early if that
 * child or its SkinnedMeshRenderer is missing.
 */
using UnityEngine;

public class FpsBodyHolder : MonoBehaviour {
    public Mesh bodyMesh;
    public Texture bodySkin;

    public void Apply(GameObject gun) {
        var body = TransUtil.FindChildrenRecursive(gun.transform, "Body");
        if (body == null) {
            return;
        }

        var skinMeshRenderer = body.GetComponent<SkinnedMeshRenderer>();
        if (skinMeshRenderer == null) {
            return;
        }

        skinMeshRenderer.sharedMesh = bodyMesh;
        skinMeshRenderer.sharedMaterial.mainTexture = bodySkin;
    }
}
