/*
 * Reuses DefaultDelegate's behavior unchanged under its own type.
 */
using UnityEngine;

public class JailBreakDelegate : DefaultDelegate
{

}
