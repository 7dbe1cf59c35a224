/*
 * Sets the depth and plays an ice burst, removes itself on the animation's Die event, and tells
 * the skill controller in EndEffect that the skill is done.
 */
using UnityEngine;



public class EffectIce : EffectBase
{
	

	
	public override void StartEffect ()
	{
		// FreshDepth uses the current height, with 90 added.
		FreshDepth();
		m_EffectType = EFFECT_TYPE.Effect_Bomb;
		m_EffectName = "EffectIce";

		spriteAnimation.StopAll();
		spriteAnimation.Play(m_EffectName + "Start");
	}
	
	public override void UpdateEffect ()
	{

	}
	
	public override void EndEffect ()
	{
		GameObject skillController = GameObject.FindWithTag("SkillUIController");
		// Sends SkillFinish to the object tagged SkillUIController.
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
			spriteRenderer.depth = (int) (transform.position.y / 10)+  90 ;
		}
	}


}
