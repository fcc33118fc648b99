/*
 * Supplies pitch and yaw bounds in degrees. They narrow in RangeMode to ±45 pitch and ±60 yaw, and
 * are ±90 and ±180 otherwise.
 */
using UnityEngine;

public sealed class RotatorLimit {
	public static float PitchLower { get { return Status.mode == OfflineEvents.RangeMode ? -45 : -90; } }
	public static float PitchUpper { get { return Status.mode == OfflineEvents.RangeMode ? 45 : 90; } }
	public static float YawLower { get { return Status.mode == OfflineEvents.RangeMode ? -60 : -180; } }
	public static float YawUpper { get { return Status.mode == OfflineEvents.RangeMode ? 60 : 180; } }
	public static float ClampPitch(float pitch) {
		return Mathf.Clamp(pitch, PitchLower, PitchUpper);
	}
	public static float ClampYaw(float yaw) {
		// Wraps yaw once by 360 before clamping. For example, 200 becomes -160, which RangeMode
		// then clamps to -60.
		if (yaw > 180f) {
			yaw -= 360f;
		}
		if (yaw < -180f) {
			yaw += 360f;
		}
		return Mathf.Clamp(yaw, YawLower, YawUpper);
	}
}
