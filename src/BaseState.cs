/*
 * Base for robot states: Awake caches the sibling Robot, Enter enables the component, and Leave
 * stops its coroutines and disables it.
 */
using UnityEngine;

public abstract class BaseState : MonoBehaviour {

    protected Robot robot;

    protected BaseState() { }

    protected void Awake() {
        robot = GetComponent<Robot>();
    }

    public virtual void Enter() {
        enabled = true;
    }

    public virtual void Leave() {
        StopAllCoroutines();
        enabled = false;
    }

    protected virtual void OnEnable() { }

    protected virtual void OnDisable() { }
}
