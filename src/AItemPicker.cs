/*
 * Sets up and runs pickup objects in the world: drops, props, bombs and similar items. DropInfo
 * carries a drop's ids, a type-dependent parameter and a lifetime, and SetParams hands it to an
 * AItemPicker. Gun and Honor pickups are enabled as falling physics bodies. After the first
 * collision and a short delay they turn into kinematic triggers. Other types become fixed triggers
 * at once. When an alive local-user Warrior enters the trigger, the object sends a pickup request
 * or shows UI, depending on its type. A positive lifetime counts down in FixedUpdate and blinks
 * the children during the last five seconds before the object is destroyed. OnDisable restores the
 * collider and flags so the object can be enabled again.
 */
using UnityEngine;
using System.Collections;
using com.syvanex.gclient;

public class DropInfo
{
    /// <summary>
    /// -1 marks a field the chosen factory leaves unset; para changes meaning by factory.
    /// </summary>
    public int dropid = -1;
    public int itemid = -1;
    public int para = -1;

    public int doid = -1;
    public int doside = -1;

    public int time = -1;

    public static DropInfo FromGun(int dropid, int gunid, int roleid, int timeout)
    {
        // para holds the dropping player's role id, which OnEnable uses to orient the thrown gun.
        return new DropInfo { dropid = dropid, itemid = gunid, para = roleid, time = timeout };
    }

    public static DropInfo FromItem(int dropid, int count, int doid, int doside, int time)
    {
        return new DropInfo { dropid = dropid, para = count, doid = doid, doside = doside, time = time };
    }

    public static DropInfo FromProp(int dropId, int propId, int time)
    {
        return new DropInfo { dropid = dropId, para = propId, time = time };
    }
}

[RequireComponent(typeof(BoxCollider))]
public class AItemPicker : MonoBehaviour
{
    private static readonly Vector3 GunCenter = new Vector3(0.4f, 0.0f, 0.0f);
    private static readonly Vector3 GunSize = new Vector3(1.0f, 3.2f, 3.2f);
    private static readonly Vector3 DropCenter = new Vector3(0.0f, 0.25f, 0.0f);
    private static readonly Vector3 DropSize = new Vector3(3.0f, 0.5f, 3.0f);

    /// <summary>
    /// The collider box as it was at Awake; OnEnable and Dropping overwrite center and size, so
    /// OnDisable puts these values back.
    /// </summary>
    private Vector3 orgBoxCenter;
    private Vector3 orgBoxSize;
    private BoxCollider bc;

    public ItemType type;
    public int id
    {
        get
        {
            return info.dropid;
        }
    }

    public int itemid
    {
        get
        {
            return info.itemid;
        }
    }

    public int para
    {
        get
        {
            return info.para;
        }
        set
        {
            info.para = value;
        }
    }

    private bool started = false;
    private bool collisioned = false;
    private Transform[] subtrans;
    private DropInfo info = new DropInfo();

    /// <summary>
    /// Builds the list of direct children on first use; OnDisable clears it, so the children are
    /// collected again afterwards.
    /// </summary>
    private Transform[] SubTrans
    {
        get
        {
            if (subtrans == null)
            {
                Transform parent = transform;
                subtrans = new Transform[parent.childCount];
                for (int i = 0; i < SubTrans.Length; i++)
                {
                    SubTrans[i] = parent.GetChild(i).transform;
                }
            }
            return subtrans;
        }
    }

    public void Awake()
    {
        bc = gameObject.GetComponent<BoxCollider>();
        if (bc == null)
        {
            bc = gameObject.AddComponent<BoxCollider>();
            // Only a collider added here gets the drop box; an existing one keeps its own shape,
            // which is then recorded below.
            if (type == ItemType.Gun || type == ItemType.Honor)
            {
                bc.center = DropCenter;
                bc.size = DropSize;
            }
        }
        orgBoxCenter = bc.center;
        orgBoxSize = bc.size;
    }

    public void OnDisable()
    {
        bc.center = orgBoxCenter;
        bc.size = orgBoxSize;

        collisioned = false;
        started = false;
        timeout = -1f;

        // Children may have been hidden by the expiry blink, so all of them are shown again before
        // the object is reused.
        for (int i = 0; i < SubTrans.Length; i++)
        {
            if (subtrans[i] != null)
            {
                subtrans[i].gameObject.SetActive(true);
            }
        }
        subtrans = null;

        NGUITools.SetLayer(gameObject, (int)Layers.Gun);
        if (enabled)
        {
            enabled = false;
        }
    }

