/*
 * Keeps a static, name-keyed registry of the Window components under this object, at most one
 * current window, and a history list for going back. Show hides the old window, updates history by
 * child and store rules, activates the target, plays its show animation or starts its Render on
 * the manager instance, and sets the main UI's bars. Static state outlives the instance until
 * Release or OnDestroy clears it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

public class WindowMgr : MonoBehaviour
{
    [HideInInspector]
    const float duration = 0.3f;
    //外部监控窗口切换
    public static event System.Action onSceneReload;
    /// <summary>
    /// Raised with the incoming window before the outgoing one is reset and hidden.
    /// </summary>
    public static event System.Action<Window> onWindowChanged;

    public readonly static LinkedList<Window> mHistory = new LinkedList<Window>();

    protected static Window mActive;

    public static Window current
    {
        get { return mActive; }
        set { mActive = value; }
    }

    /// <summary>
    /// Keyed by GameObject name, so a later window with the same name replaces the earlier entry.
    /// </summary>
    public static Dictionary<string, Window> windows = new Dictionary<string, Window>();

    public static WindowMgr instance;

    public static void Release()
    {
        current = null;
        mHistory.Clear();
        windows.Clear();
    }

    /// <summary>
    /// Registration renders nothing; OnEnable, which runs after Awake, renders whichever window
    /// StoreWindows picked as current.
    /// </summary>
    public virtual void Awake()
    {
        instance = this;

        StoreWindows(false);
    }

    public virtual void OnLevelWasLoaded( int level )
    {
        ThreadSyncher.Pause = false;

        if( onSceneReload != null )
            onSceneReload();
    }

    /// <summary>
    /// Inactive children are included, and if no window is current, the first active one becomes
    /// current. Subclasses hook in after registration through OnStoreWindow.
    /// </summary>
    void StoreWindows( bool render = true)
    {
        Window[] windows = gameObject.GetComponentsInChildren<Window>( true );
        if( windows == null )
            return;

        foreach( var window in windows )
        {
            window.CachePannel();

            WindowMgr.windows[window.name] = window;
            if( current == null && NGUITools.GetActive( window.gameObject ) )
            {
                current = window;
                if( render && enabled )
                    StartCoroutine( current.Render() );
            }
        }
        
        OnStoreWindow();
    }
    
    protected virtual void OnStoreWindow()
    {
    }

    public void OnEnable()
    {
        if( current != null )
            StartCoroutine( current.Render() );
    }

    public static Window LoadWindow( string winName )
    {
        Window window;
        if( !windows.TryGetValue( winName, out window ) )
            return null;

        Show( window );

        return window;
    }

    /// <summary>
    /// Clearing mActive first makes Show skip its same-window check and push no history, so even
    /// the current window is reloaded and its animation replayed.
    /// </summary>
    public static Window LoadWindowForce( string winName )
    {
        if( mActive != null )
        {
            mActive.ResetWindowState();
            mActive.gameObject.SetActive( false );
            mActive = null;
        }

        return LoadWindow( winName );
    }

    public static Window GetWindow( string winName )
    {
        Window window = null;
        if( !windows.TryGetValue( winName, out window ) )
            return null;

        return window;
    }

    /// <summary>
    /// Reactivates the current window without touching history, and renders it only when the
    /// manager is enabled and active.
    /// </summary>
    public static void ShowCurrent()
    {
        if( mActive != null && instance != null && !mActive.gameObject.activeInHierarchy )
        {
            mActive.gameObject.SetActive( true );
            if( instance.enabled && instance.gameObject.activeInHierarchy )
                instance.StartCoroutine( mActive.Render() );
        }
    }

    public static void HideCurrent()
    {
        if( mActive != null && instance != null && mActive.gameObject.activeInHierarchy )
            mActive.gameObject.SetActive( false );
    }

    /// <summary>
    /// Showing the window that is already current does nothing, not even raising the event.
    /// Playback needs instance to be set.
    /// </summary>
    public static void Show( Window target, bool pushHistory = true, bool force = false )
    {
        if( mActive != null )
        {
            if( mActive == target )
                return;

            if( onWindowChanged != null )
                onWindowChanged( target );

            mActive.ResetWindowState();
            mActive.gameObject.SetActive( false );
        }
        else
        {
            if( onWindowChanged != null )
                onWindowChanged( target );
        }

        // E.g. moving from a main window A to a child window B pushes A; a child store window
        // pushes the previous window only when that one is outside the store, so stepping between
        // store windows does not stack them.
        if( !target.childWindow )
            mHistory.Clear();
        else if( mActive != null && pushHistory && !mActive.ignoreHistory )
        {
            if( !target.inStore )
                mHistory.AddLast( mActive );
            else if( target.inStore && !mActive.inStore )
                mHistory.AddLast( mActive );
        }

        var last = mActive;
        mActive = target;
        // Removing the target keeps it out of its own back path, and this is also how GoBack pops
        // the entry it shows.
        mHistory.Remove( target );

        mActive.gameObject.SetActive( true );
        instance.Play( force );

        // Full-screen windows hide both bars, and windows that don't follow the bar use their own
        // inStore and noFooter. Followers copy the previous window unless it was full screen or
        // missing, in which case only the toolbar shows.
        if( MainUI.mainUI != null )
        {
            if( mActive.fullScreen )
            {
                MainUI.mainUI.ShowStoreBar( false );
                MainUI.mainUI.ShowTooBar( false );
            }
            else if( !mActive.followBar )
            {
                MainUI.mainUI.ShowStoreBar( mActive.inStore );
                MainUI.mainUI.ShowTooBar( !mActive.inStore, mActive.noFooter );
            }
            else if( last != null && !last.fullScreen )
            {
                MainUI.mainUI.ShowStoreBar( last.inStore );
                MainUI.mainUI.ShowTooBar( !last.inStore, last.noFooter );
            }
            else
            {
                MainUI.mainUI.ShowStoreBar( false );
                MainUI.mainUI.ShowTooBar(true);
            }
        }
    }

    /// <summary>
    /// Acts only on the current window; with empty history the window stays shown.
    /// </summary>
    public static void Hide( Window target )
    {
        if( mActive == target )
            GoBack();
    }

    public static void Hide( string windowName )
    {
        Window window;
        if( windows.TryGetValue( windowName, out window ) )
            Hide( window );
    }

    public static void GoBack( GameObject go )
    {
        if( mHistory.Count == 0 )
            return;

        Show( mHistory.Last.Value, pushHistory: false );
    }

    /// <summary>
    /// Shows the last history entry without pushing the current one, and Show then removes that
    /// entry, so each call steps back once; returns false when history is empty.
    /// </summary>
    public static bool GoBack()
    {
        if( mHistory.Count == 0 )
            return false;

        Show( mHistory.Last.Value, pushHistory: false );
        return true;
    }

    /// <summary>
    /// Stopping all coroutines cancels a Render still running for the previous window. A forced
    /// show renders at once; otherwise a WindowAnimator, given the 0.3-second duration, takes
    /// priority over a legacy Animation "Show" clip, and only a window with neither is rendered
    /// directly.
    /// </summary>
    void Play( bool forceShow = false )
    {
        StopAllCoroutines();
        if( forceShow )
        {
            if( enabled )
                StartCoroutine( mActive.Render() );
            return;
        }

        //check animation
        WindowAnimator ani = mActive.gameObject.GetComponent<WindowAnimator>();
        if( ani == null )
        {
            Animation animation = mActive.gameObject.GetComponent<Animation>();
            if( animation == null )
            {
                if( enabled )
                    StartCoroutine( mActive.Render() );
            }
            else
            {
                animation.Play( "Show" );
                mActive.animating = true;
            }
        }
        else
        {
            mActive.animating = true;
            ani.duration = duration;
            ani.Play();
        }
    }

    /// <summary>
    /// Reads mActive directly, so a current window must exist.
    /// </summary>
    public static bool isAnimationPlaying
    {
        get
        {
            return mActive.animating;
        }
    }

    /// <summary>
    /// Clears the registry and history but leaves current set.
    /// </summary>
    public virtual void OnDestroy()
    {
        instance = null;
        mHistory.Clear();
        windows.Clear();
    }
}
