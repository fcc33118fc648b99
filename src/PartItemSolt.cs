/*
 * One slot in the parts grid. It holds a part id, draws the part's name, level, star progress,
 * locked state and a flag marker, and opens the promote view when clicked. Callers set the id with
 * SetDataSource, call Render for the text and bars, then run PostRender as a coroutine to load the
 * icon and play the scale tween. Star progress uses one of two sliders: transformProccess for
 * stars below a split point and bigProccess for stars beyond it. Each is scaled so that five stars
 * fill the bar.
 */
using UnityEngine;
using System.Collections;
using com.syvanex.data;

public class PartItemSolt : MonoBehaviour {
    public static readonly float[] SlotFillAmounts = { 0,
														0.112F,
														0.316F,
														0.521F,
														0.724F,
														1F };
    
    private const float MaxLevel = 9;
    private const int SplitStar = 9;
    public UILabel partsName;
    public UITexture weapon;
    public UISlider transformProccess;
	public UISlider bigProccess;
    public GameObject locked;
    private int partid;

    public EquipLevel level;
    public TweenScale tween;

    public UISprite maxIcon;
	public UISprite partCountBgSpr;
	public UISprite partCountSpr;

    private FlagHolder flagHolder;

    /// <summary>
    /// If the depot holds a version of this item's model type, the slot shows that version's id
    /// instead of the one passed in.
    /// </summary>
    public void SetDataSource(int partid) {
        this.partid = partid;

		Item item=GameData.instance.getItem(partid);
		if(item!=null)
		{
			var v=DepotManager.GetVersion(item.modelType);
			if(v!=null)
				this.partid=v.id;
		}
    }

    public void Awake() {
        UIEventListener.Get(gameObject).onClick += OnTransform;

        tween = GetComponent<TweenScale>();

		// Both sliders start hidden; Render decides which one, if either, to show.
		transformProccess.foreground.transform.localPosition = new Vector3(2, 0);
		transformProccess.gameObject.SetActive(false);
		bigProccess.gameObject.SetActive(false);
		
		flagHolder=gameObject.GetComponent<FlagHolder>();
		FlagHolder.Changed(flagHolder, false);

		if(maxIcon==null)
		{
			// When maxIcon is not assigned, the slot looks for a child named MaxLevel instead.
			var childT=transform.FindChild("MaxLevel");
			if(childT!=null)
				maxIcon=childT.GetComponent<UISprite>();
		}
    }

    private void ShowMaxIcon(bool visible) {
        if (null != maxIcon) {
            maxIcon.gameObject.SetActive(visible);
        }
    }

    protected void OnEnable() {
        tween.Reset();
        tween.enabled = false;
    }

    private Part Prototype {
        get {
            // Looked up on each access, so a click uses the part for the current partid.
            return ResearchData.GetPart(partid);
        }
    }

    private void OnTransform(GameObject sender) {
        Part proto = Prototype;
        if (null != proto) {

            Strengthener.PromoteType = proto.modelType;
            Judger.ShowPromote(proto);
        }
    }

    public void Render() {
        Part proto = ResearchData.GetPart(partid);
        if (null == proto) {
            return;
        }

        partsName.text = proto.name;

		Item item = GameData.instance.getItem(partid);
		level.SetLevel(item);

        partsName.text = item.name;

        //判断此类道具是否有激活
		int partDepot = DepotManager.GetCurrentVersion(proto.modelType);

        //判断此类道具是否有最高
        int maxPart = ResearchData.GetMaxVersion(proto.modelType);

        {
            // A negative depot version counts as 0 here. When the highest researchable version is
            // not above it, the part is at its top version: it gets the max icon, no progress bar
            // and no flag.
            int id = partDepot;
            if (id < 0)
                id = 0;
            if (maxPart <= id)
            {
                ShowMaxIcon(true);

				bigProccess.gameObject.SetActive(false);
				transformProccess.gameObject.SetActive(false);
				FlagHolder.Changed(flagHolder, false);
            }
            else
            {
                ShowMaxIcon(false);

                Item prototype = GameData.instance.getItem(ResearchData.GetPrototype(proto.modelType));
                int maxStar = prototype.star + maxPart;
                // Split point between the two sliders: 9 for items with rarity above 0, otherwise
                // the full maxStar. Example: prototype star 3 and maxPart 10 give maxStar 13. A
                // rare item at star 11 then uses bigProccess, with background 4/5 and value 2/5.
                int spliter = 9;
                if(item.rarity>0)
                    spliter = 9;
                else
                    spliter = maxStar;

                if (maxStar > spliter && item.star >= spliter)
                {                   
                    transformProccess.gameObject.SetActive(false);
                    
                    int maxBigStar = maxStar - spliter;
                    int curBigStar = item.star - spliter;
                    bigProccess.SetFilledBackGroundSize((float)maxBigStar / 5);
                    bigProccess.Set((float)curBigStar / 5);
                    bigProccess.gameObject.SetActive(true);
                }
                else
                {
                    bigProccess.gameObject.SetActive(false);

                    // The small bar's span is capped by the split point, the version count and
                    // MaxLevel. Example: a non-rare item with prototype star 3 and maxPart 4 has
                    // split 7 and span min(4, 4, 9) = 4, so the background is 4/5. At star 5 the
                    // value is 2/5.
                    float max = Mathf.Min(spliter - prototype.star, maxPart, MaxLevel);
                    int cur = item.star - prototype.star;
                    
                    transformProccess.SetFilledBackGroundSize(max / 5);
                    transformProccess.Set(cur / 5f);
                    transformProccess.gameObject.SetActive(true);
                }

				// The flag is raised only when the part is unlocked, needs pieces, and the pieces
				// from Strengthener.GetPieces are at least proto.parts.
				FlagHolder.Changed(flagHolder, partDepot >= 0 && 0 < proto.parts && !(proto.parts > Strengthener.GetPieces(proto)));
            }
        }

        // A negative depot version means no version of this model is unlocked.
        locked.SetActive(partDepot < 0);

		partCountBgSpr.gameObject.SetActive(false);
        partCountSpr.gameObject.SetActive(false);
    }

    public IEnumerator PostRender() {
        Item item = GameData.instance.getItem(partid);
        if (null == item) {
            yield break;
        }

        // The icon loads asynchronously. The scale tween plays only after the texture is set;
        // OnEnable resets the tween and stops it until then.
        AssetLoader loader = WindowMgr.current.loader;
        string path = GameData.instance.GetIconPath(item);
        yield return loader.Load(path);

        weapon.mainTexture = AssetLoader.getResource<Texture2D>(path);

        tween.Play();
    }

    public void OnDisable() {
        weapon.mainTexture = null;

        bigProccess.gameObject.SetActive(false);
        transformProccess.gameObject.SetActive(false);

		FlagHolder.Changed(flagHolder, false);
    }
}
