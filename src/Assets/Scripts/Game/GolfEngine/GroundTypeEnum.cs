/// <summary>
/// 地面の種類（コースの PhysicMaterial の名前と同じ）
/// </summary>
public enum GroundType
{
	None,
	Tee,
	Fairway,
	SemiRough,
	Rough,
	HeavyRough,
	Collar,
	Green,
	Cup,
	Bunker,
	WaterBunker,
	WaterHazard,
	Water,
	OutOfBound,
	BareGround,
	Leaf,
	Ice,
	Wood,
	Stone,
	Iron,
	Bunker_OB,
	Wood_OB,
	Stone_OB,
	Iron_OB,
	Bounce,
	Waterfall,
	WaterSphere,
}
