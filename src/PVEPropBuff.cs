/*
 * Shows the current room's PvE buffs: a team icon, a row of team-buff sprites colored by how many
 * team buffs the room holds, and icons of the local player's non-team buffs. On enable it picks a
 * loader, redraws both parts and subscribes to FightManager's buff events. Disabling unsubscribes
 * and blanks every sprite and texture. Each icon loads in its own coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using com.syvanex.data;
using UnityEngine;


public  class PVEPropBuff : MonoBehaviour {

    public UISprite[] teambuff;
    public UITexture teamTexture;
    public UITexture[] selfTexture;

    public Color colorNone = Color.black;
    public Color colorHave = new Color(100 / 255.0f, 240 / 255.0f, 200 / 255.0f);

    public bool selfLoader = true;

    protected AssetLoader loader;

    protected void OnEnable()
    {
        if(loader == null)
        {
            // Chosen once and kept across enables: an AssetLoader added to this object, or the
            // current window's loader.
            loader = (selfLoader ? gameObject.AddComponent<AssetLoader>() : WindowMgr.current.loader);
        }

        RefreshTeamBuff();
        RefreshSelfBuff();

        FightManager.BuffListChanged += OnListChanged;
        FightManager.BuffChanged += OnBuffChanged;
    }

    protected void OnDisable()
    {
        FightManager.BuffListChanged -= OnListChanged;
        FightManager.BuffChanged -= OnBuffChanged;

        ResetBuff();
    }

    void OnListChanged(int roleid)
    {
        RefreshTeamBuff();
    }

    void OnBuffChanged(int roleid, int buffid, bool add)
    {
        RefreshTeamBuff();
        // Team buffs may change for anyone, but self icons are redrawn only for the owner's role.
        if (UserManager.isOwner(roleid))
            RefreshSelfBuff();
    }
    

    void RefreshTeamBuff()
    {
        InitialProp p = CurrentRoom.instance.UserTeamBuff();
        if (p != null)
            StartCoroutine(LoadBuffTexture(teamTexture, p.icon));
        else if (teamTexture != null)
            teamTexture.mainTexture = null;
        // Team buffs are counted across every member's list, and repeats count separately. For
        // example, 2 team buffs and 4 sprites give colorHave to the first 2 sprites and colorNone
        // to the last 2.
        List<InitialProp> buffs = new List<InitialProp>();
        foreach(List<int> list in CurrentRoom.instance.buffs.Values)
        {
            for (int i = 0; i < list.Count; ++i)
            {
                p = GameData.instance.GetInitialProp(list[i]);
                if (p == null || p.isTeam == 0)
                    continue;
                buffs.Add(p);
            }
        }
        int index = 0;
        for (; index < buffs.Count && index < teambuff.Length; ++index)
            teambuff[index].color = colorHave;
        for (; index < teambuff.Length; ++index)
            teambuff[index].color = colorNone;
    }

    void RefreshSelfBuff()
    {
        LoadSelfTexture(CurrentRoom.instance.GetBuff(UserManager.GetUserId()));
    }

    void ResetBuff()
    {
        for(int i=0;i<teambuff.Length;++i)
            teambuff[i].color = colorNone;
        if (teamTexture != null)
            teamTexture.mainTexture = null;
        if (selfTexture != null)
        {
            for (int i = 0; i < selfTexture.Length; ++i)
                selfTexture[i].mainTexture = null;
        }
    }

    void LoadSelfTexture(List<int> props)
    {
        if (selfTexture == null)
            return;
        if(props == null || props.Count < 1)
        {
            for(int i=0;i<selfTexture.Length;++i)
                selfTexture[i].mainTexture = null;
        }else
        {
            int count = 0;
            // Non-team props fill slots in order; props beyond the slot count are dropped, and
            // leftover slots are cleared after the loop.
            for (int i = 0; count < selfTexture.Length && i < props.Count; ++i)
            {
                InitialProp prop = GameData.instance.GetInitialProp(props[i]);
                if (prop == null || prop.isTeam != 0)
                    continue;
                StartCoroutine(LoadBuffTexture(selfTexture[count], prop.icon));
                ++count;
            }
            for (; count < selfTexture.Length; ++count)
                selfTexture[count].mainTexture = null;
        }
    }

    IEnumerator LoadBuffTexture(UITexture tex, string path)
    {
        if (tex == null)
            yield break;
        // Waits one frame before loading.
        yield return 0;
        path = GameData.GetInitialPropPath(path);
        yield return loader.Load(path, true, true);
        // The texture is assigned only after the loader finishes.
        tex.mainTexture = AssetLoader.getResource<Texture2D>(path);
    }
}
