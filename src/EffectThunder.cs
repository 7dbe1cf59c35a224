/*
 * Plays a thunder strike with its depth set from its height. It removes itself on the Die event
 * and tells the skill controller in EndEffect that the skill is done.
 */
using UnityEngine;



public class EffectThunder : EffectBase
{
	

	
	public override void StartEffect ()
	{
		m_EffectType = EFFECT_TYPE.Effect_Bomb;
		m_EffectName = "EffectThunder";
		spriteAnimation.StopAll();
		spriteAnimation.Play(m_EffectName + "Start");

		FreshDepth();
	}
	
	public override void UpdateEffect ()
	{

	}
	
	public override void EndEffect ()
	{
		GameObject skillController = GameObject.FindWithTag("SkillUIController");
		skillController.SendMessage("SkillFinish");
	}
	
	public override void ProcessAnimEvent(EasyMotion2D.SpriteAnimationEvent evt)
	{
		
		if (evt.stringParameter == "Die")
		{
			Remove();
		}
		
	}

	

	public  void FreshDepth()
	{
		if (null != spriteRenderer)
		{
			// Adds 90, the same as the ice effect; a height of 200 gives 20+90=110.
			spriteRenderer.depth = (int) (transform.position.y / 10)+  90 ;
		}
	}

}