    public void OnEnable()
    {
        if (type == ItemType.Gun || type == ItemType.Honor)
        {
            bc.isTrigger = false;
            NGUITools.SetLayer(gameObject, (int)Layers.Gun);
            Transform parent = transform;
            Vector3 pos = parent.position;
            pos.y += 1.0f;

            parent.position = pos;
            // para is read as a role id here, so SetParams must run before the object is enabled;
            // until then it is still -1.
            Warrior player = ClientManager.GetPlayer(para);
            if (player != null)
            {
                // The local user's gun follows the camera view and other players' guns follow
                // their body; the extra 90-degree roll lays the gun on its side.
                parent.rotation = player.isUser ? Camera.main.transform.rotation : player.trans.rotation;
                parent.Rotate(0.0f, 0.0f, 90.0f);
            }
            else
            {
                // With no known thrower the gun gets a random yaw, laid on its side the same way.
                parent.localRotation = Quaternion.Euler(0.0f, Random.Range(0, 360), 90.0f);
            }
            if (type == ItemType.Honor)
            {
                // An Honor item stays upright with rotation frozen, overriding the orientation set
                // just above.
                parent.localRotation = Quaternion.identity;
                rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
            }
            rigidbody.isKinematic = false;
            // Continuous detection keeps the falling body from passing through thin floors between
            // physics steps.
            rigidbody.collisionDetectionMode = CollisionDetectionMode.Continuous;
            rigidbody.useGravity = true;
            collider.enabled = true;
        }
        else
        {
            NGUITools.SetLayer(gameObject, (int)Layers.Robot);
            if (bc == null)
            {
                bc = gameObject.AddComponent<BoxCollider>();
            }
            bc.center = DropCenter;
            bc.size = DropSize;
            bc.isTrigger = true;
            if (rigidbody == null)
            {
                gameObject.AddComponent<Rigidbody>();
            }
            // Checked again so that a body added just above is set up as well.
            if (rigidbody != null)
            {
                rigidbody.useGravity = false;
                rigidbody.isKinematic = true;
                rigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePosition;
            }
        }
    }

    public void OnCollisionEnter(Collision collision)
    {
        // Only the first collision counts; the flag stays set until OnDisable.
        if (!collisioned)
        {
            if (type == ItemType.Gun || type == ItemType.Honor)
            {
                collisioned = true;
                // A gun settles for 1.5 s and Honor for 1.0 s before turning into a trigger.
                StartCoroutine(Dropping(type == ItemType.Gun ? 1.5f : 1.0f));
            }
        }
    }

    private IEnumerator Dropping(float delay)
    {
        // Delays of 0.01 s or less skip the wait and convert at once.
        if (delay > 0.01f)
        {
            yield return new WaitForSeconds(delay);
        }
        Rigidbody rigid = rigidbody;
        if (rigid != null)
        {
            rigid.useGravity = false;
            rigidbody.isKinematic = true;
            if (type == ItemType.Gun)
            {
                // The gun box is offset 0.4 along x and is 3.2 tall and deep, while other types
                // get the flat 3 by 3 drop box.
                bc.center = GunCenter;
                bc.size = GunSize;
            }
            else
            {
                bc.center = DropCenter;
                bc.size = DropSize;
            }
            bc.isTrigger = true;
        }
        NGUITools.SetLayer(gameObject, (int)Layers.Robot);
        // Every collider on the object becomes a trigger, so walking players fire OnTriggerEnter
        // instead of bumping into it.
        Collider[] colliders = gameObject.GetComponents<Collider>();
        for (int i = 0; i < colliders.Length; i++)
        {
            colliders[i].isTrigger = true;
        }
    }

