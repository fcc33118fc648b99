/*
 * Renders one Role entry in a list: name, camp and name backgrounds, new and permanent badges,
 * price or ownership status, ability text, duration text and a portrait that loads asynchronously.
 * RenderTask sets the parts that depend only on the data and calls Refresh for the parts that
 * depend on ownership. It then waits on the window's asset loader before it assigns the portrait
 * texture. While the item is enabled, Refresh runs again each time EquipManager raises
 * onChooseActor, so the status label and choose button follow the current selection. Clicking the
 * choose object asks EquipManager to select this role's id.
 */
using System.Collections;
using System.Globalization;
using com.syvanex.data;
using UnityEngine;
using client.data;

public class RoleListItem : BaseListItem<Role> {

    public UILabel roleName;
    public UILabel status;
    public UILabel price;
    public UITexture role;

    public GameObject money;
    public GameObject choose;
    public UILabel ability;
    public UILabel time;
    public GameObject info;
    public GameObject subjoin;
    public GameObject hasSubJoinEffect;

    public UISprite campbg;
    public UISprite newicon;
    public GameObject permanent;
    public UISprite nameBG;

    readonly static Color Red = Color.red;
    readonly static Color Blue = new Color(0f, 180f / 255f, 1f);
    readonly static Color Green = Color.green;

    public override void Awake() {
        base.Awake();

        // References left empty in the inspector are looked up by child name, so a prefab that
        // leaves them unset must contain these exact child paths.
        if (campbg == null) {
            campbg = transform.FindChild("Background").GetComponent<UISprite>();
        }
        if (newicon == null) {
            newicon = transform.FindChild("NewIcon").GetComponent<UISprite>();
        }
        if (permanent == null) {
            permanent = transform.FindChild("Permament").gameObject;
        }
        if (nameBG == null) {
            nameBG = transform.Find("Name/Background").GetComponent<UISprite>();
        }
        // This is subscribed in Awake rather than OnEnable, so one handler stays attached across
        // enable and disable cycles.
        UIEventListener.Get(choose).onClick += OnChoose;
    }

    public void OnEnable() {
        EquipManager.onChooseActor += OnChooseActor;
    }

    public void OnDisable() {
        EquipManager.onChooseActor -= OnChooseActor;
        // The portrait reference is dropped on disable; the next RenderTask assigns it again.
        role.mainTexture = null;
    }

    /// <summary>
    /// The three selected ids are ignored; any change of selection simply makes this item evaluate
    /// its own state again.
    /// </summary>
    void OnChooseActor(int policeid, int terristid, int bioid) {
        Refresh();
    }

    protected override IEnumerator RenderTask() {
        roleName.text = data.name;

        campbg.spriteName = data.campBG;
        nameBG.spriteName = data.nameBG;

        newicon.gameObject.SetActive(data.newIcon > 0);

        // A time below 1 marks the role as permanent, which matches the time <= 0 branch in
        // Refresh for whole-number times.
        permanent.SetActive(data.time < 1);

        Refresh();
        if (hasSubJoinEffect != null) {
            // Only camps up to 2 can show the effect marker, so camp 3, which Refresh treats as
            // zombie, never shows it.
            hasSubJoinEffect.SetActive(data.camp <= 2 && DepotManager.HasSubjoinEffect(data.id));
        }

        // loads role portrait
        string path = CsRoleMgr.instance.GetIconPath(data);
        AssetLoader loader = WindowMgr.current.loader;

        // Rendering pauses here until the loader finishes, and the texture is then fetched by the
        // same path.
        yield return loader.Load(path, true, true);

        var texture = AssetLoader.getResource<Texture2D>(path);
        role.mainTexture = texture;
    }

    void Refresh() {
        // A negative gem value puts the role in manual mode. The price is hidden, the status shows
        // concept 104, and the ability and time texts switch to their manual text ids.
        bool isManual = data.gem < 0;

        bool isZombie = data.camp == 3;
        bool isOwned = EquipManager.IsOwnedActor(data.id);

        // Owned zombie roles (camp 3) show status 167 and no choose button. Other owned roles show
        // the default-actor status when they are already the default, and otherwise show the
        // choose button.
        if (isOwned) {

            money.SetActive(false);
            if (isZombie) {
                subjoin.SetActive(false);

                status.text = TextPool.Get(167);
                status.gameObject.SetActive(true);
                choose.SetActive(false);
            } else {

                subjoin.SetActive(true);
                if (EquipManager.IsDefaultActor(data.id)) {
                    status.text = TextPool.GetConcept(25);
                    status.gameObject.SetActive(true);
                    choose.SetActive(false);
                } else {
                    status.gameObject.SetActive(false);
                    choose.SetActive(true);
                }
            }

        } else {
            money.SetActive(true);
            subjoin.SetActive(false);
            // The price is written before the manual check, and for a manual role the money object
            // is then hidden, so a negative price never shows.
            price.text = data.gem.ToString(CultureInfo.InvariantCulture);

            status.gameObject.SetActive(false);
            choose.SetActive(false);

            if (isManual) {
                money.SetActive(false);
                status.gameObject.SetActive(true);
                status.text = TextPool.GetConcept(104);
            }
        }

        // These defaults serve camp 1 and every camp other than 2 and 3, with blue text. Camp 2
        // switches to the red set and camp 3 to the green set. For example, a manual camp 2 role
        // takes addId 404 from the switch and then 647 below.
        int addId = 402, timeId = 403, forvId = 414, manualTimeId = 615;
        Color abilityColor = Blue;
        switch (data.camp) {
            case 2:
                addId = 404;
                timeId = 405;
                forvId = 415;
                manualTimeId = 616;
                abilityColor = Red;
                break;
            case 3:
                addId = 604;
                timeId = 605;
                forvId = 606;
                manualTimeId = 617;
                abilityColor = Green;
                break;
        }

        if (isManual && data.camp != 3) {
            addId = 647;
        }

        // The ability text formats addHp with addId. For camp 3 it is overwritten further down by
        // the bio skill name when that skill exists.
        ability.text = TextPool.Get(addId, data.addHp);
        roleName.effectColor = abilityColor;

        // When time <= 0, a manual role shows manualTimeId, or 618 if it is a zombie. A non-manual
        // zombie shows an empty time. Any other role hides info and shows timeId with concept 24.
        if (data.time <= 0) {
            if (isManual) {
                if (isZombie) {
                    time.text = TextPool.Get(618);
                } else {
                    time.text = TextPool.Get(manualTimeId);
                }
                info.SetActive(true);
            } else if (isZombie) {
                time.text = string.Empty;
                info.SetActive(true);
            } else {
                info.SetActive(false);
                time.text = TextPool.Get(timeId, TextPool.GetConcept(24));
            }
        } else {
            info.SetActive(true);
            // A positive remaining time from EquipManager takes priority. Otherwise the role's
            // full duration is shown; for example, with time 3600 and nothing remaining, timeId is
            // formatted with 3600.
            int last = EquipManager.GetRemineTime(data.id);
            if (last > 0) {
                time.text = TextPool.Get(forvId, ActivityManager.FormatRemaineTime(last));
            } else {
                time.text = TextPool.Get(timeId, ActivityManager.FormatRemaineTime(data.time));
            }
        }

        // If GetBioSkill returns null, the addHp text built with id 604 stays in place.
        if (data.camp == 3) {
            com.syvanex.data.BioSkill skill = GameData.instance.GetBioSkill(data.bioSkill);
            if (skill != null) {
                ability.text = skill.name;
            }
        }
    }

    private void OnChoose(GameObject go) {
        EquipManager.GoChooseActor(data.id);
    }
}
