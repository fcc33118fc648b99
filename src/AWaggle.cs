/*
 * Holds shake parameters on a single scene-wide instance. Shake maps damage onto duration,
 * amplitude and wave count, and Begin stores them. End resets shakeIndex and the static waggilling
 * flag, and marshal and unmarshal copy the three parameters in a fixed order. Curve gives a sine
 * whose amplitude fades linearly to zero over the duration.
 */
using com.syvanex.io;
using UnityEngine;

public class AWaggle : MonoBehaviour
{
    private static readonly float[] times = new float[] { 0.2f, 0.3f };
    private static readonly float[] scopes = new float[] { 1, 1.5f };
    private static readonly int[] waves = new int[] { 2, 4 };

    private static AWaggle instance;

    private Transform trans;
    private int shakeIndex;

    public float duration = 0.3f; 
    public float scope = 1; 
    public int wave = 2;
    
    public static bool waggilling;

    protected void Awake()
    {
        instance = this;
        trans = transform;
    }

    protected void OnDestroy()
    {
        instance = null;
        waggilling = false;
    }

    protected void OnEnable()
    {
        waggilling = false;
    }

    protected void OnDisable()
    {
        waggilling = false;
    }

    public static void Shake(float damage)
    {
        if (instance != null && damage > 0)
        {
            // Damage 50 gives ratio 0.5, so duration 0.25, amplitude 1.25 and (int)3 = 3 waves.
            // Damage of 100 or more uses the maximums.
            float ratio = Mathf.Clamp(damage / 100.0f, 0, 1);
            instance.Begin(Mathf.Lerp(times[0], times[1], ratio), Mathf.Lerp(scopes[0], scopes[1], ratio),
                (int)Mathf.Lerp(waves[0], waves[1], ratio));
        }
    }

    public static void Stop()
    {
        if (instance != null)
        {
            instance.End();
        }
    }

    private void Begin(float time, float shake, int wav)
    {
        duration = time;
        scope = shake;
        wave = wav;
    }

    private void End()
    {
        shakeIndex = 0;
        waggilling = false;
    }

    private static float Curve(float t, float d, float r, int w)
    {
        // w full sine periods fit into d, and the factor (1 - t/d) brings the value to 0 at t = d.
        return r * (1.0f - t / d) * Mathf.Sin(t / d * w * 2 * Mathf.PI);
    }
	
	public OctetsStream marshal(OctetsStream os)
	{
		os.marshal(duration);
		os.marshal(scope);
		os.marshal(wave);
		return os;
	}

	public OctetsStream unmarshal(OctetsStream os)
	{
		// Reads back in the same order that marshal writes.
		duration = os.unmarshal_float();
		scope = os.unmarshal_float();
		wave = os.unmarshal_int();
		return os;
	}
}
