/*
 * Attaches a marshalable behaviour to its object, chosen by the packed side value. The bits above
 * the low byte select the component type and the low byte selects a serial stream. When both are
 * found, DoMarshal adds the component, and Awake fills it from the stream if nothing has been read
 * from it yet.
 */
using UnityEngine;
using com.syvanex.io;
using System;

public class SideRecord : MonoBehaviour
{
    public int side;
    internal OctetsStream octets;

    public void Awake()
    {
        if (octets == null) {
            IMarshalableBehavior marshalable = DoMarshal();
            // Unmarshals only from a stream whose position is still 0.
            if (octets != null && octets.position() == 0) {
                marshalable.unmarshal(octets);
            }
        }
    }

    public IMarshalableBehavior DoMarshal()
    {
        // e.g. side 0x0203 gives module 2 and flag 3.
        int module = side >> 8;
        int flag = side & 0xFF;

        if (octets != null) {
            
        } else {
            System.Type type = MarshelableBehaviorManager.GetTypeById(module);
            if (type != null && gameObject.GetComponent(type) == null) {
                octets = MarshelableBehaviorManager.GetSerialStream(flag);

                if (octets != null) {
                    return gameObject.AddComponent(type) as IMarshalableBehavior;
                }
            }
        }

        // Falls back to a DefaultMarshalable when a stream already exists, the type is unknown or
        // already on the object, or no stream is found.
        return new DefaultMarshalable();
    }
}
