/*
 * Holds chat entries from observers, each with sender id, name, text and VIP level.
 * ObserverManager appends each new one, drops the oldest once over MaxObserverMsg and notifies
 * listeners.
 */
using System.Collections.Generic;

public class ObserverMessage
{
	public int roleid;
	public string rolename;
	public string content;
    public int viplevel;
}

public static class ObserverManager
{
    public const int MaxObserverMsg = 20;
    public static readonly LinkedList<ObserverMessage> observerMsgs = new LinkedList<ObserverMessage>();
    public static event System.Action ObserverMsgChanged;

	public static void Add(int id, string name, string c, int vip)
	{
        observerMsgs.AddLast(new ObserverMessage { roleid = id, rolename = name, content = c, viplevel = vip });
        // The 21st message evicts the first, so at most 20 remain.
        if (observerMsgs.Count > MaxObserverMsg)
        {
            observerMsgs.RemoveFirst();
        }
        if (ObserverMsgChanged != null)
        {
            ObserverMsgChanged();
        }
    }
}
