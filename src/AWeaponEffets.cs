using UnityEngine;

/// <summary>
/// Plain class, not a MonoBehaviour: it only holds references to effect children found under a
/// weapon transform. Build it through From.
/// </summary>
public class AWeaponEffets {
	public Transform firePoint;
	public GameObject muzzleFlash;
	public Transform muzzleFlashTrans;
	public Renderer muzzleRender;
	public Light shotLight;
	public ParticleEmitter shotsmoke;
	private bool showingEffect = false;
	private MuzzleFlashType muzzleType;

	public static AWeaponEffets From (Transform trans, string tag, MuzzleFlashType muzzle) {
		AWeaponEffets ae = new AWeaponEffets ();
		ae.Init (trans, tag, muzzle);
		return ae;
	}

	private void Init (Transform trans, string effectTag, MuzzleFlashType muzzle) {
		//initialize effect objects
		muzzleType = muzzle;
		// Every lookup below is optional. A missing child leaves its field null, and every later
		// use checks for null.
		Transform tan = Util.FindChildrenRecursive (trans, effectTag, false);
		if (tan != null) {
			firePoint = tan.Find ("FirePoint");
			Transform tempTan = tan.Find ("Point light");
			shotLight = (tempTan != null) ? tempTan.light : null;
			muzzleFlashTrans = tan.Find ("MuzzleFlash");
			if (muzzleFlashTrans != null) {
				muzzleFlash = muzzleFlashTrans.gameObject;
				muzzleRender = muzzleFlashTrans.childCount > 0 ? muzzleFlashTrans.GetChild (0).GetComponent<Renderer> () : null;
			} else {
				muzzleFlash = null;
				muzzleRender = null;
			}
			
			// This repeats the assignment in the branch above with the same result.
			muzzleFlash = (muzzleFlashTrans != null) ? muzzleFlashTrans.gameObject : null;
			tempTan = tan.Find ("Smoke");
			shotsmoke = (tempTan != null) ? tempTan.particleEmitter : null;
		}

		//if firepoint not found, use weapon as FirePoint
		if (firePoint == null) {
			// Falls back to the weapon itself, so firePoint is never null after Init, even when
			// the effect tag is not found.
			firePoint = trans;
		}

		if (shotLight != null) {
			// The shot light is kept only in black mode. Elsewhere it is dropped, so Play, Stop
			// and the light setters do nothing.
			if (CurrentRoom.instance.isBlackMode) {
				//set light value
				shotLight.type = LightType.Point;
				shotLight.range = 6;
				shotLight.intensity = 6f;
				// Lights layers 0 through 15 only. Objects on layers 16 and above, such as layer
				// 26, get no muzzle light.
				shotLight.cullingMask = 1 | 1<<1 | 1<<2 | 1<<3 | 1<<4 | 1<<5 | 
					1<<6 | 1<<7 | 1<<8 | 1<<9 | 1<<10 | 1<<11 |
					1<<12 | 1<<13 | 1<<14 | 1<<15;
			} else {
				//remove light when not black mode
				shotLight = null;
			}
		}
	}

	/// <summary>
	/// 重新取得muzzleRender。
	/// 由于AssetServer加载之后才挂载的主角武器， 但AWeaponEffect会在挂载前初始化， 因此需要等枪到位之后重新获取一次muzzleRender
	/// </summary>
	public void GetMuzzleRenderer() {
		// Only fills a renderer that is still missing, so calling this again is harmless.
		if (muzzleRender == null && muzzleFlashTrans != null && muzzleFlashTrans.childCount > 0) {
			muzzleRender = muzzleFlashTrans.GetChild (0).GetComponent<Renderer> ();
		}
	}

	/// <summary>
	/// Sets the muzzle flash layer.
	/// 主要是为了解决NGUI遮罩裁剪问题。 当NGUI的Menu界面之外（Layer 26 - WeaponRender）的3D物体裁剪区域被Menu影响时， 
	/// 需要修改成与MenuWeaponRender同样的Layer 9
	/// </summary>
	/// <param name="layer">Layer.</param>
	public void SetMuzzleLayer(int layer) {
		if (muzzleFlash != null) {
			// The layer argument is ignored. The flash always moves to layer 9.
			NGUITools.SetLayer (muzzleFlash, 9);
		}
	}

