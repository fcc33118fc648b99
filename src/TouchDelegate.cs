using UnityEngine;

/// <summary>
/// Receives the object that raised the touch and its touch info.
/// </summary>
public delegate void TouchDelegate(GameObject sender, TouchInfo touchInfo);
