/*
 * Shows one tooltip label with a background near a transform, through static ShowText and HideText
 * that act on the instance whose Awake ran last. Placement clamps the tip horizontally to the
 * screen and shifts it toward the vertical center; an optional coroutine then shakes it sideways.
 */
using System.Collections;
using UnityEngine;

public class UITips: MonoBehaviour {

    private static UITips mInstance;

    public UILabel text;
    // NGUI textlabel
    public UISprite background;// NGUI background
    public float zValue = -50f;//z深度
    Transform cachedTrans;
    Camera uiCamera;
    int waggleIndex;

    protected void Awake() {
        mInstance = this;
        cachedTrans = transform;
        uiCamera = NGUITools.FindCameraForLayer( gameObject.layer );
        Show( false );
    }

    protected void OnDestroy(){
        mInstance = null;
    }
    void Show(bool visible){
            waggleIndex = 0;
            text.gameObject.SetActive(visible);
            background.gameObject.SetActive(visible);
    }

    /// <summary>
    /// A null label or empty text leaves any current tooltip unchanged.
    /// </summary>
    private void SetText( string tooltipText, Transform trans, float ox = 0f, float oy = 0f, int waggle = 0 )
    {
        if( text != null && !string.IsNullOrEmpty( tooltipText ) )
        {
            // Stopping coroutines, and resetting waggleIndex through Show, ends any earlier waggle
            // before the new placement.
            this.StopAllCoroutines();
            mInstance.Show(true);
            text.text = tooltipText;
            // 取得提示位置
            var suitablePos = (trans != null)?trans.position:Vector3.zero;
            // 一定要转换成对当前相机坐标系的位置(unity的坐标系都是全局的，只有nguiwidget的方法传入坐标都是当前nguiWidget的坐标系)
            // 横向边界修正
            var localSuitablePos = suitablePos/cachedTrans.parent.lossyScale.y;
            // Dividing by the parent's lossy y scale gives units comparable to screen pixels; e.g.
            // with Screen.width 1280 and lineWidth 200, x is clamped between -540 and 540 before
            // being scaled back.
            localSuitablePos.x = Mathf.Clamp( localSuitablePos.x, (-Screen.width+text.lineWidth)*0.5f, (Screen.width-text.lineWidth)*0.5f );
            suitablePos = localSuitablePos * cachedTrans.parent.lossyScale.y;
            
            cachedTrans.position = suitablePos;

            Vector3 ngLocalPos = cachedTrans.localPosition;
            ngLocalPos.x += ox;
            // Positive y means above center, so the tip moves 64 units down; otherwise it moves 64
            // up.
            ngLocalPos.y += oy + (suitablePos.y > 0 ? -64 : 64);//为什么跳64差不多刚好将提示放在*中央*呢？原因是64刚好是整个cell的高度的一半，放在中心才好。
            ngLocalPos.z = zValue;
            cachedTrans.localPosition = ngLocalPos;

            if(waggle > 0 && isActiveAndEnabled)
            {
                StartCoroutine(WaggleTask( waggle, ox, oy ));
            }
        } 
    }

    /// <summary>
    /// Each run claims a new waggleIndex and loops until the index changes, which happens on the
    /// next waggle or on any Show call.
    /// </summary>
    private IEnumerator WaggleTask( int waggle, float ox, float oy )
    {
        int tmpIndex = ++waggleIndex;
        // Time feeds PingPong at 20 units per second, so with waggle 5 each 10-unit sweep takes
        // 0.5 seconds.
        float time = 0;
        var local = cachedTrans.localPosition;
        float baseX = local.x;
        while (tmpIndex == waggleIndex)
        {
            // Swings back and forth within waggle units on each side of the placed position.
            local.x = baseX + (Mathf.PingPong(time * 20, waggle * 2) - waggle);
            cachedTrans.localPosition = local;
            yield return 0;
			time += Time.deltaTime;
        }
    }

    public static void ShowText( string tooltipText, Transform trans, float ox = 0f, float oy = 0f, int waggle = 0 )
    {
        if (mInstance != null) mInstance.SetText( tooltipText, trans, ox, oy, waggle );
    }

    public static void HideText()
    {
        if( mInstance != null )
            mInstance.Show(false);
    }
}
