/*
 * Keeps its object a fixed distance behind its parent along its own view axis, pulling in to 0.1
 * units in front of any surface on layers 0 or 20 that lies between; marshal and unmarshal return
 * the stream unchanged.
 */
using UnityEngine;
using com.syvanex.io;

public class ACameraElastic : MonoBehaviour, IMarshalableBehavior
{
    public const int MarshalId = 2;

    private Transform cachTrans;
    private Transform lookTrans;

    private float hitDis = 3;
    private int BlockMask = 1 << 20 | 1 << 0;
    protected void Awake()
    {
        cachTrans = transform;
        lookTrans = cachTrans.parent;
    }

    protected void LateUpdate()
    {
        RaycastHit hit;
        if(Physics.Raycast(lookTrans.position, -cachTrans.forward, out hit, hitDis + .1f, BlockMask))
        {
            cachTrans.position = hit.point + cachTrans.forward * .1f;
        }else
        {
            cachTrans.position = lookTrans.position - cachTrans.forward * hitDis;
        }
    }

    protected void OnDisable()
    {
        enabled = false;
    }

    /// <summary>
    /// Adds the component when absent; a distance of zero or less leaves it disabled.
    /// </summary>
    public static void Enable(GameObject go, float dis)
    {
        var com = go.GetComponent<ACameraElastic>();
        if(com == null) com = go.AddComponent<ACameraElastic>();
        com.hitDis = dis;
        com.enabled = dis > 0;
    }

    public com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream os)
    {
        return os;
    }

    public com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream os)
    {
        return os;
    }
}
