/*
 * Moves the super-bomb effect in a straight line toward a target point and, once it drops to the
 * target's height, tells the skill controller and removes itself. SetDestination has to run before
 * the updates, since it sets Direction; until then Direction stays zero and the bomb does not
 * move.
 */
using UnityEngine;

/// <summary>
/// Same flight as the fireball, but it reports SpellFinish_SuperBomb at arrival.
/// </summary>
public class EffectSuperBomb : EffectBase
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
        m_EffectType = EFFECT_TYPE.Effect_SuperBomb;
        m_EffectName = "EffectSuperBomb";
		spriteAnimation.StopAll();
		spriteAnimation.Play(m_EffectName + "Start");

		
	}

	// 调试   技能的弹道轨迹
	void SetDestination(Vector3 vDestination)
	{

		SpellPosition = vDestination;
		FireBallStartPosition = transform.position;
		// The object itself is not moved to this point; only Direction uses it, so the flight
		// starts wherever the effect was placed.
		FireBallStartPosition = new Vector3(SpellPosition.x + PositionAdjust, 360f, 0f );
		// Not normalised: target (500, 60) gives start (200, 360) and Direction (300, -300), so at
		// Speed 1 it covers that offset in one second.
		Direction = SpellPosition - FireBallStartPosition;
	}

	public override void UpdateEffect ()
	{

        myTransform.position += Direction * Speed * Time.deltaTime; 

        // Arrival is judged by height only, so the bomb must be moving downward to ever finish.
        if (myTransform.position.y <= SpellPosition.y)
        {
            //起爆效果
            GameObject skillController = GameObject.FindWithTag("SkillUIController");
            // Needs an object tagged SkillUIController in the scene.
            skillController.SendMessage("SpellFinish_SuperBomb", transform.position);
			Debug.Log(":  SpellFinish_SuperBomb  ");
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
