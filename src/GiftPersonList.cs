/*
 * Specialises the list component for GiftPersonData, adding no behaviour of its own.
 */
using UnityEngine;

public class GiftPersonList : ListComponent<GiftPersonData>
{
}
