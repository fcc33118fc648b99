using UnityEngine;

/// <summary>
/// Marks an aiming target placed in a tutorial scene; the scene arguments show these objects when
/// the aiming step starts.
/// </summary>
public class AAimObject : MonoBehaviour
{
}