	/// <summary>
	/// Sets the shot light range.
	/// </summary>
	/// <value>The light range.</value>
	public float ShotLightRange {
		set {
			if (shotLight != null) {
				shotLight.range = value;
			}
		}
	}

	public bool ShotLight {
		set {
			if (shotLight != null) {
				shotLight.enabled = value;
			}
		}
	}

	/// <summary>
	/// 订制武器枪火Effect
	/// </summary>
	/// <param name="fp">If set to <c>true</c> First Person.</param>
	/// <param name="mf_fp">the index of FistPerson MuzzleFlash Effect</param>
	/// <param name="mf_tp">the index of ThirdPerson MuzzleFlash Effect</param>
	public void SetMuzzleFlash(bool fp, int mf_fp, int mf_tp) {
		// Custom flashes are parented under the MuzzleFlash child, so nothing can be attached
		// without it.
		if (muzzleFlashTrans == null) {
			return;
		}
		
		if (fp) {
			// An index of 0 or below keeps the default flash. The prototype name is built from the
			// index, e.g. 3 gives "MuzzleFlash_FP_3".
			if (mf_fp > 0) { //定制MuzzleFlash
				GameObject prototype = ACache.GetPrototype(string.Format("MuzzleFlash_FP_{0}", mf_fp));
				if (prototype != null) {
					GameObject go = Attach(muzzleFlashTrans, prototype);
					// First person flashes go to layer 9 so they render like the menu weapon.
					// Third person clones keep the prototype's layer.
					NGUITools.SetLayer(go, 9);
				}
			}
		} else {
			if (mf_tp > 0) { //定制MuzzleFlash
				GameObject prototype = ACache.GetPrototype(string.Format("MuzzleFlash_TP_{0}", mf_tp));
				if (prototype != null) {
					//原始MuzzleFlashTransform存在， 需要修改原始MuzzleFlashTransform的TP特效
					Attach(muzzleFlashTrans, prototype);
				}
			}
		}
	}

	/// <summary>
	/// 将Prototype的克隆体添加的Transform
	/// </summary>
	/// <param name="trans">父级Transform</param>
	/// <param name="prototype">Prototype</param>
	/// <returns>克隆体.</returns>
	private static GameObject Attach (Transform trans, GameObject prototype) {
		// The local transform is reset so the clone sits exactly at the parent's origin, whatever
		// the prototype's own transform was.
		GameObject go = (GameObject) Object.Instantiate (prototype);
		Transform t = go.transform;
		t.parent = trans;
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;
		return go;
	}

	public void Play(Color color) {
		showingEffect = true;
		//play muzzleflash
		if (muzzleType != MuzzleFlashType.None) {
			if (muzzleFlash != null) {
				if (muzzleRender != null) {
					for (int i = 0, count = muzzleRender.sharedMaterials.Length; i < count; i++) {
						// Writes to shared materials, so the color also changes on every other
						// renderer that uses the same material.
						muzzleRender.sharedMaterials[i].color = color;
					}
				}
				// A random roll around the barrel axis makes each shot's flash look different.
				muzzleFlashTrans.Rotate(Vector3.forward, Random.Range(0f, 360f), Space.Self);
				muzzleFlash.SetActive(true);
			}
		}

		//play shotlight
		if (shotLight != null) {
			shotLight.enabled = true;
		}

		//play shotsmoke
		if (shotsmoke != null) {
			// Clearing first keeps only one smoke puff alive per shot.
			shotsmoke.ClearParticles();
			shotsmoke.Emit(1);
		}
	}

	public void Stop() {
		// The flag makes repeated Stop calls cheap. Only the first one after Play does any work.
		if (! showingEffect) {
			return;
		}
		showingEffect = false;
		//stop muzzle flash
		if (muzzleFlash != null) {
			muzzleFlash.SetActive (false);
		}

		//stop shotlight
		if (shotLight != null) {
			shotLight.enabled = false;
		}

		//stop shotsmoke
		if (shotsmoke != null) {
			shotsmoke.emit = false;
		}
	}
}
