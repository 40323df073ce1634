/*
 * Camera look controller for the player. It turns the camera from mouse axes or from touch drags,
 * keeping yaw and pitch as accumulated angles clamped to limits, and passes fire and reload
 * presses to the weapon controller. Drag events record a movement vector per event, which Update
 * consumes once per frame. Start must run before Update, since the rotation is applied on top of
 * the camera's starting local rotation.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[RequireComponent(typeof(Rigidbody))]
[RequireComponent(typeof(CapsuleCollider))]
public class PlayerControlScript : MonoBehaviour {


	//PC Mouse control
	private float rotationX = 0F;
	private float rotationY = 0F;

	//Camera Recoil
	private float rotAverageY = 0F;
	private float rotAverageX = 0F;

	//keep orginial rotation
	private Quaternion originalPlayerRotation;
	private Quaternion originalCameraRotation;

	[Space(15f)]
	public Camera hudCamera;
	public Transform t_camera;
	public tk2dUIItem touchArea;
	public bool useMouse = false;

	private bool isFiring = false;

	//=====================================================
	//VIEW ROTATION OPTIONS
	//=====================================================	
	[Header("View Variables")]
	public float mouseSensitivityX = 15F;
	public float mouseSensitivityY = 15F;

	public float touchSensitivityX = 15f;
	public float touchSensitivityY = 15f;

	public float minimumX = -360F;
	public float maximumX = 360F;
	public float minimumY = -60F;
	public float maximumY = 60F;

	public Camera gameCamera;

	//Camera Recoil
	private List<float> rotArrayY = new List<float>();
	private List<float> rotArrayX = new List<float>();
	public float frameCounter = 20;

	//=====================================================
	// PLAYER CONTROLLER VARIABLES
	//=====================================================

	public WeaponController weaponController;

	private PointerEventData pointerEvent;
	private Vector2 direction = Vector2.zero;
	private Vector2 lastDirection = Vector2.zero;
	private Vector2 startPos = Vector2.zero;
	private Vector2 curPos = Vector2.zero;
	private bool hasDragStarted = false;
	/// <summary>
	/// -404 means no pointer owns the drag; only the pointer that began a drag is followed until it
	/// ends.
	/// </summary>
	private int movementPointerId = -404;//virtual container


	void Start()
	{
		originalPlayerRotation 	= transform.localRotation;
		originalCameraRotation 	= t_camera.localRotation;
	}

	void OnEnable()
	{
		// Handlers are attached while enabled and removed in OnDisable. A disabled controller then
		// gets no touch callbacks, and enabling it again does not attach them twice.
		touchArea.OnDown += OnDown;
		touchArea.OnUp += OnUp;
	}

	void OnDisable()
	{
		touchArea.OnDown -= OnDown;
		touchArea.OnUp -= OnUp;
	}

	public void resetSettings()
	{


		gameCamera.fieldOfView = 60f;
	}

	//Mobile Control
	private void OnDown()
	{
		// Press and release on the touch area convert positions with the HUD camera, while the
		// drag events use the game camera.
		startPos = Methods.screenToWorld(hudCamera, touchArea.Touch.position);
	}
		
	private void OnUp()
	{
		startPos = curPos = direction = Vector3.zero;
	}

	public void OnBeginDrag(BaseEventData data)
	{
		// A second finger that starts a drag is ignored while one drag is already tracked.
		if(hasDragStarted) return;

		pointerEvent = (PointerEventData)data;
		hasDragStarted = true;
		movementPointerId = pointerEvent.pointerId;
		startPos = Methods.screenToWorld(gameCamera, pointerEvent.position);
	}

	public void OnDrag(BaseEventData data)
	{
		pointerEvent = (PointerEventData)data;
		if(pointerEvent.pointerId != movementPointerId) return;

		curPos = Methods.screenToWorld(gameCamera, pointerEvent.position);
		direction = Methods.getDirection(curPos, startPos);
		// Moving startPos to the current point makes direction the change since the previous drag
		// event, not since the drag began.
		startPos = curPos;
	}

	public void OnEndDrag(BaseEventData data)
	{
		movementPointerId = -404; 
		hasDragStarted = false;
		// lastDirection is cleared too, so the first direction of a new drag is not mistaken for a
		// repeat of the old one.
		startPos = curPos = direction = lastDirection = Vector3.zero;
	}

	public void OnFireDown()
	{
		// The global fire flag is set before the weapon is told, so any code that reads
		// GC.isFireDown during OnFireStart already sees true.
		GC.isFireDown = true;
		weaponController.OnFireStart();
	}

	public void OnFireUp()
	{
		GC.isFireDown = false;
		weaponController.OnFireEnd();
	}

	public void OnReloadClicked()
	{
		weaponController.OnReload();
	}

	public void SwapFun()
	{
		StoreRecord.SwithButton = 1;
	}

	//=====================================================
	// UPDATE
	//=====================================================
	void Update()
	{
		// While paused, the camera keeps its last rotation and no input builds up.
		if (GC.isGamePaused) return;
		//reset the y rotation
		rotAverageY = 0f;
		rotAverageX = 0f;

		if(useMouse)
		{
			rotationY += Input.GetAxis("Mouse Y") * mouseSensitivityY;
			rotationX += Input.GetAxis("Mouse X") * mouseSensitivityX;
		}
		else
		{//virtual controls
			// If no drag event changed direction since the last frame, it is cleared, so a finger
			// held still does not keep turning the camera.
			if(lastDirection == direction)
				direction = Vector3.zero;

			rotationY  += direction.y * (touchSensitivityY * Time.deltaTime);
			rotationX += direction.x * (touchSensitivityX * Time.deltaTime);
			lastDirection = direction;
		}

		// Both angles are clamped after every change; by default pitch stays within -60 to 60
		// degrees.
		rotationY = Methods.ClampAngle (rotationY, minimumY, maximumY);
		rotationX = Methods.ClampAngle (rotationX, minimumX, maximumX);

		// Yaw comes before pitch in the product below, so pitch turns about the already-yawed side
		// axis and the camera does not roll.
		Quaternion yQuaternion = Quaternion.AngleAxis (rotationY, Vector3.left);
		Quaternion xQuaternion = Quaternion.AngleAxis (rotationX, Vector3.up);

		//Left - right, up - down
		t_camera.localRotation = originalCameraRotation * xQuaternion * yQuaternion;
	}
}
