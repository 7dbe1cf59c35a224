/*
 * Throws a stone left along an arc toward the fence and spins it as it flies. On reaching the
 * fence it shows a stone burst, sends the fence a damage message and removes itself.
 */
using UnityEngine;

public class EffectStone : EffectBase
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
	Transform myTransform;

	public override void StartEffect()
	{
      // The transform is cached before CountPosition and UpdateEffect use it.
      myTransform = transform;
	  m_EffectType = EFFECT_TYPE.Effect_Bomb;

		spriteAnimation.StopAll();
		spriteAnimation.Play(m_EffectName + "Start");

		CountPosition();
	}

	//抛物线轨迹  方位计算
	void CountPosition()
	{
		
		Direction = new Vector3(-1, 0f, 0f);
		// The damage target is looked up once by the object name "Fence".
		m_AttackTarget = GameObject.Find("Fence");

		OgriY = transform.position.y;
		
		A = transform.position.x;
		
		B = transform.position.x - Common.FENCE_X - 15;
		
		C = 10f;
		
		// K is the top of the arc, 100 above the height the stone starts at.
		K = OgriY + 100f; 
		
		// H is the x of the arc's top: (A + FENCE_X - 15) / 2, about halfway between the start and
		// the fence.
		H = B / 2 + Common.FENCE_X;
		
	}

	
	public override void UpdateEffect()
	{

		// The stone has hit once it is 40 past FENCE_X on the left side; after Remove, return
		// keeps it from moving any further.
		if (myTransform.position.x <= Common.FENCE_X - 40)
		{
			GameObject g = EffectFactory.m_pInstance.CreateEffect(EFFECT_TYPE.Effect_StoneBomb);
            g.transform.position = myTransform.position;
			//伤害
			MsgDamage tmp_Msg = new MsgDamage();
			tmp_Msg.m_DirectHarm = m_Attack;
			m_AttackTarget.SendMessage("MSG_Game", tmp_Msg);
			Remove();
			return;
		}
		
        myTransform.position += Direction * Speed * Time.deltaTime;
		
		//抛物线 bezier
		float offset = myTransform.position.x - A;
		float by = offset * offset * C + B * myTransform.position.x;
		by = -50.0f / ((60f - H) * (60f - H)) * (myTransform.position.x - H) * (myTransform.position.x - H) + K;
		// Height follows a downward parabola. At x = H the height is K, and at x = 60 it is K -
		// 50.
		myTransform.position = new Vector3(myTransform.position.x, by, myTransform.position.z);


        kAngle = kAngle + AngleSpeed * Time.deltaTime;
		
		// The angle goes back to 0 at 360, so the spin stays within one turn.
		if (kAngle >= 360)
		{
			kAngle = 0.0f;
		}

        myTransform.rotation = Quaternion.AngleAxis(kAngle, Vector3.forward);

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
