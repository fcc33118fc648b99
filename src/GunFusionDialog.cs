/*
 * Shows a queue of item ids one at a time. Append adds to the end, enabling renders the head, and
 * each close drops the head and either renders the next id or hides the modal. An id with no item
 * is skipped by calling OnClose, and disabling clears the queue.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using com.syvanex.data;

public class GunFusionDialog : BaseModal
{
    public GameObject close;
    public UITexture texture;
    public UISprite levelTag;
    public EquipLevel stars;
    public UILabel gunName;

    private String itemPath;
    private Item item;

    /// <summary>
    /// Render reads the head of this list, so at least one id must be appended before the modal is
    /// enabled.
    /// </summary>
    private readonly LinkedList<int> itemIds = new LinkedList<int>();
    private Transform trans;

    public override void Awake()
    {
        base.Awake();
        trans = transform;
        UIEventListener.Get(close).onClick += OnClose;
    }

    void OnClose(GameObject go)
    {
        // Render also calls this to skip an item, so a failed id is removed the same way as a
        // closed one.
        itemIds.RemoveFirst();
        if (itemIds.Count > 0)
        {
            StartCoroutine(Render());
        }
        else
        {
            ModalMgr.Hide(this);
        }
    }

    public override void OnEnable()
    {
        base.OnEnable();
        StartCoroutine(Render());
    }

    public override void OnDisable()
    {
        base.OnDisable();

        itemIds.Clear();

        this.texture.mainTexture = null;
        this.gunName.text = string.Empty;
        Judger.SetLevelTag(levelTag, null);
        stars.SetLevel(null);
    }

    public void Append(int itemid)
    {
        itemIds.AddLast(itemid);
    }

    IEnumerator Render()
    {
        // Zero scale hides the previous item while the next one loads; Draw then tweens the scale
        // back to one over 0.25s with ease-out.
        trans.localScale = Vector3.zero;
        yield return 0;

        yield return StartCoroutine(PrepareResources());

        if (item != null) Draw();
        else OnClose(close);
    }

    IEnumerator PrepareResources()
    {
        // When the loader or item is missing, item is left null and Render skips to the next id.
        item = null;
        if (loader == null) yield break;
        item = GameData.instance.getItem(itemIds.First.Value);
        if (item == null) yield break;
        itemPath = GameData.instance.GetIconPath(item);
        yield return loader.Load(itemPath, true);
    }

    void Draw()
    {
        stars.SetLevel(item);
        gunName.text = item.name;
        Judger.SetLevelTag(levelTag, item.levelTag);
        this.texture.mainTexture = AssetLoader.getResource<Texture2D>(itemPath);

        TweenScale ts= TweenScale.Begin(gameObject, 0.25f, Vector3.one);
        ts.method = UITweener.Method.EaseOut;
    }
}
