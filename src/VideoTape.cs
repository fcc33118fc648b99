/*
 * Marshalable behavior with id 4 and a static Taping flag. Marshal and unmarshal return the stream
 * unchanged.
 */
using UnityEngine;
using com.syvanex.io;
using client;

public class VideoTape : MonoBehaviour, IMarshalableBehavior {
	public const int MarshalId 	= 4;

    public static bool Taping = false;

    public OctetsStream marshal(OctetsStream os) {
        return os;
    }

    public OctetsStream unmarshal(OctetsStream os) {
        return os;
    }
}
