/*
 * Shows one bracket match: two captains with names, head icons and background sprites, plus the
 * versus marker and defeat marks. Render picks sprites by whether the user's captain is side A,
 * side B or neither, and loads both heads through the given AssetLoader. For the user's own match
 * it then plays either the entry animation or the defeat mark. The entry animation comes from
 * ResetEnter, which moves both teams off their Awake positions, and EnterTask, which tweens them
 * back.
 */
using UnityEngine;
using System.Collections;
using com.syvanex.io;
using com.syvanex.data;
using com.syvanex.fight;

public class CCGamePair : MonoBehaviour, IMarshalableBehavior, IMarshalableBehaviorPrev1219
{
    public enum Direction
    {
        TopBottom,
        LeftRight,
    }

    /// <summary>
    /// Tween lengths for the side-by-side and stacked layouts; EnterTask also waits this long
    /// before showing the versus marker.
    /// </summary>
    const float TimeX = 0.6f;
    const float TimeY = 0.3f;

    public const int MarshalId = 34;

    public UILabel aname;
    public UITexture ahead;
    public GameObject aactive;
    public UISprite abg;

    public UILabel bname;
    public UITexture bhead;
    public GameObject bactive;
    public UISprite bbg;

    public GameObject fxPair;

    public GameObject afailed;
    public GameObject bfailed;

    public Direction dir;

    /// <summary>
    /// Kept so that teamAId and teamBId return -1 until the first Render.
    /// </summary>
    ChampionCupMatchPairInfo Info;
    Transform teamA;
    Transform teamB;
    Transform vs;

    Vector3 teamADest;
    Vector3 teamBDest;

    /// <summary>
    /// Start offsets for the entry animation: 500 units sideways for LeftRight, 300 units
    /// vertically for TopBottom.
    /// </summary>
    static Vector3 Width = new Vector3(500f, 0f);
    static Vector3 Height = new Vector3(0f, 300f);

    public int teamAId
    {
        get
        {
            return Info != null ? Info.acaptainid : -1;
        }
    }

    public int teamBId
    {
        get
        {
            return Info != null ? Info.bcaptainid : -1;
        }
    }

    /// <summary>
    /// Needs children named TeamA, TeamB and Versus. Their positions at this point become the tween
    /// targets, so ResetEnter and EnterTask depend on Awake having run.
    /// </summary>
    protected void Awake()
    {
        teamA = transform.FindChild("TeamA");
        teamB = transform.FindChild("TeamB");
        vs = transform.FindChild("Versus");

        teamADest = teamA.localPosition;
        teamBDest = teamB.localPosition;
    }

