/*
 * Shows the police and terrist character pictures for role creation. RenderTask loads every
 * full-body texture, assigns the textures, and only then accepts clicks. A click stores the id of
 * the picture that was clicked in selectedPolice or selectedTerrist, which CharacterCreater reads
 * when it sends the request. OnEnable always shows the common creator and hides the other one. A
 * lost connection hides the dimmer and starts the login again.
 */
using UnityEngine;
using System.Collections;

public class ChooseRole : Window
{
    private const string DORSALIO1 = "$dorsalio";
    private const string DORSALIO2 = "$cmgeio";
    
    public int[] policeCharacter;   //警方角色
    public int[] terristCharacter;  //恐怖分子角色

    [HideInInspector]public int selectedPolice = 0;  //选了哪一个警方角色(id)
    [HideInInspector]public int selectedTerrist = 0;  //选了哪一个恐怖分子角色

    public GameObject policeTrans;
    public GameObject terristTrans;

    public UITexture[] policeTextures;               //警方角色图片
    public UITexture[] terristTextures;              //恐怖分子角色图片

    private bool rendered;				             //渲染成功

    public ParticleSystemController namesure;

    public CharacterCreater commonCreater;
    public CharacterDORSALIOCreater dorsalioCreater;

    void onPoliceSelected(GameObject sender)
    {
        // Clicks before RenderTask finishes leave the selection unchanged.
        if(!rendered)
        {
            return;
        }

        // The loop uses the length of policeCharacter to index policeTextures, so the texture
        // array must be at least that long.
        for(int i = 0; i < policeCharacter.Length; ++i)
        {
            if(policeTextures[i].gameObject == sender)
            {
                selectedPolice = policeCharacter[i];
                break;
            }
        }
    }

    void onTerristSelected(GameObject sender)
    {
        if(!rendered)
        {
            return;
        }

        for(int i = 0; i < terristCharacter.Length; ++i)
        {
            if(terristTextures[i].gameObject == sender)
            {
                selectedTerrist = terristCharacter[i];
                break;
            }
        }
    }

    public override void Awake()
    {
        base.Awake();

        // This single loop also indexes the terrist arrays by the police count, so both sides need
        // at least that many entries.
        for(int i = 0; i < policeCharacter.Length; ++i)
        {
            UIEventListener.Get(policeTextures[i].gameObject).onClick += onPoliceSelected;
            UIEventListener.Get(terristTextures[i].gameObject).onClick += onTerristSelected;
        }

        // The defaults are the first entries, so both id arrays must be non-empty.
        selectedPolice = policeCharacter[0];
        selectedTerrist = terristCharacter[0];

        GsServer.Instance.ConnectionLost += onConnectionLost;
    }

    public void OnEnable()
    {
        commonCreater.gameObject.SetActive(true);
        dorsalioCreater.gameObject.SetActive(false);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        GsServer.Instance.ConnectionLost -= onConnectionLost;
    }

    void onConnectionLost (bool serverClose, ConnectionServer.State state)
    {
        UIDimmer.instance.Hide();
        ThirdPartyDelegate.Instance.DoLogin();
    }

    protected override IEnumerator RenderTask()
    {
        yield return 0;

        // All textures are loaded first. The second loop then only fetches the loaded resources by
        // path.
        for(int i = 0; i < policeCharacter.Length; ++i)
        {
            string path = CsRoleMgr.instance.GetFullBodyPath(policeCharacter[i]);
            yield return loader.Load(path);
            
            path = CsRoleMgr.instance.GetFullBodyPath(terristCharacter[i]);
            yield return loader.Load(path);
        }

        for(int i = 0; i < policeCharacter.Length; ++i)
        {
            string path = CsRoleMgr.instance.GetFullBodyPath(policeCharacter[i]);
            policeTextures[i].mainTexture = AssetLoader.getResource<Texture2D>(path);
            path = CsRoleMgr.instance.GetFullBodyPath(terristCharacter[i]);
            terristTextures[i].mainTexture = AssetLoader.getResource<Texture2D>(path);
        }

        // Setting rendered here, after every texture has been assigned, lets selection clicks take
        // effect.
        rendered = true;
        if(animation != null)
            animation.Play("Breath");
        // Each group tweens for half a second between mirrored 70-unit offsets and zero.
        TweenPosition.Begin(policeTrans, 0.5f, new Vector3(70f, 0f), Vector3.zero);
        TweenPosition.Begin(terristTrans, 0.5f, new Vector3(-70f, 0f), Vector3.zero);
    }
}
