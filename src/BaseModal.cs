/*
 * Base for modal windows: each gets an AssetLoader on its own GameObject, shows the shared dimmer
 * while enabled, hides it when disabled, and releases loaded assets on both disable and destroy.
 */
using UnityEngine;

public abstract class BaseModal : MonoBehaviour
{
    [HideInInspector]
    public AssetLoader loader;

    public virtual void Awake()
    {
        loader = gameObject.GetComponent<AssetLoader>();
        // Reuses a loader already on the object before adding a new one.
        if (loader == null) loader = gameObject.AddComponent<AssetLoader>();
    }

    public virtual void OnDestroy()
    {
        loader.Release();
        loader = null;
    }

    public virtual void onClose()
    {
        ModalMgr.Hide(this);
    }

    public virtual void OnEnable()
    {
        ModalDimmer dimmer = ModalDimmer.instance;
        if (dimmer != null)
        {
            dimmer.Show(false, true, true);
        }
    }

    public virtual void OnDisable()
    {
        loader.Release();
        ModalDimmer dimmer = ModalDimmer.instance;
        if (dimmer != null)
        {
            dimmer.Hide();
        }
    }
}