    protected void OnTriggerEnter(Collider tCollider)
    {
        Warrior player = GetActivator(tCollider);
        if (player != null)
        {
            switch (type)
            {
                case ItemType.Bomb:
                    // Side 2 completes planting only when para is -1; side 1 gets the defuse panel
                    // only when para is not -1.
                    if (player.side == 2)
                    {
                        if (para == -1)
                        {
                            RoomServer.Instance.Send(new CsBombOper(player.roleid, (int)BombOper.PlantComplete));
                        }
                    }
                    else if (player.side == 1 && para != -1)
                    {
                        BombPanel.Instance.ShowDemine(true);
                    }
                    break;
                case ItemType.Prop:
                    client.data.PlayerData data = client.DataPool.GetPlayerData(player.roleid);
                    if (data == null || !player.isUser)
                    {
                        break;
                    }
                    // When the player's weapon slot is the Fighter layer, a prop that is missing
                    // or of type NoPickBack is skipped.
                    if (data.weaponpos == (int)AEffect.Layer.Fighter)
                    {
                        com.syvanex.data.Prop gameProp = GameData.instance.GetProp(para);
                        if (gameProp == null)
                        {
                            break;
                        }
                        if (gameProp.type == (int)com.syvanex.data.kind.PropEffectType.NoPickBack)
                        {
                            break;
                        }
                    }
                    // Nothing is sent and no sound plays when ItemModeLogic reports full.
                    if (ItemModeLogic.isFull())
                        break;
                    AudioClip clip = AudioTools.FromSource("Sound/Effect/Pick_Ammo", true);
                    if (clip != null)
                    {
                        AudioManager.PlayAudio(clip, Vector3.zero, 0.5f, false, false);
                    }
                        
                    RoomServer.Instance.Send(new CsPickupItem(player.roleid, id));
                    break;
                case ItemType.Gold:
                case ItemType.Honor:
                    RoomServer.Instance.Send(new CsPickupItem(player.roleid, id));
                    break;
                case ItemType.AmmoBox:
                    if (!player.isZombie)
                    {
                        RoomServer.Instance.Send(new CsPickupItem(player.roleid, id));
                    }
                    break;
                case ItemType.BiochemBox:
                    if (player.isZombie)
                    {
                        RoomServer.Instance.Send(new CsPickupItem(player.roleid, id));
                    }
                    break;
                case ItemType.Gun:
                    // Zombies and bio heroes cannot take guns; for others the pick offer needs
                    // both a drop id and a gun id.
                    if (player.isZombie || player.isBioHero)
                    {
                        break;
                    }
                    if (id != -1 && itemid != -1)
                    {
                        Operations.Instance.SetPick(true, id, itemid);
                    }
                    break;
                case ItemType.HealMe:
                    data = client.DataPool.GetPlayerData(player.roleid);
                    break;
            }
        }
    }

    protected void OnTriggerExit(Collider tCollider)
    {
        Warrior player = GetActivator(tCollider);
        if (player != null)
        {
            if (type == ItemType.Gun)
            {
                // Leaving withdraws the gun offer; -1 is passed in place of the gun id.
                Operations.Instance.SetPick(false, id, -1);
            }
            else if (type == ItemType.Bomb && player.side == 1 && para != -1)
            {
                BombPanel.Instance.Hide();
            }
        }
    }

    private Warrior GetActivator(Collider c)
    {
        // Only an alive Warrior that is the local user counts, so remote players and dead players
        // never trigger pickups.
        Warrior obj = c.gameObject.GetComponent<Warrior>();
        if (obj != null && obj.alive && obj.isUser)
        {
            return obj;
        }
        return null;
    }

    /// <summary>
    /// Replaces the whole DropInfo; a time of zero or less leaves no countdown, so the object stays
    /// until disabled or destroyed.
    /// </summary>
    public void SetParams(DropInfo info)
    {
        this.info = info;
        if (info.time > 0)
        {
            timeout = info.time;
            started = true;
        }
    }


    private float timeout = -1f;
    /// <summary>
    /// Starts true to match the children being visible, so the blink only acts on a real change.
    /// </summary>
    private bool actived = true;
    public void FixedUpdate()
    {
        if (started)
        {
            // The countdown is in seconds, because Time.deltaTime read inside FixedUpdate gives
            // the fixed step.
            timeout -= Time.deltaTime;
            if (timeout < 0)
            {
                // Destroy takes effect at the end of the frame, so id is still readable for
                // withdrawing the gun offer.
                Destroy(gameObject);
                if (type == ItemType.Gun && Operations.Instance != null)
                {
                    Operations.Instance.SetPick(false, id, -1);
                }
                return;
            }
            if (timeout <= 5f)
            {
                // The remaining time is scaled by 3 and truncated; odd means visible, so 4.6 s
                // (13) shows and 4.9 s (14) hides, toggling every third of a second.
                bool active = !((((int)(timeout * 3f) & 1) == 0));
                if (actived != active)
                {
                    actived = active;
                    for (int i = 0; i < SubTrans.Length; i++)
                    {
                        SubTrans[i].gameObject.SetActive(actived);
                    }
                }
            }
        }
    }
}
