/*
 * Keyboard control for a CharacterController: W/S/A/D move it along its own forward and right axes
 * at 5 units per second, and the left and right arrows turn it about its up axis at 30 degrees per
 * second.
 */
using UnityEngine;

//操控人物朝向的脚本
public class ADirection : MonoBehaviour
{
    CharacterController controller;

    public void Awake()
    {
        controller = gameObject.GetComponent<CharacterController>();
    }
    //直接 body.Move
    public void Update()
    {
        // Keys are checked independently, so W with D applies two Move calls in one frame.
        if (Input.GetKey(KeyCode.W))
        {
            controller.Move(transform.forward * 5 * Time.deltaTime);
        }
        if (Input.GetKey(KeyCode.S))
        {
            controller.Move(-transform.forward * 5 * Time.deltaTime);
        }
        if (Input.GetKey(KeyCode.A))
        {
            controller.Move(-transform.right * 5 * Time.deltaTime);
        }
        if (Input.GetKey(KeyCode.D))
        {
            controller.Move(transform.right * 5 * Time.deltaTime);
        }
        if (Input.GetKey(KeyCode.LeftArrow))
        {
            transform.Rotate(-Vector3.up * 30 * Time.deltaTime, Space.Self);
        }
        if (Input.GetKey(KeyCode.RightArrow))
        {
            transform.Rotate(Vector3.up * 30 * Time.deltaTime, Space.Self);
        }
    }
}
