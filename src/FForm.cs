/*
 * Base for forms that own an asset loader. Awake gets or adds the loader. Enabling adds a
 * reference on FormDimmer. Disabling removes that reference, releases the loaded assets and clears
 * isShowed. Destroying releases the assets and drops the loader. TriggerShow marks the form as
 * shown, and OnHide asks FormMgr to hide it.
 */
using UnityEngine;

public abstract class FForm : MonoBehaviour 
{
    [HideInInspector]
    public AssetLoader loader;
    public bool fullScreen = true;

    protected bool isShowed;
    /// <summary>
    /// Use this for initialization
    /// </summary>
    public virtual void Awake()
    {
        loader = gameObject.GetComponent<AssetLoader>();
        if (loader == null) loader = gameObject.AddComponent<AssetLoader>();
    }

	public virtual void OnDestroy()
    {
        // Needs Awake to have run; otherwise loader is null here.
        loader.Release();
        loader = null;
	}

	public virtual void OnEnable()
    {
		FormDimmer.Show();
	}
    /// <summary>
    /// Raises the disable event.
    /// </summary>
    public virtual void OnDisable()
    {
		FormDimmer.Hide();
        // Assets are released on every disable, so a re-enabled form must load them again.
        loader.Release();
        isShowed = false;
	}

    public virtual void TriggerShow()
    {
        isShowed = true;
    }
	
    protected void OnHide()
    {
        FormMgr.Hide(this);
    }
}
