/*
 * A projectile that adds flash range, reduction and maximum blindness settings, with no behavior
 * of its own here.
 */
using UnityEngine;

public class AFlash : AProjectile
{
    public float flashRange;
    public float flashReduce;
    public float blindnessMax;
}
