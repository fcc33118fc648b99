/*
 * Renders one participant card in a cup from a ChampionCupSelfFightDetail. It fills the labels,
 * loads the avatar asynchronously and can play a staggered entry effect. Talk shows a chat bubble
 * that hides itself after a delay. Clicking the card sends a friend request only when Render
 * judged the player addable. ServerId and RoleId expose the shown player's identity, or -1 after
 * Clear.
 */
using System.Collections;
using System.Globalization;
using com.syvanex.fight;
using UnityEngine;

public class CCMemberInfo : MonoBehaviour, com.syvanex.io.IMarshalableBehavior, com.syvanex.io.IMarshalableBehaviorPrev1219
{
	public const int MarshalId = 27;

	public UITexture head;
	public UILabel title;
	public VipLevel vip;
	public UILabel champions;
	public UILabel elites;
	public UILabel kill_round;
	public UILabel kill_total;
	public GameObject fx;

	public GameObject friend;
	public GameObject talkObj;
	public UILabel task_word;

	private ChampionCupSelfFightDetail Detail;
	private bool canAddFriend;

	public int ServerId
	{
		get { return Detail != null ? Detail.serverid : -1; }
	}

	public int RoleId
	{
		get { return Detail != null ? Detail.memberid : -1; }
	}

	protected void Awake()
	{
		UIEventListener.Get(gameObject).onClick += OnClicked;
	}

	private void OnClicked(GameObject go)
	{
		// Both checks fail after Clear, so a cleared card ignores clicks.
		if (Detail != null && canAddFriend)
		{
			FriendManager.Request(Detail.memberid);
		}
	}

	public void Talk(int chatid)
	{
		var chat = GameData.instance.GetCCChat(chatid);
		// The activeInHierarchy check matters because Unity cannot start a coroutine on an
		// inactive object.
		if (chat != null && gameObject.activeInHierarchy)
		{
			talkObj.SetActive(true);
			task_word.text = chat.word;
			StartCoroutine(DelayTalk(4F));
		}
	}

	public IEnumerator Render(AssetLoader loader, ChampionCupSelfFightDetail detail, bool fxGo, int index)
	{
		Detail = detail;
		// Addable only on the same server, not the local user and not already a friend; the value
		// is cached until the next Render or Clear.
		canAddFriend = GsServer.Instance.serverId == detail.serverid && !UserManager.isOwner(Detail.memberid) && !FriendManager.isFriend(Detail.memberid);
		friend.SetActive(canAddFriend);

		title.text = detail.membername;
		vip.SetLevel(detail.viplevel, false, false);
		champions.text = Util.GetValue(detail.cupnum, 1).ToString(CultureInfo.InvariantCulture);
		elites.text = Util.GetValue(detail.cupnum, 2).ToString(CultureInfo.InvariantCulture);
		kill_round.text = detail.killnum.ToString(CultureInfo.InvariantCulture);
		kill_total.text = detail.sumkillnum.ToString(CultureInfo.InvariantCulture);

		var path = CsUserLogoMgr.instance.GetIconPath(detail.membericon);
		// Waits for the loader before reading the texture, so the resource exists when fetched.
		yield return loader.Load(path, true, true);
		head.mainTexture = AssetLoader.getResource<Texture2D>(path);

		if (fxGo && fx != null)
		{
			// Staggers cards by index, for example index 2 waits 0.6 s; the effect then stays on
			// for 1 s with audio 145.
			yield return new WaitForSeconds(index * 0.3f);
			fx.SetActive(true);
			AudioTools.PlayAudio(145, false, false);
			yield return new WaitForSeconds(1);
			fx.SetActive(false);
		}
	}

	public void Clear()
	{
		head.mainTexture = null;
		title.text = string.Empty;
		vip.SetLevel(0, false, false);
		champions.text = elites.text = string.Empty;
		kill_round.text = kill_total.text = string.Empty;
		// Dropping Detail turns ServerId and RoleId to -1 and disables friend requests.
		Detail = null;
		canAddFriend = false;

		if (fx != null) fx.SetActive(false);
		friend.SetActive(false);
		talkObj.SetActive(false);
	}

	private int delayIndex;

	private IEnumerator DelayTalk(float delay)
	{
		// Same token pattern as a counter: a newer Talk invalidates the older wait, so the bubble
		// stays a full 4 seconds after the latest line.
		int tmpIndex = ++delayIndex;
		yield return new WaitForSeconds(delay);
		if (tmpIndex != delayIndex) yield break;
		talkObj.SetActive(false);
	}

	public com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream os)
	{
		var holder = GetComponent<ResourceHolder>();
		if (holder == null) holder = gameObject.AddComponent<ResourceHolder>();

		// Eleven slots whose order must match unmarshal.
		holder.holdedResource = new Object[11];
		holder.holdedResource[0] = head;
		holder.holdedResource[1] = title;
		holder.holdedResource[2] = vip;
		holder.holdedResource[3] = champions;
		holder.holdedResource[4] = elites;
		holder.holdedResource[5] = kill_round;
		holder.holdedResource[6] = kill_total;
		holder.holdedResource[7] = fx;
		holder.holdedResource[8] = friend;
		holder.holdedResource[9] = talkObj;
		holder.holdedResource[10] = task_word;
		return os;
	}

	public com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream os)
	{
		var holder = GetComponent<ResourceHolder>();
		if (holder == null) return os;

		head = (UITexture)holder.holdedResource[0];
		title = (UILabel)holder.holdedResource[1];
		vip = (VipLevel)holder.holdedResource[2];
		champions = (UILabel)holder.holdedResource[3];
		elites = (UILabel)holder.holdedResource[4];
		kill_round = (UILabel)holder.holdedResource[5];
		kill_total = (UILabel)holder.holdedResource[6];
		fx = (GameObject)holder.holdedResource[7];
		friend = (GameObject)holder.holdedResource[8];
		talkObj = (GameObject)holder.holdedResource[9];
		task_word = (UILabel)holder.holdedResource[10];
		return os;
	}
}
