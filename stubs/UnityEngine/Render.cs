// Stand-in for the Unity engine: sprites, the orthographic camera and 2D colliders. Nothing is drawn.
using System.Linq;

namespace UnityEngine
{
	public class Sprite : Object
	{
		public Sprite(string name)
		{
			this.name = name;
		}
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
		public Vector2 size;
		public bool enabled = true;
	}

	//maps screen pixels to world units around its position
	public class Camera : Behaviour
	{
		public float orthographicSize;//half-height in world units
		public int pixelWidth, pixelHeight;

		public static Camera main
		{
			get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.gameObject.tag == "MainCamera"); }
		}

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float unit = 2 * orthographicSize / pixelHeight;
			Vector3 at = transform.position;
			return new Vector3(at.x + (p.x - pixelWidth / 2f) * unit, at.y + (p.y - pixelHeight / 2f) * unit, at.z + p.z);
		}
	}

	//a box of that size around its object's position
	public class Collider2D : Behaviour
	{
		public Vector2 size;
	}

	public static class Physics2D
	{
		public static Collider2D OverlapPoint(Vector2 point)
		{
			// Every collider is treated as an unrotated box at its position, ignoring offset,
			// scale and layers, unlike Unity.
			return Object.FindObjectsOfType<Collider2D>().FirstOrDefault(c => c.enabled
				&& System.Math.Abs(point.x - c.transform.position.x) <= c.size.x / 2
				&& System.Math.Abs(point.y - c.transform.position.y) <= c.size.y / 2);
		}
	}
}
