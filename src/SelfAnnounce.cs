/*
 * Holds an inspector-assigned NGUIHTML reference and has no behaviour.
 */
using UnityEngine;

public class SelfAnnounce : MonoBehaviour
{
    public NGUIHTML selfKillInfo;
}
