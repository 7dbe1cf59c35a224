/*
 * Plays the lingering ice animation for the time set in EnemyData.IceDeltaTime and keeps its draw
 * depth in line with its height.
 */
using UnityEngine;



public class EffectIceLeft : EffectBase
{

	public override void StartEffect ()
	{
		m_AnimationDuration = EnemyData.IceDeltaTime;
		m_EffectType = EFFECT_TYPE.Effect_IceLeft;
		m_EffectName = "EffectIceLeft";

		spriteAnimation.StopAll();
		spriteAnimation.Play(m_EffectName + "Start");

		FreshDepth();
	}
	
	public override void UpdateEffect ()
	{

	}
	
	public override void EndEffect ()
	{

	}

	public override void ProcessAnimEvent(EasyMotion2D.SpriteAnimationEvent evt)
	{
		
		if (evt.stringParameter == "Die")
		{

		}
		
	}

	

	public  void FreshDepth()
	{
		if (null != spriteRenderer)
		{
			// Works the same way as in the other effects but adds 97; a height of 100 gives
			// 10+97=107.
			spriteRenderer.depth = (int) (transform.position.y / 10)+  97;
		}
	}

}
