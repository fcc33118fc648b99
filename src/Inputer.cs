/*
 * Turns keyboard input into per-frame calls on the Warrior on the same GameObject. WASD builds a
 * movement vector relative to the first child's facing, and single keys trigger crouch, stand,
 * jump, thump, UI callbacks and a test diamond drop.
 */
using UnityEngine;

public class Inputer : MonoBehaviour {
	private Warrior warrior;
	private Transform lookObject;

	private readonly int[] weapons = new int[]{ 102101, 306081, 107051, 103101 };

	void Awake () {
		warrior = GetComponent<Warrior>();
		lookObject = warrior.transform.GetChild(0);
	}

	void Update () {
		// If either reference is missing, only this component is removed, so keyboard control
		// stops while the Warrior stays.
		if(warrior == null || lookObject == null) {
			GameObject.Destroy(this);
			return;
		}
		var mv = Vector3.zero;
		var forward = lookObject.forward;
		// Setting y to zero keeps camera pitch from tilting movement into the ground or the air.
		forward.y = 0;
		var right = lookObject.right;
		right.y = 0;
		if(Input.GetKey(KeyCode.W)) {
			mv += forward.normalized * warrior.VelocityRun;
		}
		if(Input.GetKey(KeyCode.S)) {
			mv += -forward.normalized * warrior.VelocityRun;
		}
		if(Input.GetKey(KeyCode.A)) {
			mv += -right.normalized * warrior.VelocityRun;
		}
		if(Input.GetKey(KeyCode.D)) {
			mv += right.normalized * warrior.VelocityRun;
		}
		if(Input.GetKeyUp(KeyCode.Q)){			
			warrior.Crouch();
		}
		if(Input.GetKeyUp(KeyCode.E)){
			warrior.Stand();
		}

		if(Input.GetKeyUp(KeyCode.Space)){
			warrior.Jump();
		}
		if(Input.GetKeyDown(KeyCode.L)){
			warrior.Thump(1);
		}
		if(Input.GetKeyDown(KeyCode.P)){
			if(GameUIFacade.OnPreWeapon != null)
				GameUIFacade.OnPreWeapon();
		}
		if(Input.GetKeyDown(KeyCode.Z)) {
			if (GameUIFacade.onCloseSight != null)
				GameUIFacade.onCloseSight();
		}
		// Normalizing keeps only the direction of the summed keys. For example, W+D gives
		// forward+right, which is rescaled so a diagonal move is no faster than a straight one.
		// Opposite keys cancel to zero.
		mv = mv.normalized * (warrior.crouching ? warrior.VelocityCrouchWalk : warrior.VelocityRun);
		// Keyboard movement is applied only while a TouchMover exists and is not being touched.
		if (TouchMover.Instance != null && !TouchMover.Instance.IsTouching) warrior.Speed = mv;
        //添加钻石测试
        if (Input.GetKeyDown(KeyCode.K))
        {
            ClientManager.DiamondDrop(1, 10, warrior.gameObject.transform.position, 1, 1, 10);
        }
	}

	/// <summary>
	/// Speed tier: 0 when dead or unarmed, 1.75 when crouching, 3.5 with a prepared weapon,
	/// otherwise 7.
	/// </summary>
	private float Velocity{
		get{
            if (warrior == null || !warrior.alive || warrior.weapon == null)
                return 0f;
            if(warrior.crouching)
            	return 1.75f;
            return warrior.weapon != null && warrior.weapon.Prepared ? 3.5f : 7;
		}
	}
}
