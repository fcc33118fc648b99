/*
 * Base for a list row component that holds one data value of type T and a selection flag.
 * Subclasses supply the rendering coroutine. Render runs it on a caller-supplied MonoBehaviour, so
 * it follows that host's lifetime, while ForceRender runs it on the item itself.
 */
using UnityEngine;

public abstract class BaseListItem<T> : MonoBehaviour
{
    protected abstract System.Collections.IEnumerator RenderTask();

    private T mData;
    public T data
    {
        get
        {
            return this.mData;
        }
        set
        {
            this.mData = value;
        }
    }
    private bool mSelected;
    public virtual bool selected
    {
        get
        {
            return this.mSelected;
        }
        set
        {
            // Only a real change fires OnSelectedStateChanged; assigning the current value again
            // does nothing.
            if (this.mSelected != value)
            {
                this.mSelected = value;
                OnSelectedStateChanged();
            }
        }
    }

    public virtual void Awake()
    { }

    public virtual Coroutine Render(MonoBehaviour coMgr)
    {
        return coMgr.StartCoroutine(RenderTask());
    }

    public virtual void ForceRender()
    {
        StartCoroutine(RenderTask());
    }

    public virtual void SetDataSource(T dataSource)
    {
        this.mData = dataSource;
    }

    public virtual void OnSelectedStateChanged()
    { }
}
