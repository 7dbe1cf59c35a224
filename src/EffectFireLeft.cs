/*
 * Plays this effect's start animation and sets its draw depth from its height. Its update, end and
 * Die handlers do nothing.
 */
using UnityEngine;



public class EffectFireLeft : EffectBase
{

	public override void StartEffect ()
	{
		m_EffectType = EFFECT_TYPE.Effect_IceLeft;
		m_EffectName = "EffectFireLeft";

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
			// Height is divided by 10 and truncated, then 97 is added; a height of 250 gives
			// 25+97=122.
			spriteRenderer.depth = (int) (transform.position.y / 10)+  97;
		}
	}

}
