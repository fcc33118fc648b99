/*
 * Caches its own object, renderer and transform on Awake, and reports a grenade hit to the room
 * server when a layer 17 body strikes it hard enough.
 */
using UnityEngine;
using com.syvanex.gclient;

public class GlassCell : MonoBehaviour {
	public int type;
	[HideInInspector]
	public GameObject cacheGo;
	[HideInInspector]
	public Renderer cachedRender;
	[HideInInspector]
	public Transform cacheTrans;

	public void Awake() {
		cacheGo = gameObject;
		cachedRender = renderer;
		cacheTrans = transform;
	}

	public void OnCollisionEnter(Collision collisionInfo) {
		if (collisionInfo.gameObject.layer == 17) {
			float vely = collisionInfo.relativeVelocity.y;
			if (vely < -3f) {
				AProjectile proj = collisionInfo.gameObject.GetComponent<AProjectile>();
				int serial = proj.serial;
				int roleid = proj.owner.roleid;
				// Impact speed is sent as a positive integer in hundredths, so a relative y
				// velocity of -4.5 becomes 450.
				CsGrenadeHit message = new CsGrenadeHit(roleid, BeanConverter.toBean(cacheTrans.position), (int) (-vely * 100f), serial);
				RoomServer.Instance.Send(message);
			}
		}
	}
}
