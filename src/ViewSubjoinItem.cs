/*
 * Draws one appearance slot of the viewed player. It is either the role bust, or a head, face,
 * back or tail item, chosen by type. RenderTask stores the actor id, subjoin map and the loadout's
 * weapon ids, then loads the bust or item icon. Tapping the role opens the Exhibition modal with
 * that data and hides ViewModal. Tapping another slot opens the item's detail modal. OnEnable and
 * OnDisable reset the ids to -1, so a slot tapped before it has rendered does nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using com.syvanex.equip;
using com.syvanex.data;

public class ViewSubjoinItem : MonoBehaviour
{
    /// <summary>
    /// Head to Tail are 1 to 4, and GetItem subtracts one from this value to index the decoration
    /// list.
    /// </summary>
    public enum Type
    {
        Role = 0,
        Head = 1,
        Face = 2,
        Back = 3,
        Tail = 4,
    }

    public Type type;
    public UILabel title;
    public UITexture texture;

    private string Title
    {
        get
        {
            // Role has no fixed title. RenderTask replaces the empty text with the role's name.
            switch (type)
            {
                case Type.Head:
                    return TextPool.GetConcept(99);
                case Type.Face:
                    return TextPool.GetConcept(100);
                case Type.Back:
                    return TextPool.GetConcept(101);
                case Type.Tail:
                    return TextPool.GetConcept(102);
                default:
                    return string.Empty;
            }
        }
    }

    private SubjoinMap subjoins;
    /// <summary>
    /// -1 means RenderTask has not set this since the last enable or disable. OnClicked ignores
    /// taps while actorId is -1.
    /// </summary>
    private int actorId = -1;
    private int itemId = -1;

    private readonly List<int> weapons = new List<int>();

    protected void Awake()
    {
        UIEventListener.Get(gameObject).onClick += OnClicked;
    }

    protected void OnEnable()
    {
        title.text = Title;
        actorId = itemId = -1;
    }

    protected void OnDisable()
    {
        texture.mainTexture = null;
        actorId = itemId = -1;
    }

    private void OnClicked(GameObject go)
    {
        if (actorId == -1)
            return;
        if (type == Type.Role)
        {
            Exhibition.SetType(actorId, subjoins, weapons);
            ModalMgr.Load("Exhibition");
            ViewModal.Instance.Hide();
        }
        else
        {
            Item item = GameData.instance.getItem(itemId);
            if (item != null)
            {
                ItemDetailModal modal = ModalMgr.Load("PackItem") as ItemDetailModal;
                modal.ShowItem(item);
            }
        }
    }

    public IEnumerator RenderTask(AssetLoader loader, int actorid, SubjoinMap subjoin, Equip equip)
    {
        actorId = actorid;
        subjoins = subjoin;
        // The list is cleared first, so rendering again replaces the weapons rather than adding to
        // them.
        weapons.Clear();

        // Weapon ids are collected in slot order 11, 12, 50, 41, 42. These are the main, vice,
        // dagger, grenade and flash slot codes used by RoleEquipGroup. Empty slots are skipped.
        if (equip.equipmap.ContainsKey(11))
        {
            weapons.Add(equip.equipmap[11]);
        }
        if (equip.equipmap.ContainsKey(12))
        {
            weapons.Add(equip.equipmap[12]);
        }
        if (equip.equipmap.ContainsKey(50))
        {
            weapons.Add(equip.equipmap[50]);
        }
        if (equip.equipmap.ContainsKey(41))
        {
            weapons.Add(equip.equipmap[41]);
        }
        if (equip.equipmap.ContainsKey(42))
        {
            weapons.Add(equip.equipmap[42]);
        }

        if (type == Type.Role)
        {
            Role role = CsRoleMgr.instance.GetRoleById(actorid);
            // An unknown role ends the task, leaving the title and texture as they were, but
            // actorId stays set, so a tap still opens the Exhibition.
            if (role == null)
                yield break;
            title.text = role.name;
            string path = CsRoleMgr.instance.GetBigBustPath(role);
            yield return loader.Load(path);
            texture.mainTexture = AssetLoader.getResource<Texture2D>(path);
        }
        else
        {
            // itemId is stored before the lookup. If no item has that id, a tap finds nothing and
            // opens no modal.
            itemId = GetItem(subjoin.subjoins, type);
            Item item = GameData.instance.getItem(itemId);
            if (item == null)
                yield break;
            title.text = item.name;
            string path = GameData.instance.GetIconPath(item);
            yield return loader.Load(path);
            texture.mainTexture = AssetLoader.getResource<Texture2D>(path);
        }
    }

    private static int GetItem(Dictionary<int, int> subs, Type type)
    {
        List<int> values = Decorations.toValue(subs);

        // The index is the slot type minus one. For example, with three values, Head reads index 0
        // and Tail gives index 3, which is out of range, so it returns -1. Role gives -1 as well.
        int index = (int)type - 1;
        if (0 <= index && index < values.Count)
            return values[index];
        else
            return -1;
    }
}
