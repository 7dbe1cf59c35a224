// Stand-in for the EasyMotion2D plug-in's bitmap-font text (BitmapFontTextRenderer): keeps its text.
using UnityEngine;

namespace EasyMotion2D
{
	public class BitmapFontTextRenderer : MonoBehaviour
	{
		public string text = "";
	}
}
