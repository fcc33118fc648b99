/*
 * Forwards game events and a check request to static methods of an Android Java class, passing
 * each method's arguments through unchanged. The AndroidJavaClass is created on first use and
 * reused for every later call.
 */
using UnityEngine;

public class IDK : MonoBehaviour
{
	private const string JAVA_CLASS = "com.crisisfire.IDKInterface";
	private static AndroidJavaClass agent;	
	private static AndroidJavaClass Agent
	{
		get
		{
			// Created lazily, so nothing touches the Java side until the first call.
			if (agent == null)
				agent = new AndroidJavaClass(JAVA_CLASS);
			return agent;
		}
	}
	
	public static void onRegister(int roleId, string roleName, int serverId)
    {
		Agent.CallStatic("onRegister", roleId, roleName, serverId);
    }
	
	public static void onLogin(int roleId, int level, int serverId)
    {
		Agent.CallStatic("onLogin", roleId, level, serverId);
    }
	
	public static void onGuideCompleted()
    {
		Agent.CallStatic("onGuideCompleted");
    }
	
	public static void onLevelup(int roleId, int level)
    {
		Agent.CallStatic("onLevelup", roleId, level);
    }
	
	public static void onCharge(int roleId, int level, int cost) 
    {
		Agent.CallStatic("onCharge", roleId, level, cost);
    }
	
	public static void onGetItem(int roleId, int itemId, string itemName)
    {
		Agent.CallStatic("onGetItem", roleId, itemId, itemName);
    }
	
	/// <summary>
	/// Calls the Java method checkCheater; the C# name is different.
	/// </summary>
	public static void checkHacks()
    {
		Agent.CallStatic("checkCheater");
    }
}
