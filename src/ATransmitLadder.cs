/*
 * Moving platform whose position is computed only from a clock synced to the server, so every
 * client places it the same way. One cycle is: wait at from, move to end, wait at end, move back.
 * box_f and box_e are switched off while the stair waits at their end.
 */
using UnityEngine;

using com.syvanex.gclient;

/// <summary>
/// 传送梯
/// </summary>
public class ATransmitLadder : MonoBehaviour
{
	private static float starttime;

	public static float synctime
	{
		get
		{
			return Time.realtimeSinceStartup - starttime;
		}
	}

	public static void Sync(ScSyncTime sync)
	{
		// intervaltime is in milliseconds; moving starttime back makes synctime equal the synced
		// elapsed seconds.
		starttime = Time.realtimeSinceStartup - sync.intervaltime * 0.001f;
	}

	public enum State : int
	{
		Stay_From = 0,

		Stay_End,

		Moveto_From,

		Moveto_End,
	}

	public struct LadderState
	{
		public State state;

		public Vector3 pos;

		public LadderState(State s, Vector3 vec){state=s;pos=vec;}
	}

	public Transform stair;
	public GameObject box_f;
	public GameObject box_e;

	public Vector3 from;
	public Vector3 end;
	public float stay = 3.0f;
	public float speed = 3.0f;

	private float motion;
	private float period;

	protected void Awake()
	{
		motion = Vector3.Distance (from, end) / speed;
		// Example: from and end 9 apart at speed 3 give motion 3 s, and with stay 3 the period is
		// 12 s.
		period = (stay + motion) * 2.0f;
	}

	protected void FixedUpdate()
	{
		var state = Simulate (this);
		stair.localPosition = state.pos;
		box_f.SetActive (state.state != State.Stay_From);
		box_e.SetActive (state.state != State.Stay_End);
	}

	private static LadderState Simulate(ATransmitLadder ladder)
	{
		var time = synctime;
		// Time within the current cycle: at synctime 28.5 with period 12, delta is 4.5, which
		// passes the 3 s wait and gives the position halfway to end.
		var delta = time - ladder.period * (int)(time / ladder.period);
		if (delta < ladder.stay)
		{
			return new LadderState (State.Stay_From, ladder.from);
		}
		delta -= ladder.stay;

		if (delta < ladder.motion)
		{
			return new LadderState(State.Moveto_End, (Vector3.Lerp (ladder.from, ladder.end, delta / ladder.motion)));
		}
		delta -= ladder.motion;
		
		if (delta < ladder.stay)
		{
			return new LadderState (State.Stay_End, ladder.end);
		}

		delta -= ladder.stay;
		return new LadderState(State.Moveto_From, (Vector3.Lerp (ladder.end, ladder.from, delta / ladder.motion)));
	}
}
