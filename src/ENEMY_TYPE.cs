/// <summary>
/// Values are the enemy indexes EnemyManager and LevelStaticData count with: 18 to 24 the
/// common enemies, 25 to 29 the bosses, 30 to 35 the other towers; the two dragon bosses come
/// after those.
/// </summary>
public enum ENEMY_TYPE
{
	ENEMY_YUANSHIREN = 18,
	ENEMY_YUANSHIRENBOSS1 = 25,
	ENEMY_YUANSHIRENBOSS5 = 29,
	ENEMY_XIAOLONG_BOSS = 36,
	ENEMY_DALONG_BOSS = 37,
}
