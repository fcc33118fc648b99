/*
 * Dialog that starts a level fight, either by creating a new one or by joining one. Awake sets the
 * static levelid from the global endless level config and finds the selection marker. Create and
 * join send a CsPveFight with a flag of 1 or 0 and then close the dialog. marshal and unmarshal
 * store and restore the four button objects through a ResourceHolder in a fixed order.
 */
using System;
using com.syvanex.fight;
using com.syvanex.io;
using UnityEngine;

public class ZhengbaChoice : Dialog, IMarshalableBehavior, IMarshalableBehaviorPrev1219, IMarshalableBehaviorPrev0126
{
    public const int MarshalId = 66;

	/// <summary>
	/// Shared static field; -1 means no level, and Go then shows a notice instead of sending.
	/// </summary>
	static public int levelid = -1;
	public GameObject create;
	public GameObject join;
	public GameObject endless;
    public GameObject close;

    internal GameObject selection;

	public override void Awake()
	{
        levelid = CsGlobalConfig.instance.Configs.pveLevelIdEndless;
        selection = transform.Find("Group/Selection").gameObject;

		UIEventListener.Get(endless.gameObject).onClick += OnEndless;
        UIEventListener.Get(close.gameObject).onClick += OnClose;
		UIEventListener.Get(create).onClick += OnCreate;
		UIEventListener.Get(join).onClick += OnJoin;
	}

    public override void OnEnable()
    {
        base.OnEnable();
        SetSelection();
    }

    public override void onClose()
    {
        DialogMgr.Hide(this, false);
    }

	void OnEndless( GameObject go )
	{
        selection.transform.localPosition = endless.transform.localPosition;
	}

	void OnClose( GameObject go )
	{
		DialogMgr.Hide(this, false);
	}

    void SetSelection()
    {
        // The marker is placed on the endless button here and in OnEndless alike.
        selection.transform.localPosition = endless.transform.localPosition;
    }

	void OnCreate(GameObject go)
	{
		Go(true);
	}

	void OnJoin(GameObject go)
	{
		Go(false);
	}

	void Go(bool newed)
	{
		if (levelid == -1)
		{	// 如果未选择，那么无效
            Callboard.Show(812);
			return;
		}
		GsServer.Instance.Send(new CsPveFight(levelid, newed ? 1 : 0));
		onClose();
	}

    public OctetsStream marshal( OctetsStream os )
    {
        ResourceHolder holder = GetComponent<ResourceHolder>();
        if (holder == null)
        {
            holder = gameObject.AddComponent<ResourceHolder>();
        }
        int index = 0;
        const int size = 4;
        // The slot order create, join, endless, close must match unmarshal, which reads the
        // objects back by the same indices.
        holder.holdedResource = new UnityEngine.Object[size];
        holder.holdedResource[index++] = create;
        holder.holdedResource[index++] = join;
        holder.holdedResource[index++] = endless;
        holder.holdedResource[index++] = close;
        return os;
    }

    public OctetsStream unmarshal(OctetsStream os)
    {
        ResourceHolder holder = (GetComponent<ResourceHolder>());
        if (holder == null)
        {
            // Without a holder, the inspector references stay as they are; both methods return the
            // stream unchanged.
            return os;
        }

        int index = 0;
        create = (GameObject)holder.holdedResource[index++];
        join = (GameObject)holder.holdedResource[index++];
        endless = (GameObject)holder.holdedResource[index++];
        close = (GameObject)holder.holdedResource[index++];



        return os;
    }
}
