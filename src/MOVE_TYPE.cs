/// <summary>
/// Movement kind an enemy keeps in EnemyBase.m_MoveType; only one kind is defined.
/// </summary>
public enum MOVE_TYPE
{
	MOVE_LINE,
}
