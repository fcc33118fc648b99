/*
 * Shows floating text above an object. Each Add parents an NGUI label, optionally on a sliced
 * board, here and queues it in a list sorted by movement start. For non-static HUDs a per-frame
 * coroutine scales each entry in from zero, then raises and fades it along the curves and stacks
 * the entries upward. The coroutine stops once the list empties, and the next Add restarts it
 * through remained.
 */
using System.Collections.Generic;
using UnityEngine;

public class HUDMessage : MonoBehaviour
{
	public UILabel.Effect effect;
    public UIFont font;
    /// <summary>
    /// Defaults, in seconds: alpha holds at 1 until one second past movement start and reaches 0 at
    /// three, offset climbs 40 units over three seconds, and scale grows from 0 to 1 in 5/fps =
    /// 0.25 seconds from the entry's time.
    /// </summary>
    public AnimationCurve alphaCurve = new AnimationCurve(new Keyframe(1, 1), new Keyframe(3, 0));
    public AnimationCurve offsetCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(3, 40));
    public AnimationCurve scaleCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(5 / fps, 1));

    readonly List<MessageEntry> mList = new List<MessageEntry>();
    bool mRemained;
    /// <summary>
    /// Copied in Awake and used only for the curves' end times; evaluation reads the curves
    /// themselves.
    /// </summary>
    Keyframe[] offsets, alphas, scales;
    const float fps = 20;
    public bool isStatic;

    public bool isVisible
    {
        get { return mList.Count != 0; }
    }

    /// <summary>
    /// UpdateTrans starts only on a false-to-true change, so repeated Adds never run two
    /// coroutines; UpdateTrans sets this back to false when the list empties.
    /// </summary>
    public bool remained
    {
        get { return mRemained; }
        set
        {
            if( mRemained != value )
            {
                mRemained = value;
                if( mRemained && !isStatic )
                    StartCoroutine( UpdateTrans() );
            }
        }
    }

    static int Comparison( MessageEntry a, MessageEntry b )
    {
        if( a.movementStart < b.movementStart )
            return -1;
        if( a.movementStart > b.movementStart )
            return 1;
        return 0;
    }

    void Awake()
    {
        offsets = offsetCurve.keys;
        alphas = alphaCurve.keys;
        scales = scaleCurve.keys;
    }

    void Delete( MessageEntry ent )
    {
        mList.Remove( ent );
        Destroy( ent.content );
    }

    public void Clear()
    {
        foreach( var ent in mList )
        {
            Destroy( ent.content );
        }
        mList.Clear();
    }

    /// <summary>
    /// Size 0 falls back to the font's dynamic size, and a stay of -1 puts movement start one
    /// second before the entry's time, so the label begins partway through its rise and fade.
    /// </summary>
    public void Add( string text, Color color )
    {
        Add( text, color, 0, -1 );
    }

    void Add( GameObject obj, float stayDuration )
    {
        if( !enabled )
            return;

        // Each entry's time is at least one second after that of the last sorted entry, so three
        // messages with the same stay added at t=10 get the times 10, 11 and 12 and appear one per
        // second.
        float time = Time.time;
        if( mList.Count > 0 )
        {
            float last = mList[mList.Count - 1].time;
            time = Mathf.Max( last + 1, time );
        }

        MessageEntry ent = new MessageEntry
        {
            time = time,
            stay = stayDuration,
            content = obj,
            cachedTrans = obj.transform,
        };
        mList.Add( ent );

        var trans = transform;
        var tran = obj.transform;
        tran.position = trans.position;
        tran.rotation = trans.rotation;
        // Non-static entries get zero x and y scale while z keeps the target size, which
        // UpdateTrans reads back as the scale to grow toward.
        if(!isStatic){
            var sca = tran.localScale;
            sca.x = sca.y = 0;
            tran.localScale = sca;
        }
        // Position and rotation are copied in world space before parenting, so the child starts at
        // this object's origin.
        tran.parent = transform;

        //排序绘制
        mList.Sort( Comparison );
        remained = true;
        
        // 如果Hud模型不可见，则隐藏掉字符
        if(GetComponent<UIFollowTarget>() != null && !GetComponent<UIFollowTarget>().IsVisible) {
            NGUITools.SetActive(obj, false);
        }
    }
    
    public void Add( string text, Color color, float size, float stayDuration )
    {
        if( !enabled )
            return;

        // Font, text and color are set after the shared Add, which only positions, scales and
        // queues the object.
        var lab = NGUITools.AddWidget<UILabel>( gameObject );
        if(isStatic){
            lab.transform.localScale =  Vector3.one * (size > 0 ? size : font.dynamicFontSize);
        }else{
            lab.transform.localScale =  new Vector3(0, 0, size > 0 ? size : font.dynamicFontSize);
        }
        Add( lab.gameObject, stayDuration );
        lab.font = font;
        lab.text = text;
        lab.color = color;
    }
    
    /// <summary>
    /// The label and its sprite background sit under an extra object, and that object is what gets
    /// queued and scaled in, so after Add the label itself is set straight to its full size.
    /// </summary>
    public void AddWithBoard( string text, Color color, float size, float stayDuration )
    {
        if( !enabled )
            return;
        var obj = new GameObject();
        obj.transform.parent = gameObject.transform;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;

        var sprite = NGUITools.AddWidget<UISprite>(obj);
        sprite.atlas = AssetLoader.getResource<GameObject>("AtlasUI").GetComponent<UIAtlas>();
        sprite.spriteName = "BTN_ClanList2";
        sprite.type = UISprite.Type.Sliced;

        var lab = NGUITools.AddWidget<UILabel>( obj );
        lab.background = sprite;
        lab.fixBackgroundSize = true;
        lab.borderSize = new Vector2(20,16);
        
        lab.transform.localPosition = Vector3.down * 3;

        Add( obj, stayDuration );
        lab.font = font;
        lab.text = text;
        lab.color = color;
        float realSize = (size > 0 ? size : lab.font.dynamicFontSize);
        lab.transform.localScale = Vector3.one *  realSize;
    }

    /// <summary>
    /// Clearing mRemained lets OnEnable restart the animation. Entries whose content is already
    /// destroyed are dropped, and walking backward keeps RemoveAt from shifting entries not yet
    /// visited.
    /// </summary>
    void OnDisable()
    {
        StopAllCoroutines();
        mRemained = false;
        for( int i = mList.Count; i > 0; )
        {
            var item = mList[--i];
            if( item.content != null )
                item.content.SetActive( false );
            else
                mList.RemoveAt( i );
        }
    }

    public void OnEnable()
    {
        for( int i = mList.Count; i > 0; )
        {
            var item = mList[--i];
            if( item.content != null )
                item.content.SetActive( true );
            else
                mList.RemoveAt( i );
        }

        if( !mRemained && !isStatic )
            StartCoroutine( UpdateTrans() );
    }

    public void OnDestroy()
    {
        for( int i = mList.Count; i > 0; )
        {
            var item = mList[--i];
            if( item != null && item.content != null )
                Destroy( item.content );
        }
    }

    System.Collections.IEnumerator UpdateTrans()
    {
        while( enabled )
        {
            if( mList.Count == 0 )
            {
                remained = false;
                yield break;
            }

            float time = Time.time;

            float offsetEnd = offsets[ offsets.Length - 1].time;
            float alphaEnd = alphas[ alphas.Length - 1].time;
            float scalesEnd = scales[ scales.Length - 1].time;
            float totalEnd = Mathf.Max( scalesEnd, Mathf.Max( offsetEnd, alphaEnd ) );

            // Only the first three entries in sorted order survive, the ones with the earliest
            // movement start.
            for( int i = mList.Count - 1; i >= 3; i-- )
            {
                var item = mList[i];
                mList.RemoveAt( i );
                Destroy( item.content );
            }

            for( int i = mList.Count; i > 0; )
            {
                MessageEntry ent = mList[--i];
                // Offset and alpha run from movement start, scale from the entry's time: with the
                // defaults, an entry added at t=10 with stay 2 has scaled in by 10.25, holds until
                // 12, rises and fades until 15, and is deleted on the first frame after 15.
                float currentTime = time - ent.movementStart;
                ent.offset = offsetCurve.Evaluate( currentTime );

                NGUITools.SetAlphaRecursive( ent.content, alphaCurve.Evaluate( currentTime ) );


                float s = scaleCurve.Evaluate( time - ent.time );
                if( s < 0.001f )
                    s = 0.001f;
                // z holds the target size and is never changed here, so the curve value times z
                // gives the displayed x and y scale.
                var scale = ent.cachedTrans.localScale.z;
                s = s * scale;
                ent.cachedTrans.localScale = new Vector3( s, s, scale );

                if( currentTime > totalEnd )
                {
                    Delete( ent );
                }
            }

            //offset
            float offset = 0;

            // Walks from the latest movement start to the earliest, so the newest entry is placed
            // lowest and older ones are pushed above it.
            for( int i = mList.Count; i > 0; )
            {
                MessageEntry ent = mList[--i];
                // Stacks entries upward: each sits at its own curve offset or just above the one
                // below, whichever is higher. An entry is as tall as its widgets: a one-line label
                // as its scale, a board as its sprite and label (the board object keeps scale 1).
                offset = Mathf.Max( offset, ent.offset );
                ent.cachedTrans.localPosition = new Vector3( 0, offset, 0 );
                offset += Mathf.Round( NGUIMath.CalculateRelativeWidgetBounds( transform, ent.cachedTrans ).size.y );
            }
            yield return 0;
        }
    }

    /// <summary>
    /// time is when the entry scales in, and stay is how long it then holds before movement start,
    /// when it begins to rise and fade.
    /// </summary>
    protected class MessageEntry
    {
        public Transform cachedTrans;
        public GameObject content;
        public float offset;
        public float stay;
        public float time;

        public float movementStart { get { return time + stay; } }
    }
}
