/*
 * PromoteUnit drives a weapon promotion panel around the shared Strengthener state. Render(First)
 * fills labels, sliders, the part list and the buy button. The strength and promote buttons call
 * GoProgress or GoPromote and lock the controls. The ProgressGun and PromoteGun events then play a
 * gurgle animation whose completion reruns Render with Progress or Promote, and Render ends by
 * unlocking the controls through EnableOperatons(true). Events are subscribed in OnEnable and
 * removed in OnDisable, which also resets the display. PromoteWindow2 shows the gun or melee
 * property panel for Strengthener.CurrentPart and starts the unit's first render.
 */
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using com.syvanex.data;
 
public class PromoteUnit : MonoBehaviour
{
	public UILabel title;
	public UITexture texture;
	public EquipLevel stars;
	public UISprite levelTag;
	public PromoteProgress progress;
	public PromoteGurgle gurglePoint;
	public PromoteGurgle gurglePiece;
	public GameObject pointProgObj;
	public GameObject pieceProgObj;
	public UISlider point_slider;
	public UILabel   point_progress;
	public UISlider piece_slider;
	public UILabel   piece_progress;
	
	public UIButton strength;
	public UIButton promote;
	
	public UIButton partBtn;
	public GameObject[] parts;
	public UITexture[] partTexes;
	public UISprite[] redPointSprs;
	
	public UILabel pointCount;
	public UILabel pieceCount;
	
	public Transform pieceTrans;
	public Transform   pointTrans;
	
	public GameObject advance;
	public GameObject final;
	public PromoteEvolution evolution;
	
	public GameObject buy;
	public UILabel    price;
	public UISprite   currency;
	
	public enum RenderType
	{
		First,
		Progress, 
		Promote
	}
	
	Shop shopPrototype = null; //有数据则 不可升级 因为壳子不另外销售 只能购买原型（ 如典范）才能空手升级到壳子
	/// <summary>
	/// True only while the prototype shop item is not yet in the depot; OnBuySuccess clears it when
	/// that item arrives.
	/// </summary>
	bool    needBuy = false;

	/// <summary>
	/// Chargers taken in Awake from the buttons, the texture and the gurgle destinations, and
	/// switched on or off through EffectCharger.Changed.
	/// </summary>
	EffectCharger pointReady;
	EffectCharger partBtnEff;
	EffectCharger pieceReady;
	
	EffectCharger receiveFlag;
	EffectCharger pointUp;
	EffectCharger pieceUp;
	
	public void Awake()
	{
		UIEventListener.Get(strength.gameObject).onClick += OnStrength;
		UIEventListener.Get(promote.gameObject).onClick += OnPromote;
		UIEventListener.Get(partBtn.gameObject).onClick += OnPartBtn;
		
		// buy is optional, so every buy path checks it for null first.
		if(buy != null)
		{
			UIEventListener.Get(buy).onClick += OnBuy;
			buy.SetActive(false);
			needBuy = false;
		}
		
		pointReady = strength.GetComponent<EffectCharger>();
		partBtnEff = partBtn.GetComponent<EffectCharger>();
		pieceReady = promote.GetComponent<EffectCharger>();
		receiveFlag = texture.GetComponent<EffectCharger>();
		// pointUp and pieceUp sit on the gurgle destinations and are lit in Render when points or
		// pieces land.
		pointUp = gurglePoint.destination.GetComponent<EffectCharger>();
		pieceUp = gurglePiece.destination.GetComponent<EffectCharger>();
		
		UIEventListener.Get(pieceTrans.gameObject).onPress += OnPieceTips;
		UIEventListener.Get(pointTrans.gameObject).onPress += OnPointTips;
		
		// Every part texture gets the same fixed local scale of 130 by 55.
		Vector3 partScale = new Vector3(130f, 55f, 1f);
		for(int i=0; i< partTexes.Length; ++i)
		{
			partTexes[i].transform.localScale = partScale;
		}
	}
	
	void OnPieceTips(GameObject go, bool press)
	{
		// Pressing shows the tip anchored at pieceTrans; releasing hides it.
		if(press)
		{
			UITips.ShowText(TextPool.Get(642), pieceTrans);
		}
		else
		{
			UITips.HideText();
		}
	}
	
