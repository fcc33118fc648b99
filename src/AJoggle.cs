/*
 * Shakes this transform in a shrinking circle around the owning Warrior's eye height after damage.
 * Shake maps damage onto duration, radius and turn count, and Begin stores them and starts
 * JoggleTask. joggleIndex works as a generation counter: each run increments it and End sets it to
 * -1, so an older coroutine stops and leaves the position to the newest run. The three parameters
 * are also marshaled in a fixed order.
 */
using UnityEngine;
using System.Collections;
using com.syvanex.io;

public class AJoggle : MonoBehaviour, IMarshalableBehavior
{
	public const int			MarshalId			= 3;

    /// <summary>
    /// Minimum and maximum of each shake parameter, picked between by the damage ratio in Shake.
    /// </summary>
    private static readonly float[] times = new float[] { 1, 1.1f };
    private static readonly float[] scopes = new float[] { 0.03f, 0.05f };
    private static readonly int[] loops = new int[] { 6, 8 };

    private static AJoggle instance;

    private Warrior warrior;
    private Transform trans;

    public float duration = 1; 
    public float scope = 0.03f; 
    public int loop = 6;
    
    private int joggleIndex = -1;

    protected void Awake()
    {
        instance = this;
        trans = transform;
        warrior = NGUITools.FindInParents<Warrior>(gameObject);
    }

    protected void OnDestroy()
    {
        instance = null;
    }

    protected void OnEnable()
    {
        joggleIndex = -1;
    }

    protected void OnDisable()
    {
        joggleIndex = -1;
    }

    public static void Shake(float damage)
    {
        if (instance != null && damage > 0)
        {
            // Damage 50 gives ratio 0.5, so duration 1.05, radius 0.04 and (int)7 = 7 turns.
            // Damage of 100 or more is clamped to the maximums.
            float ratio = Mathf.Clamp(damage / 100.0f, 0, 1);
            instance.Begin(Mathf.Lerp(times[0], times[1], ratio), Mathf.Lerp(scopes[0], scopes[1], ratio),
                (int)Mathf.Lerp(loops[0], loops[1], ratio));
        }
    }

    public static void Stop()
    {
        if (instance != null)
        {
            instance.End();
        }
    }

    private void Begin(float time, float shake, int l)
    {
        duration = time;
        scope = shake;
        loop = l;

        // On an inactive object only the parameters are stored, because Unity cannot start a
        // coroutine there.
        if(gameObject.activeInHierarchy)
		    StartCoroutine(JoggleTask());
    }

    private void End()
    {
        joggleIndex = -1;
        trans.localPosition = Vector3.up * warrior.EyeHeight;
    }

    private IEnumerator JoggleTask()
    {
        float time = 0;
        // A coroutine keeps moving the transform only while its own number is still the current
        // joggleIndex.
        int tmpIndex = ++joggleIndex;
        while (tmpIndex == joggleIndex && time < duration)
        {
            Vector3 local = trans.localPosition;
            // x and y are rebuilt each frame from eye height plus the curve offset, while z is
            // kept as it was.
            local.x = local.y = 0;
            float x, y;
            Curve(time, duration, scope, loop, out x, out y);
            local += (warrior.EyeHeight + y) * Vector3.up + x * Vector3.right;
            trans.localPosition = local;

            yield return 0;
            time += Time.deltaTime;
        }

        // Only the run that is still current restores the eye height, so an interrupted run does
        // not undo a newer shake.
        if (tmpIndex == joggleIndex)
        {
            trans.localPosition = Vector3.up * warrior.EyeHeight;
            joggleIndex = -1;
        }
    }

    private static void Curve(float t, float d, float r, int l, out float x, out float y)
    {
        // The radius falls linearly from r to 0 over d, and the angle makes l full turns. At t = 0
        // the offset is (0, r), straight above eye height.
        float a = r * (1.0f - t / d);
        x = a * Mathf.Sin(t / d * l * 2 * Mathf.PI);
        y = a * Mathf.Cos(t / d * l * 2 * Mathf.PI);
    }
	
	public OctetsStream marshal(OctetsStream os)
	{
		// unmarshal reads the same three values in this same order.
		os.marshal(duration);
		os.marshal(scope);
		os.marshal(loop);
		return os;
	}

	public OctetsStream unmarshal(OctetsStream os)
	{
		duration = os.unmarshal_float();
		scope = os.unmarshal_float();
		loop = os.unmarshal_int();
		return os;
	}
}
