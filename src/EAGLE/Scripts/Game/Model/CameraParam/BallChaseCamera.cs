/*
 * Moves a chase camera between per-mode local offsets while the ball is in play. It starts at the
 * carry offset, moves to the touch-ground offset on the first valid landing, switches to the run
 * offset after a delay, and can switch to a look-at-cup offset. Each LateUpdate smooths the camera
 * toward the current target with a mode-specific SmoothDamp time, then raycasts down to keep it
 * clear of the ground.
 */
using System.Collections.Generic;
using UnityEngine;

public class BallChaseCamera : CameraParameter
{
	/// <summary>
	/// The raycast starts 1.5 units above the camera so that it still hits ground lying slightly
	/// above the camera.
	/// </summary>
	private readonly float raycastGroundOffsetY = 1.5f;
	private readonly float minGroundHeight = 0.2f;
	private readonly float changeTouchGroundModeDelay = 2f;
	private readonly float dampingMaxSpeed = 25;

	private enum CameraMode
	{
		Carry,
		TouchGround,
		Run,
		LookAtCup,
	}
	private CameraMode cameraMode = CameraMode.Carry;

	/// <summary>
	/// SmoothDamp times per mode; 0 for TouchGround makes that move close to instant.
	/// </summary>
	private Dictionary<CameraMode, float> cameraModeDampingSmoothTime = new Dictionary<CameraMode, float>()
	{
		{ CameraMode.Carry, 0.5f },
		{ CameraMode.TouchGround, 0 },
		{ CameraMode.Run, 1 },
		{ CameraMode.LookAtCup, 0.15f },
	};

	private Transform cameraTransform;
	private Vector3 targetPosition;
	private int layerMask;
	private Vector3 currentVelocity;

	#region Inspector
	[SerializeField] private Vector3 carryPosition;
	[SerializeField] private Vector3 touchGroundPosition;
	[SerializeField] private Vector3 runPosition;
	[SerializeField] private Vector3 lookAtCupPosition;
	#endregion

	private void Awake()
	{
		this.cameraTransform = this.transform;
		// Only the Ground and Water layers count as ground for FixHeight.
		this.layerMask = LayerMask.GetMask("Ground", "Water");
	}

	private void OnChangeActiveCamera(GolfPlayer player)
	{
		this.cameraMode = CameraMode.Carry;
		// Jumps straight to the carry offset with no smoothing each time this camera becomes
		// active.
		this.cameraTransform.localPosition = this.targetPosition = this.carryPosition;
	}

	protected new void LateUpdate()
	{
		// The base call aims the camera first; the position is damped and corrected afterwards.
		base.LateUpdate();
		var time = this.cameraModeDampingSmoothTime[this.cameraMode];
		this.cameraTransform.localPosition = Vector3.SmoothDamp(this.cameraTransform.localPosition, this.targetPosition, ref this.currentVelocity, time, this.dampingMaxSpeed);
		FixHeight();
	}

	private void FixHeight()
	{
		var cameraPos = this.cameraTransform.position;
		var origin = cameraPos;
		origin.y += raycastGroundOffsetY;

		RaycastHit hit;
		if (Physics.Raycast(origin, Vector3.down, out hit, float.PositiveInfinity, this.layerMask))
		{
			if (this.cameraMode == CameraMode.TouchGround)
			{
				// In TouchGround mode the height is pinned to the ground plus the offset's y; for
				// example, ground at 3 with offset y 1 gives 4.
				cameraPos.y = hit.point.y + this.targetPosition.y;
			}
			else
			{
				// In the other modes the camera is only ever raised, to at least 0.2 above the
				// ground; with no hit, the height is left unchanged.
				cameraPos.y = Mathf.Max(this.cameraTransform.position.y, hit.point.y + minGroundHeight);
			}
		}

		this.cameraTransform.position = cameraPos;
	}

	#region CameraParameter messages
	public override void OnBallTouchGround(BallBehaviour ball, Collision coll, bool firstTouch)
	{
		// Reacts only to the first touch, and never on out-of-bounds or bounce ground types.
		if (firstTouch &&
			!GroundTypeHelper.IsOutObBoundGround(ball.GroundType) &&
			!GroundTypeHelper.IsBounceGround(ball.GroundType))
		{
			TouchGround();
		}
	}
	#endregion

	private void TouchGround()
	{
		this.cameraMode = CameraMode.TouchGround;
		this.targetPosition = this.touchGroundPosition;
		SetCameraModeToRun(this.changeTouchGroundModeDelay);
	}

	private void SetCameraModeToRun(float delay)
	{
		var funcName = "InvokeSetCameraModeToRun";
		// Cancelling first means a repeated landing restarts the delay instead of queuing a second
		// switch.
		CancelInvoke(funcName);
		Invoke(funcName, delay);
	}

	private void InvokeSetCameraModeToRun()
	{
		// Ignored if the mode has changed during the delay, so for example LookAtCup is not
		// overwritten by Run.
		if (this.cameraMode != CameraMode.TouchGround) return;
		this.cameraMode = CameraMode.Run;
		this.targetPosition = this.runPosition;
	}

	private void SetLookAtCup(bool enable)
	{
		// Asks the parent selector to aim at the cup, then switches to the cup offset.
		SendMessageUpwards("SetLookAt", CameraSelector.PositionType.Cup);
		this.cameraMode = CameraMode.LookAtCup;
		this.targetPosition = this.lookAtCupPosition;
	}
}
