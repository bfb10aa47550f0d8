/*
 * Base component for a camera configuration that sits under a CameraSelector. When enabled, it
 * tells the selector where to place the camera, whether to follow, and whether to apply the shot
 * angle. Each LateUpdate it aims at the configured target. An animation event at the end of its
 * clip only sets a flag, and the next Update forwards that flag upward as OnAnimationFinished.
 */
using System;
using UnityEngine;

public class CameraParameter : MonoBehaviour
{
	#region Inspector

	[SerializeField]
	protected CameraSelector.PositionType rootPosition;

	[SerializeField]
	protected bool rootFollow;

	[SerializeField]
	protected bool rootShotAngle;

	[SerializeField]
	protected CameraSelector.PositionType lookAt;

	#endregion

	private CameraSelector parent;

	private bool triggerAnimationFinished;

	private float lastPos = 0;

	protected void Start()
	{
		// The direct parent must carry a CameraSelector, since UpdateLookAt reads the player
		// through it.
		parent = transform.parent.GetComponent<CameraSelector>();
		if (!parent)
		{
			throw new Exception("[" + gameObject.name + "] Not found parent CameraSelector.");
		}

		SetupAnimationFinishedEvent();
	}

	protected void OnEnable()
	{
		if (rootFollow)
		{
			// SendMessageUpwards reaches the CameraSelector on a parent, which follows
			// rootPosition or takes it as a fixed position.
			SendMessageUpwards("SetFollow", rootPosition);
		}
		else
		{
			SendMessageUpwards("SetPosition", rootPosition);
		}

		SendMessageUpwards("SetShotAngle", rootShotAngle);
	}

	public void SetAnimationClip(AnimationClip clip)
	{
		// Uses the legacy animation shortcut; a missing Animation component is added before the
		// clip is registered and played.
		if (animation == null)
		{
			gameObject.AddComponent<Animation>();
		}

		SetupAnimationFinishedEvent(clip);

		animation.AddClip(clip, clip.name);
		animation.Play(clip.name);
	}

	protected void SetupAnimationFinishedEvent()
	{
		// Does nothing when there is no Animation component or no default clip.
		if (!animation || !animation.clip)
		{
			return;
		}

		SetupAnimationFinishedEvent(animation.clip);
	}

	protected void SetupAnimationFinishedEvent(AnimationClip clip)
	{
		var e = new AnimationEvent();
		e.functionName = "AnimationFinishedEvent";
		// Placing the event at the clip's length makes it fire when the clip ends. Each call adds
		// one more event to the clip.
		e.time = clip.length;
		clip.AddEvent(e);
	}

	protected void AnimationFinishedEvent()
	{
		triggerAnimationFinished = true;
	}

	protected void Update()
	{
		if (triggerAnimationFinished)
		{
			triggerAnimationFinished = false;
			SendMessageUpwards("OnAnimationFinished");
		}
	}

	#region CameraParameter messages

	/// <summary>
	/// Default hooks that ignore the message; subclasses such as BallChaseCamera override them.
	/// </summary>
	public virtual void OnBallTouchGround(BallBehaviour ball, Collision coll, bool firstTouch) { }

	public virtual void OnPinch(float dist, float increase) { }

	#endregion

	protected void LateUpdate()
	{
		UpdateLookAt();
	}

	private void UpdateLookAt()
	{
		switch (lookAt)
		{
			case CameraSelector.PositionType.None:
				break;
			case CameraSelector.PositionType.GolfBall:
				transform.LookAt(parent.Player.BallPosition);
				break;
			case CameraSelector.PositionType.Tee:
				// The tee is treated as the world origin.
				transform.LookAt(Vector3.zero);
				break;
			case CameraSelector.PositionType.Cup:
				transform.LookAt(parent.Player.GolfBall.CupPosition);
				break;
			case CameraSelector.PositionType.PlayerRoot:
				transform.LookAt(parent.Player.Model.RootNode.position);
				break;
			case CameraSelector.PositionType.PlayerChest:
				transform.LookAt(parent.Player.Model.ChestNode.position);
				break;
			case CameraSelector.PositionType.LandingPoint:
				transform.LookAt(parent.Player.EstimatedLandingPoint);
				break;
			case CameraSelector.PositionType.PreviewPath:
				// Pitches the camera by 45 degrees per 100 units that parent.cameraPos moves; for
				// example, a change of 20 turns it 9 degrees about its local x axis.
				float diff = parent.cameraPos - lastPos;
				transform.Rotate(Vector3.right, (45 * diff / 100));
				lastPos = parent.cameraPos;
				break;
			default:
				// Any PositionType without a case here throws on the first LateUpdate.
				throw new ArgumentException(
					"Camera PositionType:" + lookAt + " is not implemented.");
		}
	}
}
