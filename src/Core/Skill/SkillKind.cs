/// <summary>
/// スキルの種類（マスターデータの skill_a / skill_b、0 はスキル無し）
/// </summary>
public enum SkillKind
{
	None,
	WindStop,
	WindPowerUp,
	WindPowerDown,
	WindDirectionReset,
	PuttingLine,
	TomahawkShot,
	MizukiriShot,
	LeafThroughShot,
	PowerUpShot,
	BunkerClubShot,
	PowerParamUp,
	ControlParamUp,
	SpinParamUp,
	StabilityParamUp,
	PlayPointUp,
	ShotGaugeSlow,
}
