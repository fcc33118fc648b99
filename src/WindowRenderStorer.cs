/*
 * Holds references to a camera, material and background object; Awake, Store, Clear and OnDisable
 * have empty bodies.
 */
using UnityEngine;

public class WindowRenderStorer : MonoBehaviour
{
	RenderTexture texture;
	public Camera cameraForStore;
	public Material material;
	public GameObject background;
    GameObject child = null;

	void Awake ()
	{

	}

	public void Store () 
	{
	}

	public void Clear ()
	{
	}

	public void OnDisable ()
	{
	}
}
