/*
 * Returns size points scattered around the origin, with one point per equal angular sector. Each
 * point has a random angle inside its sector and a random distance between 1 and radius; for size
 * 4 the sectors are 0–90, 90–180 and so on.
 */
using UnityEngine;

public class GameRandom  {
	public static Vector2[] UniformRange(uint size, float radius)
    {
        if (size < 1) size = 1;
        Vector2[] re = new Vector2[size];
        float from = 0;
        float angle = 360.0f / size;
        for (int i = 0; i < size; ++i)
        { 
            var a = Mathf.Deg2Rad * Random.Range(from , from + angle);
            from += angle;
            re[i] = new Vector2(Mathf.Cos(a), Mathf.Sin(a)) * Random.Range(1.0f, radius);
        }
        return re;
    }
}