    public IEnumerator Render(AssetLoader loader,ChampionCupMatchPairInfo info,bool rise)
    {
        Info = info;

        bool mymatch = true;

        int mycaptainid = CoffeeSportMgr.MyCaptainId;
        // The user's side gets BG_CCPlayer and the opponent BG_CCPlayer1. In a match without the
        // user both get BG_CCPlayer2 and the active markers are hidden.
        if(mycaptainid == info.acaptainid)
        {
            abg.spriteName = "BG_CCPlayer";
            bbg.spriteName = "BG_CCPlayer1";
            aactive.SetActive(true);
            bactive.SetActive(true);
        }
        else if(mycaptainid == info.bcaptainid)
        {
            abg.spriteName = "BG_CCPlayer1";
            bbg.spriteName = "BG_CCPlayer";
            aactive.SetActive(true);
            bactive.SetActive(true);
        }     
        else
        {
            mymatch = false;
            abg.spriteName = bbg.spriteName = "BG_CCPlayer2";
            aactive.SetActive(false);
            bactive.SetActive(false);
        }

        // A pair is open only when both captain ids are non-zero and no winner is recorded. For
        // example, ids 12 and 0 with no winner is not open, so no entry animation plays.
        bool pair = (info.wincaptainid == 0 && info.acaptainid != 0 && info.bcaptainid != 0);


        // Teams move to their start offsets before the head textures load, so they do not sit at
        // their final spots while loading.
        if(mymatch && rise && pair)
            ResetEnter();

        aname.text = info.acaptain;
        bname.text = info.bcaptain;

        Head head = CsUserLogoMgr.instance.GetHead(info.acaptainicon);
        if(head != null)
        {
            string path = CsUserLogoMgr.instance.GetIconPath(head);
            yield return loader.Load(path);
            ahead.mainTexture = AssetLoader.getResource<Texture2D>(path);
        }

        head = CsUserLogoMgr.instance.GetHead(info.bcaptainicon);
        if(head != null)
        {
            string path = CsUserLogoMgr.instance.GetIconPath(head);
            yield return loader.Load(path);
            bhead.mainTexture = AssetLoader.getResource<Texture2D>(path);
        }

        // rise comes from CCGameRound as lefttime >= 0.
        if(mymatch && rise)
        {
            if(info.wincaptainid == 0 && pair)
            {
                StartCoroutine(EnterTask());
            }
            else
            {
                // In a decided match the loser's side gets the defeat mark; a winner id that
                // matches neither captain shows nothing.
                if(info.wincaptainid != 0)
                {
                    if(info.wincaptainid == info.acaptainid)
                    {
                        bfailed.SetActive(true);
                        AudioTools.PlayAudio(144, false, false);
                    }
                    else if(info.wincaptainid == info.bcaptainid)
                    {
                        afailed.SetActive(true);
                        AudioTools.PlayAudio(144, false, false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// LeftRight uses TimeX (0.6 s) and TopBottom uses TimeY (0.3 s). The versus marker and pair
    /// effect appear only after that time has passed.
    /// </summary>
    IEnumerator EnterTask()
    {
        float delay = TimeX;

        switch(dir)
        {
        case Direction.LeftRight:
        {
            TweenPosition.Begin(teamA.gameObject, TimeX, teamADest);
            TweenPosition.Begin(teamB.gameObject, TimeX, teamBDest);
            break;
        }
        case Direction.TopBottom:
        {
            delay = TimeY;
            TweenPosition.Begin(teamA.gameObject, TimeY, teamADest);
            TweenPosition.Begin(teamB.gameObject, TimeY, teamBDest);
            break;
        }
        }
        
        yield return new WaitForSeconds(delay);
        
        vs.gameObject.SetActive(true);
        fxPair.SetActive(true);
        
        AudioTools.PlayAudio(146, false, false);
    }

    /// <summary>
    /// LeftRight puts team A 500 units left and team B 500 units right of their targets; TopBottom
    /// puts A 300 units up and B 300 units down. The versus marker stays hidden until EnterTask
    /// shows it.
    /// </summary>
    void ResetEnter()
    {
        vs.gameObject.SetActive(false);

        switch(dir)
        {
        case Direction.LeftRight:
        {
            teamA.localPosition = teamADest - Width;
            teamB.localPosition = teamBDest + Width;
            break;
        }
        case Direction.TopBottom:
        {
            teamA.localPosition = teamADest + Height;
            teamB.localPosition = teamBDest - Height;
            break;
        }
        }
    }

    /// <summary>
    /// Leaves the versus marker and team positions as they are; ResetEnter sets those.
    /// </summary>
    public void Clear()
    {
        aname.text = string.Empty;
        ahead.mainTexture = null;
        aactive.SetActive(false);
        abg.spriteName = "BG_CCPlayer2";

        bname.text = string.Empty;
        bhead.mainTexture = null;
        bactive.SetActive(false);
        bbg.spriteName = "BG_CCPlayer2";
        
        fxPair.SetActive(false);

        afailed.SetActive(false);
        bfailed.SetActive(false);
    }

    #region IMarshalableBehavior implementation
    /// <summary>
    /// Eleven references in fixed slots 0 to 10, read back in the same order by unmarshal.
    /// </summary>
    public OctetsStream marshal(OctetsStream os)
    {
        ResourceHolder loader = GetComponent<ResourceHolder>();
        if(loader == null)
            loader = gameObject.AddComponent<ResourceHolder>();

        loader.holdedResource = new UnityEngine.Object[11];
        loader.holdedResource[0] = aname;
        loader.holdedResource[1] = ahead;
        loader.holdedResource[2] = aactive;
        loader.holdedResource[3] = abg;

        loader.holdedResource[4] = bname;
        loader.holdedResource[5] = bhead;
        loader.holdedResource[6] = bactive;
        loader.holdedResource[7] = bbg;

        loader.holdedResource[8] = fxPair;

        loader.holdedResource[9] = afailed;
        loader.holdedResource[10] = bfailed;

        return os;
    }

    public OctetsStream unmarshal(OctetsStream os)
    {
        ResourceHolder loader = GetComponent<ResourceHolder>();
        if(loader == null)
            return os;

        aname = (UILabel)loader.holdedResource[0];
        ahead = (UITexture)loader.holdedResource[1];
        aactive = (GameObject)loader.holdedResource[2];
        abg = (UISprite)loader.holdedResource[3];

        bname = (UILabel)loader.holdedResource[4];
        bhead = (UITexture)loader.holdedResource[5];
        bactive = (GameObject)loader.holdedResource[6];
        bbg = (UISprite)loader.holdedResource[7];

        fxPair = (GameObject)loader.holdedResource[8];

        afailed = (GameObject)loader.holdedResource[9];
        bfailed = (GameObject)loader.holdedResource[10];

        return os;
    }
    #endregion
}
