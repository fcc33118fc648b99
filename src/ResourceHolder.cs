/*
 * Keeps the objects assigned in holdedResource referenced by this component.
 */
using UnityEngine;

public class ResourceHolder : MonoBehaviour
{
    public Object[] holdedResource;
}
