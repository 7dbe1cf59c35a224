/*
 * Moves a fireball in a straight line toward a target point; when it drops to the target's height
 * it reports its position to the skill controller and removes itself.
 */
using UnityEngine;

public class EffectFireBall : EffectBase
{

    // 施放火球的目标地点
    public Vector3 SpellPosition;

    // 火球移动速度
    public float Speed;

    
    private Vector3 Direction;
    private Vector3 FireBallStartPosition;
    Transform myTransform;

    // 火球会飞到 技能目标位置的左边一点
    private float PositionAdjust = -300f;



	public override void StartEffect ()
	{
        myTransform = transform;
        // The effect type is set to Effect_Bomb here.
        m_EffectType = EFFECT_TYPE.Effect_Bomb;
        m_EffectName = "EffectFireBall";
		spriteAnimation.StopAll();
		spriteAnimation.Play(m_EffectName + "Start");

	}

	// 调试   技能的弹道轨迹
	void SetDestination(Vector3 vDestination)
	{

		SpellPosition = vDestination;
		FireBallStartPosition = transform.position;
		// The start point is always 300 to the left of the target at height 360; it is used only
		// to work out Direction, and the object's own position is not moved.
		FireBallStartPosition = new Vector3(SpellPosition.x + PositionAdjust, 360f, 0f );
		// Direction is not normalized, so the fireball covers the full distance in 1/Speed seconds
		// whatever the distance. For a target at (500,100), Direction is (300,-260).
		Direction = SpellPosition - FireBallStartPosition;
	}

	public override void UpdateEffect ()
	{

        myTransform.position += Direction * Speed * Time.deltaTime; 

        // Arrival is tested on height alone, so the x position at that moment is not checked.
        if (myTransform.position.y <= SpellPosition.y)
        {
            GameObject skillController = GameObject.FindWithTag("SkillUIController");
            skillController.SendMessage("SpellFinish_FireBall", transform.position);
            Remove();
        }


	}

	public override void EndEffect ()
	{



	}

    public override void ProcessAnimEvent(EasyMotion2D.SpriteAnimationEvent evt)
    {

        if (evt.stringParameter == "Die")
        {
            Debug.Log(":EffectFireBall Die   ");

            Remove();
        }

    }
}
