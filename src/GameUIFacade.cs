/*
 * Static meeting point between game logic and UI: UI code invokes these delegates, other code
 * assigns them, and callers null-check before invoking. It also creates and destroys the single
 * game UI object and opens windows by name through WindowMgr.
 */
using UnityEngine;

public class GameUIFacade : MonoBehaviour
{
	/// <summary>
	/// The one spawned game UI instance, kept so CreateUI spawns it no more than once.
	/// </summary>
	private static GameObject GameUI;

    ///玩家选择装备
    public static System.Action<int> onPickEquip;

    ///玩家选择人物
    public static System.Action<int> onActor;

    ///玩家寻找装备
    public static System.Action<int> onSeekEquip;

    ///玩家变更装备
    public static System.Action<int, int, int> onEquipChange;

    /// <summary>
    /// The remaining delegates carry their arguments straight from UI events to whoever has
    /// assigned them.
    /// </summary>
    public static System.Action<int, int> onSwitchWeapon;

    public static System.Action<int> SelectWeapon;

    public static System.Action<int> onPickWeapon;

    public static System.Action<bool> onPoseChange;

    public static System.Action onPoseClick;

    public static System.Action<bool> onMined;
    
    public static System.Action<bool> onDemining;
    
    public static System.Action<bool> onSupplying;

    public static System.Action onThrowGrenade;

    public static System.Action onBulletChange;

    public static System.Action onBulletFill;

    public static System.Action<bool> OnGrenadePress;

    public static System.Action<bool> OnFlashPress;

    public static System.Action OnPreWeapon;

    public static System.Action onJump;

    public static System.Action onSight;

    public static System.Action onCloseSight;

    public static System.Action<int> onViewPlayer;

    public static System.Action onRecover;

    public static System.Action onEnter;

    public static System.Action onQuit;

    public static System.Action<int> onSkill;

	/// <summary>
	/// Spawns the GameUI prefab only if no instance is held.
	/// </summary>
	public static void CreateUI()
	{
		if (GameUI == null)
		{
			GameUI = Spawner.Create(AssetLoader.getResource<GameObject>("GameUI"), false, true);
		}
	}
	
	/// <summary>
	/// Destroys the held instance; the static reference is cleared by that instance's OnDestroy.
	/// </summary>
	public static void DestroyUI ()
	{
		if (GameUI != null)
		{
			NGUITools.DestroyImmediate(GameUI);
		}
	}

    public void OnDestroy()
    {
        // Clearing the reference when the object dies lets a later CreateUI spawn a fresh one.
        GameUI = null;
    }

	public static void ShowEquip() {
		WindowMgr.LoadWindow("EquipWindow");
	}

    public static void ShowOperation()
    {
        WindowMgr.LoadWindowForce("OperationWindow");
    }
	
	public static void ShowDeath(int waittime)
	{
        WindowMgr.LoadWindow("DeathWindow");
	}

    public static void ShowZombieSelect()
    {
        WindowMgr.LoadWindow("ZombieSelect");
    }
}
