/*
 * Plays the start animation named from the m_EffectName it already has, then sets the animation
 * length to 0.7 seconds.
 */
using UnityEngine;



public class EffectTest : EffectBase
{
	

	
	public override void StartEffect ()
	{
		
		spriteAnimation.StopAll();
		spriteAnimation.Play(m_EffectName + "Start");

		//调试
		m_AnimationDuration = 0.7f;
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

}
