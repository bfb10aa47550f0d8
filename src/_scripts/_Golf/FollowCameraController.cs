/*
 * Pulls targetCamera toward a point offset from lookAtObject along direction, rotated into this
 * object's space, using a damped spring with unit mass. It snaps to the point once it passes it,
 * then aims the camera at the object.
 */
using UnityEngine;

public class FollowCameraController : MonoBehaviour {

	public Camera targetCamera;
	public GameObject lookAtObject;
	
	Vector3 velocity = new Vector3(0, 0, 0);
	
	public float distance = 50;
	/// <summary>
	/// The default (0, -1, 1) with distance 50 puts the goal about 35 above and 35 behind the
	/// object in this object's frame.
	/// </summary>
	public Vector3 direction = new Vector3(0, -1, 1);

	public float stiffness = 10;	// 剛性
	public float damping = 10;		// 減衰
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		Follow();
	}

	void Follow()
	{	
		// ５０球ほど手前に移動
		Vector3 target = lookAtObject.transform.position + base.transform.TransformVector( -direction.normalized*distance );
		
		// カメラ位置とターゲットの差
		Vector3 dif = targetCamera.transform.position - target;
		
		// 引っ張る力
		Vector3 force = -stiffness*dif - damping*velocity;
		
		// 加速度
		float mass = 1;
		Vector3 acc = force/mass;

		// 速度を進めて、速度で位置を進める
		velocity += acc*Time.deltaTime;
		targetCamera.transform.position += velocity*Time.deltaTime;
		
		// カメラと目的点が通り過ぎていたら減速して止める
		Vector3 nextDif = target-targetCamera.transform.position;		
		// A negative dot product means the camera has moved past the goal along its current
		// velocity. Snapping there and zeroing velocity stops the spring from oscillating.
		if(Vector3.Dot(nextDif, velocity.normalized)<0)
		{
			targetCamera.transform.position = target;
			velocity=Vector3.zero;
		}

		// ターゲットを向く
		targetCamera.transform.LookAt(lookAtObject.transform);
	}
}
