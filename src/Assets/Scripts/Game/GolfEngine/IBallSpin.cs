using UnityEngine;

/// <summary>
/// 着地したボールに掛けるスピン（方向と強さ）を与えるもの
/// </summary>
public interface IBallSpin
{
	Vector2 SpinDir { get; }
	int SpinPower { get; }
}