	void OnPointTips(GameObject go, bool press)
	{
		if(press)
		{
			UITips.ShowText(TextPool.Get(643), pointTrans);
		}
		else
		{
			UITips.HideText();
		}
	}
	void OnStrength(GameObject go)
	{
		// Nothing happens without a current part. The controls stay locked only when GoProgress
		// reports a launch, and a later Render unlocks them.
		if(null != Strengthener.CurrentPart)
		{
			bool launched = Strengthener.GoProgress(Strengthener.CurrentPart.price);
			EnableOperatons(!launched);
		}
	}
	
	void OnPromote(GameObject go)
	{
		bool launched = Strengthener.GoPromote();
		EnableOperatons( ! launched);
	}
	
	void OnPartBtn(GameObject go)
	{
		// Takes the first PartWindow under the window manager, inactive ones included, and sets
		// its gun id before the window is loaded.
		PartWindow currentPart = WindowMgr.instance.gameObject.GetComponentsInChildren<PartWindow>(true)[0]; 
		currentPart.GunId = Strengthener.CurrentPart.id;
		WindowMgr.LoadWindow("PartWindow");
	}
	
	void OnBuy(GameObject go)
	{
		if(shopPrototype != null)
		{
			// 未解锁不予购买
			if(UserManager.GetRank() < shopPrototype.unlockLevel)
			{
				// Joins two texts; the second is formatted with the prototype's unlock level.
				string text = string.Format("{0}{1}", TextPool.Get(123), TextPool.Get(166, shopPrototype.unlockLevel));
				Callboard.Show(text);
				return;
			}
			
			// 购买
			float rate = RechargeManager.GetFinalSaleRate(shopPrototype);
			// The confirm box opens only when UserManager.CanBuy passes at the final sale rate,
			// and OnDone buys on Yes.
			if(UserManager.CanBuy(shopPrototype, rate))
			{
				var confirmWnd = ModalMgr.Load("ConfirmBox", false) as ConfirmBox;
				var item = GameData.instance.getItem(shopPrototype.itemId);
				confirmWnd.Show(TextPool.Get(463, item.name, GameData.Currency(shopPrototype, rate)), 
								TextPool.GetConcept(34), 
								ConfirmBox.Type.YesNo);
				confirmWnd.Done = OnDone;
			}
		}
	}
	
	void OnDone(ConfirmBox.Style ret) {
		if(ret == ConfirmBox.Style.Yes) {
			if(shopPrototype != null)
			{
				// The purchase result comes back through DepotManager.onPackageAdded, which is
				// handled in OnBuySuccess.
				DepotManager.SendBuy(shopPrototype.id);
			}
		}
	}
	
	public void OnEnable()
	{
		// Clears any gurgle state left from an earlier showing before the handlers are attached.
		gurglePoint.Clear(); gurglePiece.Clear();
		
		// Removed again in OnDisable; each handler locks the controls until Render finishes.
		Strengthener.PromoteGun += OnPromoteGun;
		Strengthener.ProgressGun += OnProgressGun;
		DepotManager.onPackageAdded += OnBuySuccess;
		
		foreach(GameObject go in parts)
		{
			go.SetActive(false);
		}
	}
	
	public void OnDisable()
	{
		Strengthener.PromoteGun  -= OnPromoteGun;
		Strengthener.ProgressGun -= OnProgressGun;
		DepotManager.onPackageAdded -= OnBuySuccess;
		// Empties every label and effect so the next enable starts blank; EnableOperatons(true)
		// also sets AdvanceRolling back to false.
		texture.mainTexture = null;
		title.text = string.Empty;
		stars.SetLevel(null);
		point_progress.text = string.Empty;
		piece_progress.text = string.Empty;
		pointCount.text = string.Empty;
		pieceCount.text = string.Empty;
		progress.Clear();
		Judger.SetLevelTag(levelTag, null);
		EnableOperatons(true);
		
		EffectCharger.Changed(pointReady, false, true);
		EffectCharger.Changed(partBtnEff, false, true);
		EffectCharger.Changed(pieceReady, false, true);
		
		EffectCharger.Changed(receiveFlag, false, true);
		EffectCharger.Changed(pointUp, false, true);
		EffectCharger.Changed(pieceUp, false, true);
		
		if(buy != null)
		{
			needBuy = false;
			buy.SetActive(false);
			shopPrototype = null;
		}
	}
	
