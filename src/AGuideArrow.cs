using UnityEngine;

public class AGuideArrow : MonoBehaviour
{
    public float speed = 0.5f;
    public float gap = 1f;
    public int rotate = 90;
    Vector3 localPosition;
    float time;
    Transform cachedTrans;

    public void Awake()
    {
        // Starting at half the gap makes the first offset zero, so the arrow begins at its rest
        // position.
        time = gap * 0.5f;
        cachedTrans = transform;
        localPosition = cachedTrans.localPosition;
    }

    public  void FixedUpdate()
    {
        if (gameObject.activeSelf)
        {
            time = time + Time.deltaTime;
            // PingPong runs 0 to gap, shifted to ±gap/2; with the defaults the arrow swings 0.25
            // units each way along forward.
            cachedTrans.localPosition = localPosition - cachedTrans.forward * speed * (Mathf.PingPong(time, gap) - gap * 0.5f);
            // Spins rotate degrees per second about world Y.
            if (rotate != 0)
                cachedTrans.Rotate(0, rotate * Time.deltaTime, 0, Space.World);
        }
    }
}
