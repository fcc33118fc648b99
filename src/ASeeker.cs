/*
 * Follow camera for a single static Target Warrior. Because the target, its transform and
 * SeekerCamera are static, any code can retarget the camera. Each frame Update places the camera
 * at offset in the target's local axes and copies the target's yaw and roll, with a fixed pitch.
 * On enable it becomes Lod.LodCamera, the camera whose FOV ASight changes. Disabling or destroying
 * it clears the target.
 */
using System;
using UnityEngine;

/// <summary>
/// 热成像
/// </summary>
[RequireComponent(typeof(Camera))]
public class ASeeker : MonoBehaviour
{
	private static Warrior target = null; // 目标角色

	private static Transform targetTransform = null; // 目标角色Transform

	public static Camera SeekerCamera = null;

	/// <summary>
	/// Target: 摄像机指向的目标角色
	/// </summary>
	public static Warrior Target
	{
		get
		{
			return target;
		}
		set
		{
			// Setting null leaves targetTransform as it was; Update clears it on the next frame.
			target = value;
			if (target != null)
			{
				targetTransform = target.transform;
			}
		}
	}

	/// <summary>
	/// offset: 摄像机相对角色的位置
	/// </summary>
	public Vector3 offset;

	public float angle = 30f; // 俯视角度

	private Vector3 angles; // 角色朝向

	private Transform cameraTransform; // 摄像机Transform

	private static int Bit(int n)
	{
		return 1 << n;
	}

	public void Awake()
	{
		// Overrides any inspector value; this is the pitch applied in Update.
		angle = 10f;

		// 获取摄像机组件
		cameraTransform = camera.transform;

		// 摄像机初始旋转方向
		angles = cameraTransform.eulerAngles;

		// X: 左右偏移; Y: 上下偏移; Z: 前后偏移
		offset = new Vector3(0.2f, 1.7f, -0.5f);

		camera.clearFlags = CameraClearFlags.Skybox;

		// 摄像机显示层
		camera.cullingMask = 
			Bit(0) | 					   // Default
				Bit(1) | 					   // Ignore Raycast
				Bit(2) |					
				Bit(4);					   // Scene

		// 摄像机视角
		camera.fieldOfView = 45f; 
		
		// 摄像机对象可以绘制范围
		camera.nearClipPlane = 0.01f;
		camera.farClipPlane = 1000f;
		
		// 角色自带摄像机
		SeekerCamera = camera;
		
		// A zero mask stops this camera from sending mouse events to objects.
		SeekerCamera.eventMask = 0;
		
		gameObject.AddComponent<CameraBlock>();
	}

	public void OnEnable()
	{
		Lod.LodCamera = camera;
	}

	public void OnDestroy()
	{
		Target = null;
		targetTransform = null;
		SeekerCamera = null;
	}
	
	Vector3 position = new Vector3(float.MaxValue, 0f, 0f);
	
	/// <summary>
	/// 摄像机卡在角色身上
	/// </summary>
	public void Update()
	{
		// A missing or dead target freezes the camera where it is.
		if (target == null || !target.alive)
		{
			targetTransform = null;
			return;
		}
		if (targetTransform == null)
		{
			targetTransform = target.transform;
		}
		if (!position.Equals(targetTransform.position))
		{
			// With offset (0.2, 1.7, -0.5) the camera sits 0.2 to the target's right, 1.7 above it
			// and 0.5 behind it.
			var cameraPosition = 
				targetTransform.position + 
				targetTransform.right * offset.x + 
				targetTransform.up * offset.y + 
				targetTransform.forward * offset.z;

			cameraTransform.position = cameraPosition;
		}
		if (!angles.Equals(targetTransform.eulerAngles))
		{
			angles = targetTransform.eulerAngles;
			// Pitch is fixed at angle, yaw trails the target's by 5 degrees, and roll is copied.
			cameraTransform.eulerAngles = new Vector3(angle, angles.y - 5, angles.z);
		}
	}

	public void OnDisable()
	{
		Target = null;
		targetTransform = null;
	}
}
