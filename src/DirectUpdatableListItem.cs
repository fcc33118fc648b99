/*
 * Makes Render call ForceRender synchronously and return null, so callers that wait only on
 * non-null coroutines do not wait.
 */
using System.Collections;
using UnityEngine;

public abstract class DirectUpdatableListItem<T> : BaseListItem<T>
{
    public override Coroutine Render(MonoBehaviour coMgr)
    {
        ForceRender();
        return null;
    }

    protected sealed override IEnumerator RenderTask()
    {
        yield break;
    }

    public override void ForceRender()
    {
    }
}
