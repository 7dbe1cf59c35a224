// Stand-in for the EasyMotion2D plug-in's sprite renderer: keeps its draw depth.
using UnityEngine;

namespace EasyMotion2D
{
	public class SpriteRenderer : MonoBehaviour
	{
		public int depth;
	}
}
