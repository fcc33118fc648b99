/*
 * Reads a connected gamepad each frame and turns its buttons and sticks into gameplay actions for
 * the Warrior on the same GameObject. GamePadInput disables itself in Awake when Unity reports no
 * joystick. While it is enabled, Update gives way to active touch input, feeds stick vectors to
 * the touch mover and rotator, and sends button presses to GameUIFacade calls and weapon methods.
 * GamePad maps its Button enum onto consecutive joystick KeyCodes and builds a fresh GamepadState
 * snapshot on each call.
 */
using UnityEngine;

public class GamepadState {
	public bool L1;
	public bool R1;
	public bool L2;
	public bool R2;
	public Vector2 LeftAxis = Vector2.zero;
	public Vector2 RightAxis = Vector2.zero;
}

public class GamePadInput : MonoBehaviour {

	/// <summary>
	/// Set in Awake and cleared in OnDestroy, so if several instances exist, the one awakened last
	/// is the one exposed.
	/// </summary>
	public static GamePadInput Instance { get; private set; }

	private Warrior warrior;

	public void Awake() {
		Instance = this;
		warrior = GetComponent<Warrior>();
		// Disabling the component stops Unity from calling Update, so no pad input is polled
		// without a joystick.
		if (!GamePad.Init()) { 
			enabled = false; 
		} 
	}

	public void OnDestroy() {
		Instance = null;
	}

	private AWeapon weapon { get { return warrior.weapon; } }

    /** 人物死亡重新加载时调用 */
    public void Reboot() {
        
    }

	protected void Update() { 
        // Touch input has priority: while a touch is active, this return skips every pad action,
        // including picking up and switching weapons.
        if (TouchMover.Instance != null && TouchMover.Instance.IsTouching) return;
        // A dead warrior skips this block but still reaches the pick-up and weapon-select handling
        // below.
        if (warrior.alive) {
			GamepadState state = GamePad.GetState();
			if (TouchMover.Instance != null) {
				TouchMover.Instance.Move(state.LeftAxis);
			}
			if (TouchRotator.Instance != null) {
				TouchRotator.Instance.Rotate(state.RightAxis);
			}

			if (GamePad.GetButtonDown(GamePad.Button.A)) {
				GameUIFacade.onJump();
			}
			if (GamePad.GetButtonDown(GamePad.Button.B)) {
				GameUIFacade.onPoseChange(true);
			}
			if (GamePad.GetButtonDown(GamePad.Button.X)) {
				GameUIFacade.onBulletFill();
			}
			if (GamePad.GetButtonDown(GamePad.Button.Y)) {
				GameUIFacade.onBulletChange();
			}

			if (weapon != null) {
				// On the frame R1 is released, a shootType 2 weapon recovers and no attack is
				// made; while R1 is held, Attack is called on every frame the weapon is idle.
				if (GamePad.GetButtonUp(GamePad.Button.R1)) {
					if (weapon.shootType == 2) {
						weapon.Recover();
					}
				} else if (state.R1 && weapon.IsIdle()) {
					weapon.Attack();
				}

				if (GamePad.GetButtonDown(GamePad.Button.L1) && weapon.IsIdle()) {
					// Each L1 press while idle flips the weapon's prepare state.
					weapon.Prepare(!weapon.PrepareEnabled);
				}
			}

			// In CTF mode, pressing Right starts mining for side 2 or demining for side 1 once the
			// panel reports ready, and releasing it stops the operation; each branch returns so
			// pick-up and weapon select are skipped that frame.
			if (client.DataPool.GameMode == IDCSPVP.Gamemode.CTF && BombPanel.Instance != null) {
				if (GamePad.GetButtonDown(GamePad.Button.Right)) {
					if(warrior.side == 2 && BombPanel.Instance.mineReady) {
						GameUIFacade.onMined(true);
						return;
					} else if(warrior.side == 1 && BombPanel.Instance.demineReady) {
						GameUIFacade.onDemining(true);
						return;
					}
				} 
				if (GamePad.GetButtonUp(GamePad.Button.Right)) {
					if (warrior.side == 2 && Status.BombOperating) {
						GameUIFacade.onMined(false);
						return;
					} else if(warrior.side == 1 && Status.BombOperating) {
						GameUIFacade.onDemining(false);
						return;
					}
				}
			}
		}

		if (GamePad.GetButtonDown(GamePad.Button.Left) && Operations.Instance != null  && Operations.Instance.PickGun()) {
			return;
		}

		if (GamePad.GetButtonDown(GamePad.Button.Up)) {
			// Up takes precedence over Down on the same frame; the flag passed to FindWeapon is
			// false for Up and true for Down.
			GameUIFacade.SelectWeapon(client.DataPool.FindWeapon(warrior.roleid, false));
		} else if (GamePad.GetButtonDown(GamePad.Button.Down)) {
			GameUIFacade.SelectWeapon(client.DataPool.FindWeapon(warrior.roleid, true));
		} 
	}
}

/** 手柄输入：按键为手柄按钮（JoystickButton0 起，按 Button 的顺序），摇杆为输入轴。 */
public static class GamePad {

	public enum Button { A, B, X, Y, L1, R1, L2, R2, Start, Up, Down, Left, Right }

	/** 没有接入手柄时返回 false */
	public static bool Init() {
		return Input.GetJoystickNames().Length > 0;
	}

	public static GamepadState GetState() {
		GamepadState state = new GamepadState();
		state.L1 = Input.GetKey(Key(Button.L1));
		state.R1 = Input.GetKey(Key(Button.R1));
		state.L2 = Input.GetKey(Key(Button.L2));
		state.R2 = Input.GetKey(Key(Button.R2));
		// These axis names must be defined in Unity's Input Manager, otherwise Input.GetAxis
		// throws.
		state.LeftAxis = new Vector2(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"));
		state.RightAxis = new Vector2(Input.GetAxis("RightHorizontal"), Input.GetAxis("RightVertical"));
		return state;
	}

	public static bool GetButtonDown(Button button) {
		return Input.GetKeyDown(Key(button));
	}

	public static bool GetButtonUp(Button button) {
		return Input.GetKeyUp(Key(button));
	}

	private static KeyCode Key(Button button) {
		// The enum order fixes the mapping: Button.R1 (5) becomes JoystickButton5 and Button.Up
		// (9) becomes JoystickButton9.
		return KeyCode.JoystickButton0 + (int)button;
	}
}
