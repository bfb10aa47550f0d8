/// <summary>
/// スキル発動時のエフェクト（体のオーラ、ボールのオーラ、ボールの破裂）
/// </summary>
public enum SkillEffectID
{
	OrangeAura,
	YellowAura,
	BlueAura,
	RedAura,
	OrangeAuraBall,
	YellowAuraBall,
	BlueAuraBall,
	RedAuraBall,
	OrangeAuraBallExplode,
	YellowAuraBallExplode,
	BlueAuraBallExplode,
	RedAuraBallExplode,
}
