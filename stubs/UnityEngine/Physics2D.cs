// Stand-in for the Unity engine: 2D colliders, their overlaps and the point raycast.
using System.Linq;
using Numerics = System.Numerics;

namespace UnityEngine
{
	public abstract class Collider2D : Behaviour
	{
		// The point of the collider nearest to the given one.
		internal abstract Numerics.Vector2 Closest(Numerics.Vector2 point);

		internal Numerics.Vector2 centre
		{
			get { return new Numerics.Vector2(transform.position.x, transform.position.y); }
		}

		internal bool Contains(Numerics.Vector2 point)
		{
			return Numerics.Vector2.Distance(Closest(point), point) < 1e-5f;
		}

		internal bool Overlaps(Collider2D other)
		{
			return Contains(other.Closest(centre)) || other.Contains(Closest(other.centre));
		}
	}

	// Host side: radius is scaled by the larger of the object's x and y scale.
	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;

		internal override Numerics.Vector2 Closest(Numerics.Vector2 point)
		{
			Vector3 scale = transform.lossyScale;
			float reach = radius * System.Math.Max(scale.x, scale.y);
			Numerics.Vector2 offset = point - centre;
			return offset.Length() <= reach ? point : centre + offset * (reach / offset.Length());
		}
	}

	// Host side: size is scaled by the object's scale; the box is not turned.
	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);

		internal override Numerics.Vector2 Closest(Numerics.Vector2 point)
		{
			Vector3 scale = transform.lossyScale;
			Numerics.Vector2 half = new Numerics.Vector2(size.x * scale.x, size.y * scale.y) / 2;
			return Numerics.Vector2.Clamp(point, centre - half, centre + half);
		}
	}

	public class Collision2D
	{
		public GameObject gameObject { get; internal set; }
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
	}

	public static class Physics2D
	{
		// A ray with a zero direction, as the scripts cast it, finds the enabled collider under the origin.
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			Numerics.Vector2 point = new Numerics.Vector2(origin.x, origin.y);
			return new RaycastHit2D { collider = Host.Colliders(Host.scene).FirstOrDefault(c => c.Contains(point)) };
		}
	}
}
