/*
 * Shows a part's promotion progress as a row of level markers plus a piece marker, with
 * press-and-hold tips on the piece and the RPLevel child. Set draws a static state and Add
 * animates one newly reached level, both ending in SetNextFlag, while Fill and Piece show the
 * completed row.
 */
using UnityEngine;
using com.syvanex.data;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

public class PromoteProgress : MonoBehaviour
{
	const float ScaleTime = 0.4f;
	static readonly Vector3 InitScale = new Vector3(66, 66, 1);
	static readonly Vector3 MaxScale = new Vector3(198, 198, 1);
	
	public GameObject[] progs;
	
	public GameObject piece;
	
	public UILabel pieceCount;
	
	private GameObject pieceObj;
	
	private Transform rpLevel;
	
	private Vector3 rpOffset;
	
	private EffectPlacer effectPlacer;
	
	/// <summary>
	/// One charger per progs entry in order, then the piece's, so there are progs.Length + 1.
	/// </summary>
	private readonly List<EffectCharger> holders = new List<EffectCharger>();
	
	public void Awake()
	{
		effectPlacer = gameObject.GetComponent<EffectPlacer>();
		pieceObj = piece.transform.parent.gameObject;
		rpLevel = transform.FindChild("RPLevel");
		// The RPLevel child must carry a BoxCollider; its center becomes the tip's offset.
		rpOffset = ((BoxCollider) rpLevel.collider).center;
		UIEventListener.Get(pieceObj).onPress += OnPieceTip;
		UIEventListener.Get(rpLevel.gameObject).onPress += OnLevelTip;

		for (int i = 0; i < progs.Length; i++) {
			holders.Add(progs[i].transform.parent.GetComponent<EffectCharger>());
			progs[i].SetActive(false);
		}
		
		holders.Add(piece.transform.parent.GetComponent<EffectCharger>());
	}
	
	public void Clear()
	{
		for (int i = 0; i < progs.Length; i++) {
			progs[i].SetActive(false);
		}
		piece.SetActive(false);
		pieceCount.text = string.Empty;
	}
	
	public void Set(Part part, int level)
	{
		pieceCount.text = part.parts > 0 ? part.parts.ToString(CultureInfo.InvariantCulture) : string.Empty;
		pieceObj.SetActive(part.parts > 0 || part.pieceId != 0);
		piece.SetActive(false);
		
		int i = 0;
		// Example: level 2 with 5 markers shows the first two at InitScale, hides the other three
		// and lights holders[2].
		for (; i < level && i < progs.Length; i++) {
			progs[i].SetActive(true);
			progs[i].transform.localScale = InitScale;
		}
		for (; i < progs.Length; i++) {
			progs[i].SetActive(false);
		}
		
		SetNextFlag(level);
	}
	
	public void Add(int level)
	{
		StartCoroutine(AddTask(level));
	}
	
	IEnumerator AddTask(int level)
	{
		// level is 1-based here: Add(3) pops progs[2] from 198 down to 66 and places an effect on
		// it 0.2 s later; out-of-range levels only update the flag.
		if (0 < level && level <= progs.Length) {
			GameObject prog = progs[level - 1];
			prog.SetActive(true);
			TweenScale.Begin(prog, ScaleTime, MaxScale, InitScale);
			AudioTools.PlayAudio(53);
			yield return new WaitForSeconds(0.2f);
			EffectPlacer.Changed(effectPlacer, prog.transform, 3);
		}
		SetNextFlag(level);
	}
	
	public void Fill(Part part)
	{
		pieceCount.text = part.parts > 0 ? part.parts.ToString(CultureInfo.InvariantCulture) : string.Empty;
		// Unlike Set and Piece, pieceObj shows here only when pieceId is set, whatever parts
		// holds.
		pieceObj.SetActive(part.pieceId != 0);
		piece.SetActive(true);
		for (int i = 0; i < progs.Length; i++) {
			progs[i].SetActive(true);
		}
	}
	
	public void Piece(Part part)
	{
		piece.SetActive(true);
		pieceObj.SetActive(part.parts > 0 || part.pieceId != 0);
		TweenScale.Begin(piece, ScaleTime, MaxScale, InitScale);
	}
	
	private void SetNextFlag(int level)
	{
		for (int i = 0; i < holders.Count; i++) {
			EffectCharger.Changed(holders[i], false, true);
		}
		// At level progs.Length every marker is filled and all chargers stay off.
		if (0 <= level && level < progs.Length) {
			EffectCharger.Changed(holders[level], true, true);
		}
	}
	
	void OnPieceTip(GameObject go, bool press)
	{
		if (press) {
			UITips.ShowText(TextPool.Get(645), go.transform);
		} else {
			UITips.HideText();
		}
	}
	
	void OnLevelTip(GameObject go, bool press)
	{
		if (press) {
			UITips.ShowText(TextPool.Get(644), go.transform, rpOffset.x, rpOffset.y);
		} else {
			UITips.HideText();
		}
	}
}
