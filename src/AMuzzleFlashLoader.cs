/*
 * Defines empty Start and Update hooks, so it adds no behaviour when attached.
 */
using UnityEngine;

public class AMuzzleFlashLoader : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
    }
}
