/// <summary>
/// Kinds of pooled effect EffectFactory.CreateEffect makes, from enemy stones to spells and hit
/// marks.
/// </summary>
public enum EFFECT_TYPE
{
	Effect_Stone,
	Effect_Test,
	Effect_Zex,
	Effect_Bomb,
	Effect_FireBall,
	Effect_BombLeft,
	Effect_Ice,
	Effect_Thunder,
	Effect_Critical,
	Effect_StoneBomb,
	Effect_Hited,
	Effect_SuperBomb,
	Effect_MagicCircle,
	Effect_IceLeft,
}
