/*
 * Gives a role a ghost look through a replacement shader whose brightness follows the role's
 * horizontal speed and recent attacks. Awake loads the shader, falling back to Shader.Find, and
 * looks up the property ids once for all instances. Start gives each material a white rim, and
 * FixedUpdate eases brightness toward a target and writes it to every non-null material.
 */
using UnityEngine;

public class InvisableEffect : RoleEffect {

	private float brightness;
	private static int shIdBrightness = -1;
	private static int shIdRimColor = -1;

	public float min = 0.2f;
	public float max = 0.6f;
	public float alphaLerp = 10f;

	public void Init(float min, float max) {
		this.min = min;
		this.max = max;
	}

	public void Awake() {
		//assign mat
		replaceShader = AssetLoader.getResource<Shader>("SyvaNex/Ghost Shader") ?? Shader.Find("SyvaNex/Ghost Shader");

		//find params
		if (shIdBrightness == -1) {
			shIdBrightness = Shader.PropertyToID("_Brightness");
			shIdRimColor = Shader.PropertyToID("_RimColor");
		}
	}

	public override void Start() {
		base.Start();

		for (int i = 0, count = roleMatResources.Count; i < count; i++) {
			roleMatResources[i].SetColor(shIdRimColor, Color.white);
		}

		for (int i = 0, count = weaponMatResources.Count; i < count; i++) {
			weaponMatResources[i].SetColor(shIdRimColor, Color.white);
		}

		for (int i = 0, count = subResources.Count; i < count; i++) {
			subResources[i].SetColor(shIdRimColor, Color.white);
		}
		brightness = 0.5f;
	}

	public void FixedUpdate() {
		//set ghost alpha
		Vector3 speed = warrior.Speed;
		speed.y = 0;
		float speedMagnitude = speed.magnitude;
		float spaceToLastAtk = Time.time - warrior.LastAttackTime;
		// Within 0.5 s of an attack the target is max; otherwise it is speed divided by 3, clamped
		// to min and max, so a speed of 1.2 with the defaults gives 0.4.
		float targetBrightness = spaceToLastAtk < 0.5f ? max : Mathf.Clamp(speedMagnitude / 3, min, max);
		if (alphaLerp > 0) {
			brightness = Mathf.Lerp(brightness, targetBrightness, Time.deltaTime * alphaLerp);
		} else {
			// With lerping off, brightness snaps: below speed 0.5 it is min, even right after an
			// attack.
			brightness = (speedMagnitude < 0.5 ? min : targetBrightness);
		}

		for (int i = 0, count = roleMatResources.Count; i < count; i++) {
			if (roleMatResources[i] != null) roleMatResources[i].SetFloat(shIdBrightness, brightness);
		}

		for (int i = 0, count = weaponMatResources.Count; i < count; i++) {
			if (weaponMatResources[i] != null) weaponMatResources[i].SetFloat(shIdBrightness, brightness);
		}

		for (int i = 0, count = subResources.Count; i < count; i++) {
			if (subResources[i] != null) subResources[i].SetFloat(shIdBrightness, brightness);
		}
	}
}
