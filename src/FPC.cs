/*
 * First-person controller. Update turns the body by the DeltaView's horizontal delta and the
 * camera by its vertical delta, clamped to ±85 degrees, and latches the Space key. FixedUpdate,
 * when Movable is set, builds a movement vector from the joystick, gravity and a decaying jump
 * force and moves the CharacterController. Nothing happens outside game mode. The joystick and
 * jump button are looked up only when Movable and Jumpable are set, so those flags must match the
 * components present.
 */
using UnityEngine;


public class FPC : MonoBehaviour {


	public float movementSpeed = 20.0f;
	public float jumpSpeed = 8.0f;
	public float inAirMultiplier = 0.25f;
	public Vector2 rotationSpeed = new Vector2(50, 25);

	public bool Jumpable;
	public bool Movable;

	private Transform tform;
	
	public Transform cameraTform;
	
	private float jumpForce;
	private bool jumpUp=false;
	private bool jumpKey=false;
	private Vector3 movement;
	private bool canJump=false;
	private bool isJumping=false;
	CharacterController character;
	
	JoystickControl joy;
	DeltaView deltaView;
	SmartButton jumpButton;


	protected virtual void Start() {
		tform = transform;
		character = GetComponent<CharacterController>();
		if(Movable) joy = GetComponent<JoystickControl>();
		deltaView = GetComponent<DeltaView>();
		if(Jumpable)jumpButton = GetComponent<SmartButton>();

		// The jump button sits a quarter across and three quarters down the screen area above the
		// banner, when a banner is shown.
		float OurScreenHeight = !Interface.BannerShow ? Screen.height : Screen.height - Interface.bannerSizeY;
		if(Jumpable)jumpButton.ControlRect = new Rect(Screen.width*0.25f,OurScreenHeight*0.75f,Interface.defaultButtonSizeX*1.5f,Interface.defaultButtonSizeY*1.5f);

	}

	protected virtual void Update () {
        if(UserInterface.Instance.Mode==InterfaceMode.Game)
        {
            // Rotate camera left - right
            tform.Rotate(0, deltaView.delta.x, 0, Space.World);
            // Rotate camera forward - backward
            UpdateCameraRotation();
            // Key-down lasts one frame, which a physics step may miss, so it is kept for the next one.
            if(Input.GetKeyDown(KeyCode.Space)) jumpKey = true;
        }
	}


	
	/// <summary>
	/// Joystick x and y map to the body's right and forward. The vector, gravity included, is
	/// scaled by movementSpeed and then by the frame time.
	/// </summary>
	void CalculateMovement() {
		// Calculate new movement vector
		movement = tform.TransformDirection(new Vector3(joy.joyPosition.x, 0, joy.joyPosition.y));
		
		// Apply extra gravity
		movement += Physics.gravity / 10;
		
		// Apply movement speed
		movement *= movementSpeed;
		
		if(Jumpable) {
			// Player is on the ground - only then he might jump
			if (jumpKey || jumpButton.buttonState == SmartButton.ButtonState.Stay)
			{
				// A jump starts only when grounded. jumpForce is added after the movementSpeed
				// scaling and drops by 1 per physics step: with jumpSpeed 8, the upward terms are
				// 7, 6, …, 0, then -1, each times deltaTime.
				if (character.isGrounded)
				{
					jumpUp = true;
					jumpForce = jumpSpeed;
				}
			}
			// The latched key is cleared every physics step, whether or not a jump started.
			jumpKey = false;
			CalcJump();
			movement += Vector3.up * jumpForce;
		}
		
		movement *= Time.deltaTime;
	}
	
	void CalcJump() {
		if(jumpUp) {
			jumpForce--;
			if(jumpForce<0) {
				jumpUp = false;
			}
		} else {
			jumpForce = 0;
		}
	}


	protected virtual void FixedUpdate() {
		if(UserInterface.Instance.Mode==InterfaceMode.Game)
		{
            if(Movable)
            {
			    CalculateMovement();
			    character.Move(movement);
            }
		}
	}
	
	void UpdateCameraRotation() {
		cameraTform.Rotate(deltaView.delta.y,0 , 0,Space.Self);
		Quaternion rot;
		float angle = cameraTform.localEulerAngles.x;
        // localEulerAngles.x runs 0 to 360, so values over 180 become signed; for example, 300
        // becomes -60.
        if(Mathf.Abs(angle)>180) angle-= 360*Mathf.Sign(angle);

		// Beyond ±85 the pitch is set to exactly ±85 on the same side.
		if(Mathf.Abs(angle)>85) {
			rot = Quaternion.Euler(Mathf.Sign(angle)*85,cameraTform.localEulerAngles.y,cameraTform.localEulerAngles.z);
			cameraTform.localRotation = rot;
			
		}
	}
}
