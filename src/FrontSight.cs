/*
 * Crosshair overlays for combat feedback: a hit hint when the player hits something and a rotated
 * injury marker showing where damage came from. Both listen for battle events registered in Awake
 * and removed in OnDestroy. Each display coroutine takes a generation number from a counter, and
 * only the newest one hides its overlay, so repeated hits keep the overlay visible instead of it
 * flickering off early.
 */
using UnityEngine;
using System.Collections;

public class FrontSight : MonoBehaviour {

	public HitHint hithint;
	public GameObject injure;

    public HitEffectHolder hitEffect;

	public float HitDuration = .5f;
	public float InjureDuration = 1f;

	/// <summary>
	/// Generation counters; each new hit or injury event increments one, which makes the older
	/// coroutines for that overlay do nothing.
	/// </summary>
	private int hitIndex = 0;
	private int injureIndex = 0;

	private Vector3 injureAngle = Vector3.zero;

	public void Awake()
    {
		Hide();

        if (hitEffect == null)
        {
            hitEffect = gameObject.GetComponent<HitEffectHolder>();
        }

		EventManager.AddListener(BattleEvent.Game_Tip_Hit, onTipHit);
        EventManager.AddListener(BattleEvent.Game_Tip_Injure, onTipInjure);
	}

    public void OnDisable()
    {
        if (injure != null)
        {
            injure.SetActive(false);
        }
        if (hithint != null)
        {
            hithint.gameObject.SetActive(false);
        }
    }
	
	public void onTipHit (GameEvent evt) 
	{
		hithint.SetHit((int)evt.data);
		hithint.gameObject.SetActive(true);

		StartCoroutine(Hitting());
	}
	
	IEnumerator Hitting ()
	{
		int tmpIndex = ++hitIndex;
		
		yield return new WaitForSeconds(HitDuration);
		
		// Hides only if no newer hit arrived during the wait.
		if (tmpIndex == hitIndex)
		{
			NGUITools.SetActive(hithint.gameObject, false);
		}
	}

	public void onTipInjure (GameEvent evt) 
	{
		client.TipInjure data = (client.TipInjure)evt.data;

		injure.SetActive(true);
		injureAngle.z = data.dir;
		// The marker is turned by the negated direction, while the hit effect gets 90 minus the
		// direction: dir 30 gives a rotation of -30 and an effect angle of 60.
		injure.transform.localEulerAngles = -injureAngle;

		StartCoroutine(Fading());

        hitEffect.Attach(data.hitEFX, 90f - injureAngle.z);
	}
	
	IEnumerator Fading ()
	{
		int tmpIndex = ++injureIndex;
		float surplus = InjureDuration;

		// Counts down frame by frame and stops early once a newer injury takes over.
		while (tmpIndex == injureIndex && surplus > 0f)
		{
			yield return 0;
			surplus -= Time.deltaTime;
		}

		if (tmpIndex == injureIndex)
		{
			injure.SetActive(false);
			// The angle is reset so the next injury starts from zero rotation.
			injureAngle = Vector3.zero;
			injure.transform.localEulerAngles = injureAngle;
		}
	}
	
	public void Hide ()
	{
		injure.SetActive(false);
		hithint.gameObject.SetActive(false);
	}

	public void OnDestroy()
	{
		EventManager.RemoveListener(BattleEvent.Game_Tip_Hit, onTipHit);
        EventManager.RemoveListener(BattleEvent.Game_Tip_Injure, onTipInjure);
	}
}
