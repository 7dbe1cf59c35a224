// Stand-in for the Unity engine (UnityEngine): the built-in components the game and the start use.
// Nothing is drawn; a camera only maps screen points to the 2D world and back.
using System;

namespace UnityEngine
{
	public class Material : Object
	{
		public Color color = Color.white;
		public Vector2 mainTextureOffset;
		public void SetTextureOffset(string propertyName, Vector2 offset) { mainTextureOffset = offset; }
	}

	public class Renderer : Component
	{
		Material m_Material;
		public bool enabled = true;
		public Material material { get { return m_Material ?? (m_Material = new Material()); } set { m_Material = value; } }
	}

	public sealed class GUITexture : Behaviour
	{
		public Rect pixelInset;
	}

	public sealed class Animation : Behaviour
	{
		public bool Play() { return true; }
	}

	// Orthographic 2D camera: the world point at the screen's centre is the camera's position.
	public sealed class Camera : Behaviour
	{
		public float aspect = 1.5f;

		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera c = go.GetComponent<Camera>();
					if (c != null) return c;
				}
				return null;
			}
		}

		public static Camera mainCamera { get { return main; } }

		Vector3 Offset { get { return transform.position - new Vector3(Screen.width / 2f, Screen.height / 2f, 0f); } }

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = position - Offset;
			return new Vector3(p.x, p.y, position.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position) { return position + Offset; }

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 p = ScreenToWorldPoint(position);
			return new Ray(new Vector3(p.x, p.y, -1000f), Vector3.forward);
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;
		internal virtual bool Contains(Vector3 point) { return false; }
		internal virtual bool Overlaps(Collider other) { return false; }
	}

	// A rectangle in x/y, centred on the transform (plus center), size in world units.
	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1f, 1f, 1f);
		public Vector3 center;

		Vector3 Middle { get { return transform.position + center; } }

		internal override bool Contains(Vector3 point)
		{
			Vector3 m = Middle;
			return Math.Abs(point.x - m.x) <= size.x / 2f && Math.Abs(point.y - m.y) <= size.y / 2f;
		}

		internal override bool Overlaps(Collider other)
		{
			BoxCollider b = other as BoxCollider;
			if (b == null) return false;
			Vector3 m = Middle, o = b.Middle;
			return Math.Abs(m.x - o.x) <= (size.x + b.size.x) / 2f && Math.Abs(m.y - o.y) <= (size.y + b.size.y) / 2f;
		}
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Runtime.Raycast(ray, out hitInfo); }
	}
}
