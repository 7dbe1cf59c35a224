using UnityEngine;
using EasyMotion2D;

/// <summary>
/// Base of the pooled effects. EffectFactory hands one out active and sends it Start again, so
/// every Start restarts the effect, on its next frame, once the factory has placed it; Remove ends
/// it and leaves it inactive, which is what the pool counts as free. With m_AnimationDuration set,
/// the effect removes itself after that time.
/// </summary>
public class EffectBase : MonoBehaviour
{
	public SpriteAnimation spriteAnimation;
	public EasyMotion2D.SpriteRenderer spriteRenderer;

	public string m_EffectName;
	public EFFECT_TYPE m_EffectType;
	public float m_AnimationDuration;

	private float m_CurrentTime;
	private bool m_bStarting;

	void Awake()
	{
		spriteAnimation = GetComponent<SpriteAnimation>();
		spriteRenderer = GetComponent<EasyMotion2D.SpriteRenderer>();
	}

	void Start()
	{
		m_CurrentTime = 0;
		m_bStarting = true;
	}

	void Update()
	{
		if (m_bStarting)
		{
			m_bStarting = false;
			StartEffect();
		}
		m_CurrentTime += Time.deltaTime;
		if (m_AnimationDuration > 0 && m_CurrentTime >= m_AnimationDuration)
		{
			Remove();
			return;
		}
		UpdateEffect();
	}

	// 动画事件
	void OnAnimEventTrigger(SpriteAnimationEvent evt)
	{
		ProcessAnimEvent(evt);
	}

	public void Remove()
	{
		EndEffect();
		gameObject.SetActive(false);
	}

	public virtual void StartEffect()
	{
	}

	public virtual void UpdateEffect()
	{
	}

	public virtual void EndEffect()
	{
	}

	public virtual void ProcessAnimEvent(SpriteAnimationEvent evt)
	{
	}
}
