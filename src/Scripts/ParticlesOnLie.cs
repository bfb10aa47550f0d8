/*
 * Drives four flow particle emitters along the edges of a 70-unit square centred on this object.
 * Awake gathers exactly four FlowOnLie children and builds the square's corners, and Start gives
 * each flow one edge. UpdateGroundTilt shows the flows only while the ground is tilted and scales
 * their speed by the tilt.
 */
using UnityEngine;

public class ParticlesOnLie : MonoBehaviour {

	/// <summary>
	/// 地形押し出しのフロー発生オブジェクト一辺の長さ.
	/// </summary>
	private static readonly float squareLength = 70.0f;

	/// <summary>
	/// フローパーティクルの流れ速度の倍率.
	/// </summary>
	private static readonly float flowSpeedRatio = 0.1f;

	private FlowOnLie[] flows;
	private Vector3[] vertices;

	void Awake(){
		this.flows = GetComponentsInChildren<FlowOnLie>();
		// The order of the children decides which flow gets which edge; any count other than four
		// stops with an exception.
		if(this.flows.Length != 4)
			throw new System.Exception("Not foind FlowOnLie components.");

		this.vertices = new Vector3[4];
		// Corners lie on the XZ plane at half the side length: 0 is (-35,0,-35), 1 is (-35,0,35),
		// 2 is (35,0,-35), 3 is (35,0,35).
		this.vertices[0] = new Vector3(squareLength * -0.5f, 0.0f, squareLength * -0.5f);
		this.vertices[1] = new Vector3(squareLength * -0.5f, 0.0f, squareLength * 0.5f);
		this.vertices[2] = new Vector3(squareLength * 0.5f, 0.0f, squareLength * -0.5f);
		this.vertices[3] = new Vector3(squareLength * 0.5f, 0.0f, squareLength * 0.5f);
	}

	// Use this for initialization
	void Start () {
		this.UpdateParticlesPosition();
	}

	/// <summary>
	/// フローパーティクルの発生位置を設定する.
	/// </summary>
	private void UpdateParticlesPosition()
	{
		// ----------------
		// 下側のパーティクル
		this.flows[0].SetStartEndPosition(this.vertices[0], this.vertices[1]);

		// ----------------
		// 上側のパーティクル
		this.flows[1].SetStartEndPosition(this.vertices[2], this.vertices[3]);

		// ----------------
		// 左側のパーティクル
		this.flows[2].SetStartEndPosition(this.vertices[2], this.vertices[0]);

		// ----------------
		// 右側のパーティクル
		this.flows[3].SetStartEndPosition(this.vertices[3], this.vertices[1]);
	}

	private void UpdateGroundTilt(Quaternion tilt)
	{
		// ----------------
		// 角度の取得.
		Vector3 angle = tilt.eulerAngles;
		// Euler angles come back in 0..360, so 350 becomes -10, giving a signed tilt and therefore
		// a signed speed.
		if(angle.x > 180.0f) angle.x -= 360.0f;
		if(angle.z > 180.0f) angle.z -= 360.0f;

		// ----------------
		// 傾いていないならパーティクルを表示しない.
		bool isFlow = (angle.x != 0.0f || angle.z != 0.0f);
		foreach(var flow in flows){
			flow.renderer.enabled = isFlow;
		}

		// ----------------
		// パーティクルの速度変更
		flows[0].Speed = 
			flows[1].Speed = angle.x * squareLength * flowSpeedRatio;
		// X tilt drives the bottom and top flows, and Z tilt the left and right ones; a 10-degree
		// X tilt gives 10 * 70 * 0.1 = 70.
		flows[2].Speed = 
			flows[3].Speed = angle.z * squareLength * flowSpeedRatio;
	}
}
