// Stand-in for the EasyMotion2D plug-in's sprite animation: a clip plays for clipLength seconds, then its end event
// (stringParameter = endEvent) goes to the object's OnAnimEventTrigger, as the animation's key event would.
using UnityEngine;

namespace EasyMotion2D
{
	public class SpriteAnimation : MonoBehaviour
	{
		public float clipLength = 0.5f;
		public string endEvent = "Die";
		string m_clip;
		float m_time;

		public void Play(string name)
		{
			m_clip = name;
			m_time = 0;
		}

		public void StopAll()
		{
			m_clip = null;
		}

		void Update()
		{
			if (m_clip == null) return;
			m_time += Time.deltaTime;
			if (m_time < clipLength) return;
			m_clip = null;
			SpriteAnimationEvent evt = new SpriteAnimationEvent();
			evt.stringParameter = endEvent;
			gameObject.SendMessage("OnAnimEventTrigger", evt, SendMessageOptions.DontRequireReceiver);
		}
	}
}
