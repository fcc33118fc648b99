/*
 * Places a hit-direction marker near the edge of the screen. Awake pre-reserves pooled copies of
 * each effect prefab. Attach spawns one under this transform at a point found from an angle and
 * clipped to a box around the centre.
 */
using UnityEngine;
using client;

public class HitEffectHolder : MonoBehaviour
{
    public GameObject[] effects;

    public void Awake()
    {
        for (int i = 0; i < effects.Length; i++)
        {
            if (effects[i] != null)
            {
                // Reserves three pooled instances of each non-null prefab.
                Spawner.Reserve(effects[i], 3);
            }
        }
    }

    /// <summary>
    /// 显示控制方位指引
    /// </summary>

    public void Attach(int tipType, float angle)
    {
        // A tipType outside the array is clamped to the nearest valid index. A null prefab spawns
        // nothing.
        GameObject prefab = effects[Mathf.Clamp(tipType, 0, effects.Length - 1)];
        if (prefab != null)
        {
            GameObject go = Spawner.Create(prefab);
            Transform trans = go.transform;
            trans.rotation = transform.rotation;
            trans.parent = transform;

            // 根据角度计算坐标
            float angleRad = angle * Mathf.Deg2Rad;
            // The point starts on the box's diagonal radius and is pulled in along the same
            // direction until it touches the box edge. Example: on a 1000x500 screen, w=420, h=210
            // and range≈469.6. At angle 0, x=469.6 is over 420 and is scaled to (420,0). At 90°, y
            // is clipped to give (0,210).
            float w = Screen.width * 0.42F;
            float h = Screen.height * 0.42F;
            float range = Mathf.Sqrt(w * w + h * h);
            float x = range * Mathf.Cos(angleRad);
            float y = range * Mathf.Sin(angleRad);
            if (Mathf.Abs(x) > w)
            {
                float lerp = w / Mathf.Abs(x);
                x *= lerp;
                y *= lerp;
            }
            else if (Mathf.Abs(y) > h)
            {
                float lerp = h / Mathf.Abs(y);
                x *= lerp;
                y *= lerp;
            }

            trans.localPosition = new Vector3(x, y);
        }
    }
}