	private void OnPromoteGun(int gunid)
	{
		EnableOperatons(false);
		Part current = Strengthener.CurrentPart;
		if(current != null)
		{
			// A part with a piece id plays the piece gurgle first and renders Promote when it
			// completes; any other part renders Promote at once.
			if(current.pieceId != 0)
			{
				EffectCharger.Changed(receiveFlag, true, true);
				gurglePiece.Complete = OnPieceGurgleComplete;
				Part previous = Strengthener.PrevPart;
				// The gurgle count is the previous part's parts, or the sprite count when there is
				// no previous part.
				gurglePiece.Startup(null != previous ? previous.parts : gurglePiece.sprites.Length,
							"Icon_Splinter", 
							3);
			}
			else
			{	
				StartCoroutine(Render(RenderType.Promote));
			}
		}
	}
	
	private void OnProgressGun(int gunid, int prog)
	{
		EnableOperatons(false);
		EffectCharger.Changed(receiveFlag, true, true);
		gurglePoint.Complete = OnPointGurgleComplete;
		Part current = Strengthener.CurrentPart;
		// The count is the current part's price, or the sprite count without a part, and prog is
		// passed straight from the event.
		gurglePoint.Startup(null != current ? current.price : gurglePoint.sprites.Length, 
							"Icon_ResearchPoints", 
							prog);
	}
	
	private void OnPieceGurgleComplete()
	{
		StartCoroutine(Render(RenderType.Promote));
	}
	
	private void OnPointGurgleComplete()
	{
		StartCoroutine(Render(RenderType.Progress));
	}
	
	/// <summary>
	/// Buttons and AdvanceRolling are kept opposite, so locked buttons mean a step is rolling.
	/// </summary>
	void EnableOperatons(bool enable)
	{
		strength.isEnabled = enable;
		promote.isEnabled = enable;
		Strengthener.AdvanceRolling = !enable;
	}
	
	void OnBuySuccess(LinkedList<com.syvanex.item.Item> items)
	{
		// Acts only while a purchase is pending. The first added item matching the prototype item
		// id hides the buy button, refreshes the progress and button states, and returns.
		if(needBuy && shopPrototype != null)
		{
			using(LinkedList<com.syvanex.item.Item>.Enumerator it = items.GetEnumerator())
			{
				while(it.MoveNext())
				{
					com.syvanex.item.Item item = it.Current;
					
					if(item.id == shopPrototype.itemId)
					{
						needBuy = false;
						buy.SetActive(needBuy);
						Part current = Strengthener.CurrentPart;
						int prog = Strengthener.GetGunProgress(current.id);
						progress.Set(current, prog);
						JudgePromoteState(current, prog);
						return;
					}
				}
			}
		}
	}
	
