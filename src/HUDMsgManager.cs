/*
 * Keeps one HUDMessage per target object, created on demand from a prefab that follows the target,
 * plus a shared board-style HUDMessage for untargeted text. A coroutine destroys per-target HUDs
 * once they hold no messages, and only the first manager instance survives.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

public class HUDMsgManager : MonoBehaviour
{
    public static HUDMsgManager Instance { get; private set; }
    public HUDMessage hudMessage;
    
    public GameObject hudFollowTargetParent;
    public Object HudTextPrefab;
    public float defaultDelay = 0;
    public Vector3 defaultOffset;
    public bool reserve = false;
    
    readonly Dictionary<GameObject, HUDMessage> hudMap = new Dictionary<GameObject, HUDMessage>();

    /// <summary>
    /// A second manager destroys its own GameObject at once, so Instance keeps pointing to the
    /// first one.
    /// </summary>
    public void Awake()
    {
        if( Instance != null )
        {
            DestroyImmediate( this.gameObject );
            return;
        }
        Instance = this;
            
        if( reserve )
        {
            DontDestroyOnLoad( gameObject );
        }
    }

    public void OnEnable()
    {
        StartCoroutine( ClearTask() );
    }

    /// <summary>
    /// Runs once per second; the keys are copied to an array because entries are removed inside the
    /// loop.
    /// </summary>
    IEnumerator ClearTask()
    {
        while( enabled )
        {
            yield return new WaitForSeconds( 1 );
            var keys = hudMap.Keys.ToArray();
            foreach( var hudKey in keys )
            {
                var hud = hudMap[hudKey];
                if( !hud.isVisible )
                {
                    Destroy( hud.gameObject );
                    hudMap.Remove( hudKey );
                }
            }
        }
    }

    public void OnDisable()
    {
        StopCoroutine( "ClearTask" );
    }

    public void RemoveText( GameObject target )
    {
        HUDMessage hud;
        if( hudMap.TryGetValue( target, out hud ) )
        {
            Destroy( hud.gameObject );
            hudMap.Remove( target );
        }
    }

    /// <summary>
    /// A negative stayDuration sets the target's HUD static, so its messages skip the
    /// scale-and-fade animation, and uses defaultDelay as the stay.
    /// </summary>
    public void AddText( GameObject target, string text, Color color, float size = 0, float stayDuration = -1 )
    {
        var hud = GetHudText( target );
        if(stayDuration < 0) // static
        {
            hud.isStatic = true;
        }
		if( hud != null )
			hud.Add( text, color, size, (stayDuration < 0)?defaultDelay:stayDuration );
    }
    /// <summary>
    /// Negative stays use defaultDelay here too, while hudMessage's static setting is left as it
    /// is.
    /// </summary>
    public void AddText( string text, Color color, float size = 0, float stayDuration = -1){
        stayDuration = (stayDuration < 0)?defaultDelay:stayDuration;
        hudMessage.AddWithBoard( text, color, size, stayDuration );
    }
    public void ClearMessage(){
        if(hudMessage)
            hudMessage.Clear();
    }

    /// <summary>
    /// New HUDs spawn at the manager's pose and are parented under hudFollowTargetParent with unit
    /// scale. Each gets a UIFollowTarget aimed at the target with defaultOffset.
    /// </summary>
    HUDMessage GetHudText( GameObject target )
    {
        HUDMessage hud;
        if( !hudMap.TryGetValue( target, out hud ) )
        {
            var obj = (GameObject)Instantiate( HudTextPrefab, transform.position, transform.rotation );
            obj.transform.parent = hudFollowTargetParent.transform;
            obj.transform.localScale = Vector3.one;
            hud = obj.GetComponent<HUDMessage>();
            hudMap.Add( target, hud );

            var ft = obj.AddComponent<UIFollowTarget>();
            ft.target = target.transform;
            ft.offset = defaultOffset;
        }

        return hud;
    }

    public void OnDestroy()
    {
        if( this == Instance )
            Instance = null;

        hudMap.Clear();
    }
}
