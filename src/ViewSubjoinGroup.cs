/*
 * Fills one page of appearance items for one camp of the viewed player. Awake finds the
 * SubjoinSuit object three parents up and hides it, and finds the owning ViewModal if none was
 * assigned. Show turns the page on and starts each item's render coroutine. Each item gets that
 * camp's default actor id, its subjoin map and the loadout at modal.selectEquip. It also shows
 * SubjoinSuit only when SubJoinData.GetEffect finds an effect for that camp's subjoins.
 */
using UnityEngine;
using com.syvanex.equip;
using com.syvanex.user;

public class ViewSubjoinGroup : MonoBehaviour
{
    public ViewSubjoinItem[] items;// roleSubjoin, headSubjoin, faceSubjoin, backSubjoin, tailSubjoin

	internal GameObject hasSubJoinEffect;

    public ViewModal modal;

    protected void Awake()
    {
		hasSubJoinEffect = transform.parent.parent.parent.FindChild("SubjoinSuit").gameObject;
		hasSubJoinEffect.SetActive(false);

        if(modal == null)
            modal = NGUITools.FindInParents<ViewModal>(gameObject);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void Show(AssetLoader loader, bool police)
    {
        gameObject.SetActive(true);
        ScGetRoleInfo scGetRoleInfo = ViewManager.RoleInfo;

        if (police)
        {
            for (int i = 0; i < items.Length; i++)
            {
                // Every item gets the same loadout, taken from selectEquip as it stands when Show
                // runs.
                StartCoroutine(items[i].RenderTask(loader, scGetRoleInfo.defaultpolice, scGetRoleInfo.policesubjoin, scGetRoleInfo.equip[modal.selectEquip]));
				if(hasSubJoinEffect != null)
				{
					// The effect check gives the same result on every pass, since it depends only
					// on the camp's subjoins.
					hasSubJoinEffect.SetActive(SubJoinData.GetEffect(scGetRoleInfo.policesubjoin.subjoins) != null);
				}
            }
        }
        else
        {
            for (int i = 0; i < items.Length; i++)
            {
                StartCoroutine(items[i].RenderTask(loader, scGetRoleInfo.defaultterrist, scGetRoleInfo.terristsubjoin, scGetRoleInfo.equip[modal.selectEquip]));
				if(hasSubJoinEffect != null)
				{
					hasSubJoinEffect.SetActive(SubJoinData.GetEffect(scGetRoleInfo.terristsubjoin.subjoins) != null);
				}
            }
        }
    }
}