	public IEnumerator Render(RenderType type)
	{
		// Waits one frame before reading Strengthener.CurrentPart and stops if there is none.
		yield return 0;
		Part part = Strengthener.CurrentPart;
		if(part == null){ yield break; }
		// First sets the buy state, the part button effect and the part list; Progress and Promote
		// wait 0.3 seconds instead.
		if(type == RenderType.First)
		{
			JudgeBuyState (part);
			EffectCharger.Changed(partBtnEff, PartWindow.CanGunAddPart(Strengthener.CurrentPart.id), true);
			StartCoroutine(PartWindow.RefreshPartList(WindowMgr.current.loader, 
				Strengthener.CurrentPart.id, parts, partTexes, redPointSprs));
		}
		else
		{
			yield return new WaitForSeconds(0.3f);
		}
		
		// prog is the gun's progress; pieces and studyPoint are the owned counts shown in the two
		// count labels.
		int prog = Strengthener.GetGunProgress(part.id);
		int pieces = Strengthener.GetPieces(part);
		Part next = Strengthener.NextPart;
		pieceCount.text = pieces.ToString(CultureInfo.InvariantCulture);
		pointCount.text = Strengthener.studyPoint.ToString(CultureInfo.InvariantCulture);
		
		switch(type)
		{
			case RenderType.First:
				UpdateStates(part, next, prog);
				// Points show while prog is below maxHolding, and pieces show once it reaches it
				// and the part has a piece id; with maxHolding 5, prog 4 shows points and prog 5
				// shows pieces.
				pointProgObj.SetActive(prog < part.maxHolding);
				pieceProgObj.SetActive(prog >= part.maxHolding && part.pieceId != 0);
				break;
			
			case RenderType.Progress:
				EffectCharger.Changed(pointUp, true, true);
				progress.Add(prog);
				JudgePromoteState(part, prog);
				break;
			
			case RenderType.Promote:
				EffectCharger.Changed(pieceUp, true, true);
				AudioTools.PlayAudio(CV.Success, false, false);
				progress.Piece(part);
				yield return new WaitForSeconds(1f);
				break;
		}
		
		if(part.price > 0)
		{
			// The label clamps to the price but the slider uses the raw ratio: 12 points against a
			// price of 10 shows 10/10 with slider value 1.2. A price of 0 or less shows no text
			// and a full slider, so there is no division by zero.
			int points = Mathf.Clamp(Strengthener.studyPoint, 0, part.price);
			point_progress.text = string.Format("{0}/{1}", points, part.price);
			point_slider.sliderValue = (float)Strengthener.studyPoint / (float)part.price;
		}
		else
		{
			point_progress.text = string.Empty;
			point_slider.sliderValue = 1;
		}
		
		if(part.parts > 0)
		{
			// Same clamping as points: 7 pieces against 5 parts shows 5/5 with slider 1.4; with no
			// parts the slider is full.
			int parts = Mathf.Clamp(pieces, 0, part.parts);
			piece_progress.text = string.Format("{0}/{1}", parts, part.parts);
			piece_slider.sliderValue = (float)pieces / (float)part.parts;
		}
		else
		{
			piece_progress.text = string.Empty;
			piece_slider.sliderValue = 1;
		}
		
		EffectCharger.Changed(receiveFlag, false, true);
		// A ready effect lights when the cost is positive and covered; price 10 lights with 10
		// points but not with 9.
		EffectCharger.Changed(pointReady, part.price > 0 && !(part.price > Strengthener.studyPoint), true);
		EffectCharger.Changed(pieceReady, part.parts > 0 && !(part.parts > pieces), true);
		
		// Title, stars, level tag and texture are set only on First and Promote; the texture is
		// loaded through the current window's loader before it is assigned.
		if(type == RenderType.First || type == RenderType.Promote)
		{
			AssetLoader loader = WindowMgr.current.loader;
			Item item = GameData.instance.getItem(part.id);
			if(null == item)
			{
				// A missing item ends the coroutine here, before the timed effects and
				// EnableOperatons(true) below.
				yield break;
			}
			
			title.text = item.name;
			stars.SetLevel(item);
			Judger.SetLevelTag(levelTag, item.levelTag);
			
			string path = SuperWeapon.GetPath(item);

			yield return loader.Load(path);
			texture.mainTexture = AssetLoader.getResource<Texture2D>(path);
		}

		if(type == RenderType.Progress || type == RenderType.Promote)
		{
			bool promoted = type == RenderType.Promote;
			// Promote holds for 3 seconds and Progress for 1, then the up effects turn off and the
			// point or piece view is chosen again.
			yield return new WaitForSeconds(promoted ? 3f : 1);
			EffectCharger.Changed(pointUp, false, true);
			EffectCharger.Changed(pieceUp, false, true);
			pointProgObj.SetActive(prog < part.maxHolding);
			pieceProgObj.SetActive(prog >= part.maxHolding && part.pieceId != 0);
			if(promoted)
			{
                UpdateStates(part, next, prog);
			}
		}
		
		//发现本该进阶的情况 重新进阶
		if(0 < part.maxHolding && part.maxHolding <= prog && part.parts < 1)
		{
			// Promotion is started again when prog has reached a positive maxHolding and the part
			// needs no parts, e.g. maxHolding 5, prog 5, parts 0.
			Strengthener.GoPromote();	
		}
		
		EnableOperatons(true);
	}
	
	/// <summary>
	/// Three outcomes. With no next part, final shows with either a filled progress or a finished
	/// evolution. With no evolution, or a next version below the evolution version, advance shows
	/// with live progress. Otherwise final shows with the evolution still pending at the part's
	/// price.
	/// </summary>
	void UpdateStates(Part part, Part next, int prog)
	{
		Part dest = ResearchData.GetEvolution(part.modelType);
		
		if(null == next)//没有进阶方向了
		{
			advance.SetActive(false);
			final.SetActive(true);
			
			if(dest == null) 	//没有进化方向了
			{
				progress.gameObject.SetActive(true);
				progress.Fill(part);
				evolution.gameObject.SetActive(false);
			}		
			else
			{	
				progress.gameObject.SetActive(false);
				evolution.Done();	//已经是最后状态了
			}
		}
		else if(dest == null || next.version < dest.version)	//进阶方向不对或者 这个版本小于进化版本 就可以升级
		{
			progress.gameObject.SetActive(true);
			evolution.gameObject.SetActive(false);

			advance.SetActive(true);
			final.SetActive(false);
			progress.Set(part, prog);
			JudgePromoteState(part, prog);
		}
		else  //表示未达到进化要求
		{
			advance.SetActive(false);
			final.SetActive(true);
			progress.gameObject.SetActive(false);
			evolution.Yet(part.price);
		}
	}
	
