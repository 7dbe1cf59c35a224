// Stand-in for the EasyMotion2D plug-in's animation event (SpriteAnimationEvent).
namespace EasyMotion2D
{
	public class SpriteAnimationEvent
	{
		public string stringParameter;
	}
}
