/*
 * Displays round markers and completion checks for a cup. Set shows the first max rounds and the
 * first prog checks and hides the rest. marshal writes both array lengths to the stream and
 * flattens the two arrays into one holder array, rounds first. unmarshal rebuilds the arrays from
 * those lengths and slots.
 */
using UnityEngine;

public class CCRoundProgress : MonoBehaviour, com.syvanex.io.IMarshalableBehavior, com.syvanex.io.IMarshalableBehaviorPrev1219
{
	public const int MarshalId = 28;

	public GameObject[] rounds;
	public GameObject[] checks;

	public void Set(int max, int prog)
	{
		// Clamped to the array size; for example max 5 with 3 rounds shows all 3, and zero or
		// negative hides all.
		max = Mathf.Min(max, rounds.Length);
		var i = 0;
		for (i = 0; i < max; i++) rounds[i].SetActive(true);
		// i continues from where the first loop stopped, hiding the remaining markers.
		for (; i < rounds.Length; i++) rounds[i].SetActive(false);

		prog = Mathf.Min(prog, checks.Length);
		for (i = 0; i < prog; i++) checks[i].SetActive(true);
		for (; i < checks.Length; i++) checks[i].SetActive(false);
	}

	public void Clear()
	{
		for (var i = 0; i < rounds.Length; i++) rounds[i].SetActive(false);
		for (var i = 0; i < checks.Length; i++) checks[i].SetActive(false);
	}

	public com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream os)
	{
		os.marshal(rounds.Length);
		os.marshal(checks.Length);

		var holder = GetComponent<ResourceHolder>();
		if (holder == null) holder = gameObject.AddComponent<ResourceHolder>();

		// Layout is rounds then checks; for example 3 rounds and 4 checks give 7 slots with checks
		// in 3 to 6.
		holder.holdedResource = new Object[rounds.Length + checks.Length];
		for (var i = 0; i < rounds.Length; i++) holder.holdedResource[i] = rounds[i];

		var offset = rounds.Length;
		for (var i = 0; i < checks.Length; i++)
		{
			holder.holdedResource[offset] = checks[i];
			++offset;
		}

		return os;
	}

	public com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream os)
	{
		var holder = GetComponent<ResourceHolder>();
		// With no holder it returns before the two lengths are read from the stream.
		if (holder == null) return os;

		// Lengths are read in the order marshal wrote them.
		rounds = new GameObject[os.unmarshal_int()];
		checks = new GameObject[os.unmarshal_int()];
		for (var i = 0; i < rounds.Length; i++) rounds[i] = (GameObject)holder.holdedResource[i];

		var offset = rounds.Length;
		for (var i = 0; i < checks.Length; i++)
		{
			checks[i] = (GameObject)holder.holdedResource[offset];
			++offset;
		}
		return os;
	}
}
