/*
 * Shows details for either an item or a role, never both at once. ShowItem and ShowRole clear the
 * previous target, switch to the matching panel and store the new target. Rendering happens at
 * once if the modal is active; otherwise OnEnable renders the stored target, and OnDisable clears
 * everything so an old target is not shown next time. Preview opens a wearable item in the
 * exhibition view, and Upgrade closes modals and dialogs and opens the promotion view for the
 * item's part.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.syvanex.user;
using com.syvanex.data;
using com.syvanex.room;
using Commons;

public class ItemDetailModal : BaseModal
{
    public ItemDetailControl itemDetail;
    com.syvanex.data.Item item;

    public GameObject roleDetail;
    public UITexture roleTexture;
    public UILabel roleName;
    public UILabel roleDesc;
    Role role;

    public GameObject preview;
    public GameObject upgrade;
    public GameObject close;
    public GameObject close2;

    public override void Awake()
    {
        base.Awake();
        roleTexture.transform.localScale = new Vector3(559.5f, 474, 1);

        UIEventListener.Get(preview).onClick += OnPreview;
        UIEventListener.Get(upgrade).onClick += OnUpgrade;
        UIEventListener.Get(close).onClick += OnClose;
        UIEventListener.Get(close2).onClick += OnClose;
    }

    public void Clear()
    {
        item = null;
        role = null;
        roleTexture.mainTexture = null;
        roleName.text = string.Empty;
        roleDesc.text = string.Empty;
    }

    public void ShowItem(com.syvanex.data.Item item)
    {
        Clear();
        this.item = item;
        itemDetail.gameObject.SetActive(true);
        roleDetail.gameObject.SetActive(false);

        // StartCoroutine fails on an inactive object, so an inactive modal leaves rendering to
        // OnEnable.
        if (gameObject.activeSelf)
        {
            itemDetail.Show(item);
        }
    }

    public void ShowRole(Role role, string info = "")
    {
        Clear();
        this.role = role;
        roleName.text = role.name;
        roleDesc.text = info;
        itemDetail.gameObject.SetActive(false);
        roleDetail.gameObject.SetActive(true);

        if (gameObject.activeSelf)
        {
            StartCoroutine(RenderTask());
        }
    }

    public override void OnEnable()
    {
        base.OnEnable();
        if (item != null)
        {
            itemDetail.Show(item);
        }
        else if (role != null)
        {
            StartCoroutine(RenderTask());
        }
    }

    public override void OnDisable()
    {
        base.OnDisable();
        Clear();
    }

    IEnumerator RenderTask()
    {
        // Waits one frame, then waits for the asset loader to finish loading the bust image before
        // assigning the texture.
        yield return 0;
        string path = CsRoleMgr.instance.GetBigBustPath(role);
        yield return loader.Load(path);
        roleTexture.mainTexture = AssetLoader.getResource<Texture2D>(path);
    }

    /// <summary>
    /// Closes at once with no fade, which also loads the next queued modal, and then removes the
    /// background-click handler.
    /// </summary>
    void OnBgClicked()
    {
        ModalMgr.Close(this);
        ModalDimmer.instance.BackgroundClicked = null;
    }

    void OnPreview(GameObject go)
    {
        if (item != null && Judger.CanWear(item))
        {
            Exhibition.SetType(Exhibition.Type.Shop, item.id);
            ModalMgr.Load("Exhibition");
            ViewModal.HideForce();
        }
        else
        {
            Callboard.Show(667);
        }
    }

    void OnUpgrade(GameObject go)
    {
        if (Deblocker.CheckOpen("Enhance", true))
        {
            // An upgrade needs a part found for the item id; a role view or an unknown item leads
            // to a hint instead.
            com.syvanex.data.Part tpar = item != null ? ResearchData.GetPart(item.id) : null;
            if (tpar == null)
            {
                Callboard.Show(479);
                return;
            }
            OnBgClicked();
            Strengthener.PromoteType = tpar.modelType;
            Judger.ShowPromote(tpar);
            ViewModal.HideForce();
            DialogMgr.HideAndClear(DialogMgr.currentDialog);
            ModalMgr.HideAll();
        }
    }

    void OnClose(GameObject go)
    {
        OnBgClicked();
    }
}
