/*
 * A window type that adds nothing to its Window base class.
 */
using UnityEngine;

public class QualifyingRoomWindow : Window
{
}
