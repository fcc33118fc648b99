using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.syvanex.user;

/// <summary>
/// Shows the player's name, rank icon and head icon, using values pushed in through write-only
/// setters before `Render` runs. Both icons are loaded one after the other through the current
/// window's loader. While the object is enabled, user icon and name change events trigger a
/// re-render; disabling it unsubscribes from those events and clears both textures.
/// </summary>
public class Signature : MonoBehaviour
{
    public UILabel playerName;
    public UITexture head;
    public UITexture rank;
    private Dictionary<int, int> mMedals;
    private int mRankValue;
    private int mLogoID;
    private string mPlayerName;
    
    public Dictionary<int, int> medals
    {
        set { mMedals = value; }
    }

    public int rankValue
    {
        set { mRankValue = value; }
    }

    public void Awake()
    {
        // Both textures are moved back 3 units on the local z axis from their scene positions.
        head.cachedTransform.localPosition -= new Vector3(0, 0, 3);
        rank.cachedTransform.localPosition -= new Vector3(0, 0, 3);
    }

    public IEnumerator Render()
    {
        playerName.text = mPlayerName;

        string path = CsRankMgr.instance.getRankIconPath(mRankValue);
        var loader = WindowMgr.current.loader;
        // Each icon is awaited through the loader before it is read from `AssetLoader`, so the
        // texture lookup only happens after that load has been awaited.
        yield return loader.Load(path, true, true);
        Texture2D texture = AssetLoader.getResource<Texture2D>(path);
        rank.mainTexture = texture;

        path = CsUserLogoMgr.instance.GetIconPath(mLogoID);
        yield return loader.Load(path, true, true);
        texture = AssetLoader.getResource<Texture2D>(path);
        head.mainTexture = texture;
    }

    private void SwitchUserIcon(int iconId)
    {
        // An icon change stores the new id and re-renders; the rank and name use their stored
        // values.
        mLogoID = iconId;
        StartCoroutine(Render());
    }

    private void Refresh()
    {
        // A name change re-renders with the stored `mPlayerName`, which the owner sets through
        // `playerNameTxt`.
        StartCoroutine(Render());
    }

    public void OnEnable()
    {
        UserManager.userIconChanged += this.SwitchUserIcon;
        UserManager.UserNameChanged += this.Refresh;
    }

    public void OnDisable()
    {
        UserManager.userIconChanged -= this.SwitchUserIcon;
        UserManager.UserNameChanged -= this.Refresh;
        // Textures are cleared on disable, and `Render` loads them again when the panel is next
        // shown.
        head.mainTexture = null;
        rank.mainTexture = null;
    }

    public string playerNameTxt
    {
        set
        {
            mPlayerName = value;
        }
    }

    public int logoId
    {
        set {
            mLogoID = value;
        }
    }
}
