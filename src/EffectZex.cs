/*
 * Works like the stone effect but uses a lower arc. It shows the Effect_Test effect when it hits
 * the fence, sends the same damage message and removes itself.
 */
using UnityEngine;

public class EffectZex : EffectBase
{
	
	
	// 水平移动速度
	public float Speed;
	
	// 抛物线运动角度调节
	public float AngleSpeed;
	
	// 伤害值
	public int m_Attack;
	
	// 伤害对象
	GameObject m_AttackTarget;
	
	//抛物线轨迹
	Vector3 Direction;
	float kAngle = 0.0f;
	private float pStart = 0.0f;
	private float A = 0.0f;
	private float B = 0.0f;
	private float C = 0.0f;
	private float H = 0.0f;
	private float K = 0.0f;
	private float OgriY = 0.0f;
	
	
	public override void StartEffect()
	{
		m_EffectType = EFFECT_TYPE.Effect_Bomb;
		
		spriteAnimation.StopAll();
		spriteAnimation.Play(m_EffectName + "Start");
		
		CountPosition();
	}
	
	//抛物线轨迹  方位计算
	void CountPosition()
	{
		
		Direction = new Vector3(-1, 0f, 0f);
		m_AttackTarget = GameObject.Find("Fence");
		
		OgriY = transform.position.y;
		
		A = transform.position.x;
		
		B = transform.position.x - Common.FENCE_X - 20;
		
		C = 10f;
		
		// The top of the arc is 50 above the start height, half as high as the stone's.
		K = OgriY + 50f; 
		
		// This works out to (A + FENCE_X) / 2 - 30, so the top of the arc sits 30 to the left of
		// the midpoint.
		H = B / 2 + Common.FENCE_X - 20;
		
	}
	
	
	public override void UpdateEffect()
	{
		
		if (transform.position.x <= Common.FENCE_X - 40)
		{
			// When it hits, it asks the pooled factory for an Effect_Test copy and places it here.
			GameObject g = EffectFactory.m_pInstance.CreateEffect(EFFECT_TYPE.Effect_Test);
            g.transform.position = transform.position;
			//伤害
			MsgDamage tmp_Msg = new MsgDamage();
			tmp_Msg.m_DirectHarm = m_Attack;
			m_AttackTarget.SendMessage("MSG_Game", tmp_Msg);
			Remove();
			return;
		}
		
		transform.position += Direction * Speed * Time.deltaTime;
		
		//抛物线 bezier
		float offset = transform.position.x - A;
		float by = offset * offset * C + B * transform.position.x;
		by = -50.0f / ((60f - H) * (60f - H)) * (transform.position.x - H) * (transform.position.x - H) + K;
		transform.position = new Vector3(transform.position.x, by, transform.position.z);
		
		
		kAngle = kAngle + AngleSpeed * Time.deltaTime;
		
		if (kAngle >= 360)
		{
			kAngle = 0.0f;
		}
		
		transform.rotation = Quaternion.AngleAxis(kAngle, Vector3.forward);
		
	}
	
	public override void EndEffect()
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
