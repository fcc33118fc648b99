/*
 * Pops up an ad panel for AdMsgManager messages while enabled and loads the message's texture. The
 * message is marked read when the ad is closed, when its link opens the named window, or after
 * three seconds if a dialog, modal or form was already open. marshal and unmarshal keep the four
 * scene references in a ResourceHolder array in a fixed order.
 */
using com.syvanex.chat;
using System.Collections;
using UnityEngine;
using com.syvanex.io;

public class AdTips : MonoBehaviour, com.syvanex.io.IMarshalableBehavior {

    public const int MarshalId = 16;
    public GameObject panel;
    public GameObject close;
    public UITexture texture;
    public GameObject goTo;

    AssetLoader loader;
    ScAdMessage ad_msg;

	private bool isShow{
		get
		{
			return panel.activeInHierarchy;
		}
	}
	bool rendering;
	/// <summary>
	/// renderIndex tags each DelayTask, so only the timer from the latest render may hide the
	/// panel.
	/// </summary>
	int renderIndex;

    protected void Awake(){
        loader = gameObject.GetComponent<AssetLoader>();
        if(loader == null) loader = gameObject.AddComponent<AssetLoader>();
        UIEventListener.Get( close ).onClick += OnClose;
        UIEventListener.Get( goTo ).onClick += OnAd;
        Hide();
    }
	
	protected void OnEnable() {
        AdMsgManager.Arrival += OnArrival;
	}

	protected void OnDisable(){
        AdMsgManager.Arrival -= OnArrival;
        Hide();
	}
    void OnClose(GameObject go){
        AdMsgManager.Read( ad_msg.messageid );
        Hide();
    }
    /// <summary>
    /// Ignored while the texture is still loading.
    /// </summary>
    void OnAd(GameObject go){
        if(rendering)
            return;
        AdMsgManager.Read( ad_msg.messageid );
        WindowMgr.LoadWindow( ad_msg.windowname );
        Hide();
    }
    /// <summary>
    /// Messages arriving while the panel is showing are dropped without being marked read.
    /// </summary>
    void OnArrival(ScAdMessage msg){
        if(isShow)
            return;
		ad_msg = msg;

        panel.SetActive(true);

        StartCoroutine( RenderTask(DialogMgr.IsEmpty && ModalMgr.IsEmpty && FormMgr.IsEmpty?0:3) );
    }

    private void Hide()
    {
        ad_msg = null;
        rendering = false;
        if(panel != null){
            panel.SetActive(false);
        }
        if( close != null )
            close.SetActive( false );
        if(texture != null){
            texture.mainTexture = null;
            texture.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The close button stays hidden until the texture has loaded.
    /// </summary>
    IEnumerator RenderTask(int delay=0){
		rendering = true;
        texture.gameObject.SetActive(true);
        yield return loader.Load( ad_msg.resname, true, true );

        texture.mainTexture = AssetLoader.getResource<Texture2D>( ad_msg.resname );
        close.SetActive( true );
        rendering = false;

        StartCoroutine( DelayTask( delay ) );
    }

    /// <summary>
    /// A delay of 0 leaves the ad up until the user acts; the ad_msg check skips ads already
    /// dismissed, since Hide sets it to null.
    /// </summary>
    IEnumerator DelayTask(int delay){
		int tmpIndex = ++renderIndex;
		
		if(delay > 0) {
	        yield return new WaitForSeconds(delay);
			if(tmpIndex == renderIndex && ad_msg != null) {
		        AdMsgManager.Read( ad_msg.messageid );
		        Hide();
			}
		}
    }

    /// <summary>
    /// Nothing is written to the stream; these indices must match the ones read in unmarshal.
    /// </summary>
    public OctetsStream marshal( OctetsStream os )
    {
        var holder = GetComponent<ResourceHolder>();
        if( holder == null )
            holder = gameObject.AddComponent<ResourceHolder>();

       
        holder.holdedResource = new UnityEngine.Object[4];
        holder.holdedResource[0] = panel;
        holder.holdedResource[1] = close;
        holder.holdedResource[2] = texture;
        holder.holdedResource[3] = goTo;
        return os;
    }

    /// <summary>
    /// Without a ResourceHolder the fields keep their current values.
    /// </summary>
    public OctetsStream unmarshal( OctetsStream os )
    {
        var holder = GetComponent<ResourceHolder>();
        if( holder == null )
            return os;

        panel = (GameObject)holder.holdedResource[0];
        close = (GameObject)holder.holdedResource[1];
        texture = (UITexture)holder.holdedResource[2];
        goTo = (GameObject)holder.holdedResource[3];

        return os;
    }
}
