/*
 * Spins its object every frame around local X and Y, at pitchSpeed and yawSpeed degrees per
 * second.
 */
using UnityEngine;

public class Rotator : MonoBehaviour
{
    public float pitchSpeed;
    public float yawSpeed;

    Transform trans;

    public void Awake()
    {
        trans = transform;
    }

    public void Update()
    {
        trans.Rotate(pitchSpeed * Time.deltaTime, yawSpeed * Time.deltaTime, 0);
    }
}
