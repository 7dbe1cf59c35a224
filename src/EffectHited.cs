/*
 * Plays the start animation named from the m_EffectName the effect already has; this class sets no
 * name of its own.
 */
using UnityEngine;



public class EffectHited : EffectBase
{
	

	
	public override void StartEffect ()
	{
		
		spriteAnimation.StopAll();
		spriteAnimation.Play(m_EffectName + "Start");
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
