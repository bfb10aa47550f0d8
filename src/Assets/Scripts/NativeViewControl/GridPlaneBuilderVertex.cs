using UnityEngine;

/// <summary>
/// 平面上の2つの座標を、選んだ軸の平面の頂点にする
/// </summary>
public partial class GridPlaneBuilder
{
	static void SetVertexXY(ref Vector3 v, float a, float b)
	{
		v = new Vector3(a, b, 0f);
	}

	static void SetVertexXZ(ref Vector3 v, float a, float b)
	{
		v = new Vector3(a, 0f, b);
	}

	static void SetVertexYZ(ref Vector3 v, float a, float b)
	{
		v = new Vector3(0f, a, b);
	}
}