	/// <summary>
	/// Recomputes shopPrototype each first render and shows buy only when a prototype shop entry
	/// exists and its item is not in the depot, setting the price icon at the final sale rate.
	/// </summary>
	private void JudgeBuyState(Part part)
	{
		if(buy != null)
		{
			needBuy = false;
			
			shopPrototype = ShopPrototype(part);
			
			// 判断是否已经拥有该原型，有则不能购买
			if(shopPrototype != null)
			{
				bool contains = DepotManager.Contains(shopPrototype.itemId);
				if(!contains) //需要购买
				{
					needBuy = true;
					float rate = RechargeManager.GetFinalSaleRate(shopPrototype);
					
					GameData.SetIconPrice(currency, price, shopPrototype, rate);
				}
			}
			
			buy.SetActive(needBuy);
		}
	}
	
	/// <summary>
	/// With CurrentVersion at 0 or more, only one of strength and promote shows: strength below
	/// maxHolding, promote at or above it. A negative version hides both. The part button shows
	/// when the item has slots.
	/// </summary>
	private void JudgePromoteState(Part part, int prog)
	{
		//操作 职务到达某一级别时 才可以升级
		bool versionReady = Strengthener.CurrentVersion >= 0;
		bool canProgress = prog < part.maxHolding;
		strength.gameObject.SetActive(versionReady && canProgress);
		promote.gameObject.SetActive(versionReady && !canProgress);

		partBtn.gameObject.SetActive( GameData.instance.getItem(part.id).slot > 0);
	}
	
	public static Shop ShopPrototype(Part part)
	{
		// Maps the part's model type to a prototype item and returns that item's shop entry;
		// returns null when the part or item is missing.
		if(part!=null)
		{
			int proId = ResearchData.GetPrototype(part.modelType);
			Item pro = GameData.instance.getItem(proId);
			if(pro != null)
			{
				return GameData.instance.GetItemShopEx(pro.id);
			}
		}
		
		return null;
	}
}

/// <summary>
/// Window hosting the property panels and the division unit; the group and point units are hidden
/// in Awake and never shown here.
/// </summary>
public class PromoteWindow2 : Window
{
	public PromoteProperty property;
	public PromoteUnit promoteGroup;
	public PromoteUnit promotePoint;
	public PromoteUnit promoteDivision;
	public PromoteMeleeProperty property_melee;

	public override void Awake()
	{
		base.Awake();
		property.gameObject.SetActive(false);
		promoteGroup.gameObject.SetActive(false);
		promotePoint.gameObject.SetActive(false);
		promoteDivision.gameObject.SetActive(true);

		// property_melee is looked up under Panel/PropertyMelee when not assigned.
		if(null == property_melee)
		{
			GameObject go = transform.Find("Panel/PropertyMelee").gameObject;
			property_melee = Util.UnmarshalBehaviourAsType<PromoteMeleeProperty>(go);
		}
		property_melee.gameObject.SetActive(false);
	}
	
	public override void OnDisable()
	{
		base.OnDisable();
		property.gameObject.SetActive(false);
		property_melee.gameObject.SetActive(false);
		promoteDivision.gameObject.SetActive(false);
	}
	
	protected override IEnumerator RenderTask()
	{
		// Shows the gun panel for a gun, otherwise the melee panel for a melee weapon, then
		// renders the division unit with First; without a current part nothing is shown.
		Part currPart = Strengthener.CurrentPart;
		if(currPart!=null)
		{
			if(GameData.instance.GetGun(currPart.id) != null)
			{
				property.gameObject.SetActive(true);
				StartCoroutine(property.Render(false));
			}
			else if(GameData.instance.GetMelee(currPart.id) != null)
			{
				property_melee.gameObject.SetActive(true);
				StartCoroutine(property_melee.Render(false));	
			}
			
			promoteDivision.gameObject.SetActive(true);
			StartCoroutine(promoteDivision.Render(PromoteUnit.RenderType.First));
		}
		
		yield break;
	}
}
