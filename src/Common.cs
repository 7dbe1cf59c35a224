using UnityEngine;

/// <summary>
/// Shared numbers of the battle (world 960x640 centred on 0: the bow sits at x -405.68, the
/// fence at FENCE_X, enemies come in at x ENEMY_SPAWN_TOP and walk left along 7 lanes) and the
/// masked purchase flags kept in PlayerPrefs.
/// </summary>
public class Common
{
	// The stone and zex arcs are built to come down at x 60, their hit line FENCE_X - 40.
	public const float FENCE_X = 100f;

	// Spawn line, just past the right edge (the game was laid out upright, hence TOP and X).
	public const int ENEMY_SPAWN_TOP = 520;

	// Lane y = ENEMY_SPAWN_MIN_X + lane * ENEMY_SPAWN_ROW_WIDTH, lanes 0 to 6.
	public const int ENEMY_SPAWN_MIN_X = -240;
	public const int ENEMY_SPAWN_MAX_X = 240;
	public const int ENEMY_SPAWN_ROW_WIDTH = 80;

	// Markers in EnemyInfo: pick a random lane, start on the spawn line.
	public const int SPAWN_TYPE_RANDOM = -1;
	public const int SPAWN_TYPE_TOP = -2;

	// Arrows are recycled outside a box around the bow.
	public static Vector3 SHOOT_START_POS = new Vector3(-405.68f, 8.36f, 0f);
	public static Vector3 SPAWN_POS_NO_VIEW = new Vector3(-1000f, -1000f, 0f);

	public const bool AUTO_SHOOT = false;

	// A flag is stored as value + INT_MASK, so a plain 0 or 1 in the prefs reads as not bought.
	public const int INT_MASK = 73519;
	public const int INT_ACTIVE_GAME = 1;
	public const int INT_GET_1MAO_GIFT = 2;
}
