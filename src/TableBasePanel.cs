/*
 * Base for room table panels, with empty overridable Awake, OnEnable, OnDisable and Render hooks.
 */
using UnityEngine;

public abstract class TableBasePanel : MonoBehaviour
{
    protected virtual void Awake() { }
    protected virtual void OnEnable() { }
    protected virtual void OnDisable() { }
    public virtual void Render() { }
}
